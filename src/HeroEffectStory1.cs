/*
 * Builds and drives the hero's plant effects for the first story: two arm plants attached to the
 * hero's left arm, and two portals, each with a spinning aura. CreateEffect must run first,
 * because every other public method uses the fields it fills. A cutscene then starts each portal's
 * invoke coroutine, which grows the aura and keeps it spinning until the matching break call. Both
 * aura coroutines watch one shared flag: the target invoke clears it, and only the target break
 * sets it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The hero's plant powers in the first story, after the pattern of HeroEffectGameplay: the arm plants
/// on the hero's left arm, and the two plant portals of the story's one plantsportation, which carries
/// the wood block at (77, 1, 49) to (76, 1, 50). A cutscene is never paused, so there is no pause
/// handling.
/// </summary>
public class HeroEffectStory1
{
    const float AURA_SCALE_SHOW_DURATION = 0.3f;
    const float AURA_SCALE_HIDE_DURATION = 0.1f;
    const float AURA_SPIN_SPEED = 50f;

    static readonly Vector3 PLANTSPORTATION_TARGET_POSITION = new Vector3(77f, 1f, 49f);
    static readonly Vector3 PLANTSPORTATION_SOURCE_POSITION = new Vector3(76f, 1f, 50f);

    Transform armPlant1Transform;
    Animation armPlant1Animation;

    Transform armPlant2Transform;
    Animation armPlant2Animation;

    Animation plantsportationTargetAnimation;
    private GameObject plantsportationTargetAura;
    ParticleSystem[] plantsportationTargetAuraParticle;

    Animation plantsportationSourceAnimation;
    private GameObject plantsportationSourceAura;
    ParticleSystem[] plantsportationSourceAuraParticle;

    /// <summary>
    /// Shared by both aura coroutines, so BreakPlantsportationTarget also ends the source aura's
    /// spin; BreakPlantsportationSource does not touch it.
    /// </summary>
    bool isBreakPlantsportationAuraSpin;

    public HeroEffectStory1()
    {
    }

    public void CreateEffect(Transform heroTransform)
    {
        // Each plant is created at the prefab's own placement and only moves if SearchArm finds a
        // bone with the matching name.
        GameObject armPlant1 = (GameObject)Object.Instantiate(Resources.Load("Effect/ArmPlant1"));
        armPlant1.name = "ArmPlant1";
        armPlant1Transform = armPlant1.transform;
        armPlant1Animation = armPlant1.GetComponent<Animation>();
        SearchArm(heroTransform, "LeftUpperarm");

        GameObject armPlant2 = (GameObject)Object.Instantiate(Resources.Load("Effect/ArmPlant2"));
        armPlant2.name = "ArmPlant2";
        armPlant2Transform = armPlant2.transform;
        armPlant2Animation = armPlant2.GetComponent<Animation>();
        SearchArm(heroTransform, "LeftForearm");

        // The auras stay hidden at zero scale until an invoke coroutine shows them.
        plantsportationTargetAnimation = CreatePlantsportation("PlantsportationTarget", PLANTSPORTATION_TARGET_POSITION, out plantsportationTargetAura, out plantsportationTargetAuraParticle);
        plantsportationSourceAnimation = CreatePlantsportation("PlantsportationSource", PLANTSPORTATION_SOURCE_POSITION, out plantsportationSourceAura, out plantsportationSourceAuraParticle);
    }

    /// <summary>
    /// A portal at its place with its aura (zero scale, inactive) and its two particle systems:
    /// LightParticle1, the looping glow, in slot 0, the other, the burst, in slot 1.
    /// </summary>
    private Animation CreatePlantsportation(string name, Vector3 position, out GameObject aura, out ParticleSystem[] auraParticle)
    {
        GameObject plantsportation = (GameObject)Object.Instantiate(Resources.Load("Effect/Plantsportation"));
        plantsportation.name = name;
        Transform plantsportationTransform = plantsportation.transform;
        plantsportationTransform.localPosition = position;
        plantsportationTransform.localRotation = Quaternion.identity;
        plantsportationTransform.localScale = Vector3.one;

        aura = (GameObject)Object.Instantiate(Resources.Load("Effect/Aura"));
        aura.name = name + "Aura";
        Transform auraTransform = aura.transform;
        // Parenting the aura to the portal makes it follow the portal's position, with zero local
        // offset.
        auraTransform.parent = plantsportationTransform;
        auraTransform.localPosition = Vector3.zero;
        auraTransform.localRotation = Quaternion.identity;
        auraTransform.localScale = Vector3.zero;
        aura.SetActive(false);

        auraParticle = new ParticleSystem[2];
        // Only direct children of the portal are checked.
        foreach (Transform child in plantsportationTransform)
        {
            if (child.GetComponent<ParticleSystem>() != null)
            {
                // LightParticle1 goes to slot 0 and every other particle child goes to slot 1, so
                // with several such children the last one in child order wins.
                auraParticle[child.name.Equals("LightParticle1") ? 0 : 1] = child.GetComponent<ParticleSystem>();
            }
        }
        return plantsportation.GetComponent<Animation>();
    }

    /// <summary>
    /// Walks the hero hierarchy depth first and attaches the arm plant to the transform with that name.
    /// </summary>
    private void SearchArm(Transform transform, string partName)
    {
        // Both checks take partName, so a single call only ever attaches the plant that name
        // selects.
        if (partName.Equals("LeftUpperarm") && transform.name.Equals(partName))
        {
            armPlant1Transform.parent = transform;
            armPlant1Transform.localPosition = new Vector3(-7f, 1f, 1f);
            armPlant1Transform.localRotation = Quaternion.Euler(5f, 247f, 342f);
            armPlant1Transform.localScale = Vector3.one * 200f;
        }
        else if (partName.Equals("LeftForearm") && transform.name.Equals(partName))
        {
            armPlant2Transform.parent = transform;
            armPlant2Transform.localPosition = new Vector3(-21f, 0f, 2f);
            armPlant2Transform.localRotation = Quaternion.Euler(357f, 258f, 350f);
            armPlant2Transform.localScale = Vector3.one * 220f;
        }
        else
        {
            // The search goes deeper only when this node does not match, so a matching bone's
            // children are never searched.
            foreach (Transform child in transform)
            {
                SearchArm(child, partName);
            }
        }
    }

    public IEnumerator InvokePlantsportationTarget()
    {
        // Clearing the flag here lets a later target break end the spin again; the source invoke
        // never clears it.
        isBreakPlantsportationAuraSpin = false;
        plantsportationTargetAnimation.Play("Wrap");
        // The target aura grows to scale 1.25 and the source aura to 1.75.
        return InvokePlantsportation(plantsportationTargetAura, plantsportationTargetAuraParticle[0], 1.25f);
    }

    public IEnumerator InvokePlantsportationSource()
    {
        plantsportationSourceAnimation.Play("WrapBig");
        return InvokePlantsportation(plantsportationSourceAura, plantsportationSourceAuraParticle[0], 1.75f);
    }

    /// <summary>
    /// The aura grows to its scale in 0.3 s and spins until the plantsportation breaks, then swells by a
    /// quarter and shrinks to nothing, 0.1 s each, and hides.
    /// </summary>
    private IEnumerator InvokePlantsportation(GameObject aura, ParticleSystem glow, float auraScale)
    {
        Transform auraTransform = aura.transform;
        aura.SetActive(true);
        glow.Play();
        // i grows by deltaTime / 0.3 each step: at 60 fps that is about 0.056, so the loop runs
        // about 18 times.
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_SHOW_DURATION)
        {
            // The turn uses Time.deltaTime, the length of the last frame, not the 0.01 s wait.
            auraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            auraTransform.localScale = Vector3.one * Mathfx.Linear(0f, auraScale, i);
            yield return new WaitForSeconds(0.01f);
        }
        // The loop stops with i still below 1, so the full scale is set here.
        auraTransform.localScale = Vector3.one * auraScale;
        // Spins until a target break sets the flag.
        while (!isBreakPlantsportationAuraSpin)
        {
            auraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_HIDE_DURATION)
        {
            auraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            // With scale 1.25 the aura swells to 1.5; with 1.75 it swells to 2.0.
            auraTransform.localScale = Vector3.one * Mathfx.EaseInQuad(auraScale, auraScale + 0.25f, i);
            yield return new WaitForSeconds(0.01f);
        }
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_HIDE_DURATION)
        {
            auraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            // Starts from the swollen size, so the shrink picks up where the swell stopped.
            auraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(auraScale + 0.25f, 0f, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Resets the scale to zero so the next invoke grows the aura from nothing, as
        // CreatePlantsportation left it.
        auraTransform.localScale = Vector3.zero;
        aura.SetActive(false);
    }

    public void BreakPlantsportationTarget()
    {
        plantsportationTargetAnimation.Play("Break");
        // Stops the looping glow in slot 0 and plays the burst in slot 1.
        plantsportationTargetAuraParticle[0].Stop();
        plantsportationTargetAuraParticle[1].Play();

        // Set last, so the aura keeps spinning at full scale until this call.
        isBreakPlantsportationAuraSpin = true;
    }

    public void BreakPlantsportationSource()
    {
        plantsportationSourceAnimation.Play("BreakBig");
        plantsportationSourceAuraParticle[0].Stop();
        plantsportationSourceAuraParticle[1].Play();
    }

    public void ShowArmPlant()
    {
        // The cross-fade blends over 0.1 s from whatever clip is playing, so a Shrink that is
        // still running passes smoothly into Grow.
        armPlant1Animation.CrossFade("Grow", 0.1f);
        armPlant2Animation.CrossFade("Grow", 0.1f);
    }

    public void HideArmPlant()
    {
        armPlant1Animation.CrossFade("Shrink", 0.1f);
        armPlant2Animation.CrossFade("Shrink", 0.1f);
    }
}
