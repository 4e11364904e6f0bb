/// <summary>
/// The hero's facial expressions.
/// </summary>
public enum HeroFace
{
	NORMAL,
	ACTION,
	RUN,
	SERIOUS,
	CONFUSED,
	PITIFUL,
	SLEEP,
	BAD_DREAM,
	LOOK_BEHIND,
	LOOK_LEFT,
	LOOK_RIGHT,
	LOW_PAIN_LEFT,
	LOW_PAIN_RIGHT,
	MEDIUM_PAIN
}
