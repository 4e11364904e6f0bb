/*
 * Builds and drives a hero's plant effects: two arm plants attached to named bones, and a target
 * and a source "plantsportation" object, each with an aura whose scale and spin are animated by
 * coroutines. CreateEffect must run first, because every other method uses the objects,
 * transforms, particle arrays and animation states it caches. Each Invoke coroutine runs in four
 * phases: grow the aura, spin it until a break flag is raised, swell it slightly, then shrink it
 * to zero. BreakPlantsportationTarget or RemovePlantsportation raises that flag for both auras. A
 * shared pause flag lets either coroutine freeze and later resume every cached animation state and
 * aura particle system while the game is paused.
 */
using UnityEngine;
using System.Collections;

public class HeroEffectGameplay
{
    /// <summary>
    /// Durations are in seconds because each loop step adds Time.deltaTime divided by them; 0.3 s
    /// to grow the aura and 0.1 s for each of the two shrink phases.
    /// </summary>
    const float AURA_SCALE_SHOW_DURATION = 0.3f;
    const float AURA_SCALE_HIDE_DURATION = 0.1f;
    /// <summary>
    /// Degrees per second passed to Transform.Rotate, so a full turn takes 360 / 50 = 7.2 seconds.
    /// </summary>
    const float AURA_SPIN_SPEED = 50f;
    
    /// <summary>
    /// Attached under the hero's "LeftUpperarm" bone by SearchArm; the second arm plant goes under
    /// "LeftForearm".
    /// </summary>
    private GameObject armPlant1;
    Transform armPlant1Transform;
    Animation armPlant1Animation;
    
    private GameObject armPlant2;
    Transform armPlant2Transform;
    Animation armPlant2Animation;

    /// <summary>
    /// Placed one unit beside a given position by InvokePlantsportationTarget; its aura is a child,
    /// so moving it moves the aura too.
    /// </summary>
    private GameObject plantsportationTarget;
    Transform plantsportationTargetTransform;
    Animation plantsportationTargetAnimation;
    /// <summary>
    /// Holds every state of the target and source Animation components, target states first, so
    /// PauseAnimation and ResumeAnimation can set all their speeds in one loop.
    /// </summary>
    AnimationState[] plantsportationAnimationState;

    private GameObject plantsportationTargetAura;
    Transform plantsportationTargetAuraTransform;
    /// <summary>
    /// Slot 0 holds the child named "LightParticle1" and slot 1 the other particle child; the
    /// object array holds their GameObjects, which ParticleFix toggles.
    /// </summary>
    ParticleSystem[] plantsportationTargetAuraParticle;
    GameObject[] plantsportationTargetAuraObject;

    private GameObject plantsportationSource;
    Transform plantsportationSourceTransform;
    Animation plantsportationSourceAnimation;

    private GameObject plantsportationSourceAura;
    Transform plantsportationSourceAuraTransform;
    ParticleSystem[] plantsportationSourceAuraParticle;
    GameObject[] plantsportationSourceAuraObject;

    /// <summary>
    /// Shared by both coroutines: the first one to see the pause calls PauseAnimation, and after
    /// the pause ends the first one to check calls ResumeAnimation. Either call covers all four
    /// particle systems and all cached states.
    /// </summary>
    bool isAlreadyPause;
    /// <summary>
    /// Ends the spin phase of both coroutines. The target coroutine clears it before its own spin;
    /// the source coroutine clears it only after it finishes.
    /// </summary>
    bool isBreakPlantsportationAuraSpin;
    /// <summary>
    /// Set when InvokePlantsportationTarget starts while an earlier run is still active; the
    /// earlier run then stops during its shrink phases without hiding the aura, and clears the
    /// flag.
    /// </summary>
    bool isInvokePlantsportationTargetCalledAgain;
    /// <summary>
    /// True from the start of InvokePlantsportationTarget until it reaches its normal end; early
    /// exits leave it set.
    /// </summary>
    bool isInvokePlantsportationTargetProcessing;

	public HeroEffectGameplay ()
	{
	}

    /// <summary>
    /// Instantiates every effect prefab from Resources and caches its components; playerIndex
    /// selects whose hero transform the arm plants attach to.
    /// </summary>
    public void CreateEffect(int playerIndex)
    {
        armPlant1 = (GameObject)Object.Instantiate(Resources.Load("Effect/ArmPlant1"));
        armPlant1.name = "ArmPlant1";
        armPlant1Transform = armPlant1.transform;
        armPlant1Animation = armPlant1.GetComponent<Animation>();
        // Searches the whole hero hierarchy for the bone; if no bone has that name, the arm plant
        // stays at the scene root where it was instantiated.
        SearchArm(GameplayState.Instance.heroTransform[playerIndex], "LeftUpperarm");

        armPlant2 = (GameObject)Object.Instantiate(Resources.Load("Effect/ArmPlant2"));
        armPlant2.name = "ArmPlant2";
        armPlant2Transform = armPlant2.transform;
        armPlant2Animation = armPlant2.GetComponent<Animation>();
        SearchArm(GameplayState.Instance.heroTransform[playerIndex], "LeftForearm");

        plantsportationTarget = (GameObject)Object.Instantiate(Resources.Load("Effect/Plantsportation"));
        plantsportationTarget.name = "PlantsportationTarget";
        plantsportationTargetTransform = plantsportationTarget.transform;
        plantsportationTargetTransform.localPosition = Vector3.zero;
        plantsportationTargetTransform.localRotation = Quaternion.identity;
        plantsportationTargetTransform.localScale = Vector3.one;
        plantsportationTargetAnimation = plantsportationTarget.GetComponent<Animation>();
        plantsportationTarget.SetActive(true);

        plantsportationTargetAura = (GameObject)Object.Instantiate(Resources.Load("Effect/Aura"));
        plantsportationTargetAura.name = "PlantsportationTargetAura";
        plantsportationTargetAuraTransform = plantsportationTargetAura.transform;
        // Parenting before zeroing the local values makes the aura sit exactly at its
        // plantsportation object's origin. A local scale of zero keeps it invisible until the grow
        // phase.
        plantsportationTargetAuraTransform.parent = plantsportationTargetTransform;
        plantsportationTargetAuraTransform.localPosition = Vector3.zero;
        plantsportationTargetAuraTransform.localRotation = Quaternion.identity;
        plantsportationTargetAuraTransform.localScale = Vector3.zero;
        plantsportationTargetAuraParticle = new ParticleSystem[2];
        plantsportationTargetAuraObject = new GameObject[2];
        // Scans the direct children of the plantsportation transform, including inactive ones. Any
        // particle child not named "LightParticle1" goes in slot 1, so with several such children
        // the last one wins.
        foreach (Transform child in plantsportationTargetTransform)
        {
            if (child.GetComponent<ParticleSystem>() != null)
            {
                if (child.name.Equals("LightParticle1"))
                {
                    plantsportationTargetAuraParticle[0] = child.GetComponent<ParticleSystem>();
                    plantsportationTargetAuraObject[0] = plantsportationTargetAuraParticle[0].gameObject;
                }
                else
                {
                    plantsportationTargetAuraParticle[1] = child.GetComponent<ParticleSystem>();
                    plantsportationTargetAuraObject[1] = plantsportationTargetAuraParticle[1].gameObject;
                }
            }
        }
        // The aura stays hidden until an Invoke coroutine activates it.
        plantsportationTargetAura.SetActive(false);

        plantsportationSource = (GameObject)Object.Instantiate(Resources.Load("Effect/Plantsportation"));
        plantsportationSource.name = "PlantsportationSource";
        plantsportationSourceTransform = plantsportationSource.transform;
        plantsportationSourceTransform.localPosition = Vector3.zero;
        plantsportationSourceTransform.localRotation = Quaternion.identity;
        plantsportationSourceTransform.localScale = Vector3.one;
        plantsportationSourceAnimation = plantsportationSource.GetComponent<Animation>();
        plantsportationSource.SetActive(true);

        plantsportationSourceAura = (GameObject)Object.Instantiate(Resources.Load("Effect/Aura"));
        plantsportationSourceAura.name = "PlantsportationSourceAura";
        plantsportationSourceAuraTransform = plantsportationSourceAura.transform;
        plantsportationSourceAuraTransform.parent = plantsportationSourceTransform;
        plantsportationSourceAuraTransform.localPosition = Vector3.zero;
        plantsportationSourceAuraTransform.localRotation = Quaternion.identity;
        plantsportationSourceAuraTransform.localScale = Vector3.zero;
        plantsportationSourceAuraParticle = new ParticleSystem[2];
        plantsportationSourceAuraObject = new GameObject[2];
        foreach (Transform child in plantsportationSourceTransform)
        {
            if (child.GetComponent<ParticleSystem>() != null)
            {
                if (child.name.Equals("LightParticle1"))
                {
                    plantsportationSourceAuraParticle[0] = child.GetComponent<ParticleSystem>();
                    plantsportationSourceAuraObject[0] = plantsportationSourceAuraParticle[0].gameObject;
                }
                else
                {
                    plantsportationSourceAuraParticle[1] = child.GetComponent<ParticleSystem>();
                    plantsportationSourceAuraObject[1] = plantsportationSourceAuraParticle[1].gameObject;
                }
            }
        }
        plantsportationSourceAura.SetActive(false);

        int animationStateIter = 0;
        // Sized to the total clip count of both Animation components, and filled by enumerating
        // their states in order. Example: 3 target clips and 3 source clips give 6 entries,
        // indices 0 to 5.
        plantsportationAnimationState = new AnimationState[plantsportationTargetAnimation.GetClipCount() + plantsportationSourceAnimation.GetClipCount()];
        foreach (AnimationState state in plantsportationTargetAnimation)
        {
            plantsportationAnimationState[animationStateIter++] = state;
        }
        foreach (AnimationState state in plantsportationSourceAnimation)
        {
            plantsportationAnimationState[animationStateIter++] = state;
        }
    }

    /// <summary>
    /// Depth-first search from the given transform. On a node whose name matches, it parents the
    /// matching arm plant there with fixed local offsets and does not descend further. Siblings are
    /// still visited, so if several bones match, the last one visited keeps the plant.
    /// </summary>
    private void SearchArm(Transform transform, string partName)
    {
        // The partName test picks which arm plant to attach; the name test checks the current
        // node.
        if (partName.Equals("LeftUpperarm") && transform.name.Equals(partName))
        {
            armPlant1Transform.parent = transform;
            armPlant1Transform.localPosition = new Vector3(-7f, 1f, 1f);
            armPlant1Transform.localRotation = Quaternion.Euler(5f, 247f, 342f);
            // The large uniform scale (200 here, 220 for the forearm) is a fixed local value
            // relative to the bone's own transform scale.
            armPlant1Transform.localScale = Vector3.one * 200f;
        }
        else if (partName.Equals("LeftForearm") && transform.name.Equals(partName))
        {
            armPlant2Transform.parent = transform;
            armPlant2Transform.localPosition = new Vector3(-21f, 0f, 2f);
            armPlant2Transform.localRotation = Quaternion.Euler(357f, 258f, 350f);
            armPlant2Transform.localScale = Vector3.one * 220f;
        }
        else if (transform.childCount > 0)
        {
            foreach (Transform child in transform)
            {
                SearchArm(child, partName);
            }
        }
    }

    /// <summary>
    /// Coroutine that plays the target object's "Wrap" clip and animates its aura. It grows the
    /// aura from 0 to 1.25, spins it until the break flag is raised, swells it to 1.5, then shrinks
    /// it to 0 and hides it.
    /// </summary>
    public IEnumerator InvokePlantsportationTarget(Vector3 position, Direction direction)
    {
        // When a run is already active, only the old run is told to quit, and the new run carries
        // on. The old run checks the flag only in its shrink phases, so it exits on its next
        // shrink step or when it finishes the shrink loops.
        if (isInvokePlantsportationTargetProcessing)
        {
            isInvokePlantsportationTargetCalledAgain = true;
        }
        isInvokePlantsportationTargetProcessing = true;

        // Offsets one unit along the facing: NORTH is +z, EAST +x, SOUTH −z, WEST −x. Any other
        // Direction value leaves the object where it was.
        if (direction == Direction.NORTH)
        {
            plantsportationTargetTransform.position = new Vector3(
                position.x,
                position.y,
                position.z + 1f
            );
        }
        else if (direction == Direction.EAST)
        {
            plantsportationTargetTransform.position = new Vector3(
                position.x + 1f,
                position.y,
                position.z
            );
        }
        else if (direction == Direction.SOUTH)
        {
            plantsportationTargetTransform.position = new Vector3(
                position.x,
                position.y,
                position.z - 1f
            );
        }
        else if (direction == Direction.WEST)
        {
            plantsportationTargetTransform.position = new Vector3(
                position.x - 1f,
                position.y,
                position.z
            );
        }
        plantsportationTargetAnimation.Play("Wrap");
        plantsportationTargetAura.SetActive(true);
        plantsportationTargetAuraParticle[0].Play();

        // Progress i advances by frame time over 0.3 s. Example: at deltaTime 0.02 each step adds
        // about 0.067, so roughly 15 steps, each waiting at least 0.01 s before the next.
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_SHOW_DURATION)
        {
            // While paused, the effect freezes once and then polls every 0.01 s. No spin or scale
            // step happens during the pause.
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            // Resumes only if this or the other coroutine froze the effect, so resume runs once
            // per pause.
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.Linear(0f, 1.25f, i);
            yield return new WaitForSeconds(0.01f);
        }
        isBreakPlantsportationAuraSpin = false;
        // The loop stops before i reaches 1, so the scale is snapped to its exact full value of
        // 1.25.
        plantsportationTargetAuraTransform.localScale = Vector3.one * 1.25f;
        // Spins indefinitely at the full scale until BreakPlantsportationTarget or
        // RemovePlantsportation raises the break flag.
        while (!isBreakPlantsportationAuraSpin)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        // First shrink phase: EaseInQuad from 1.25 to 1.5 over 0.1 s, a short swell before the
        // collapse.
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_HIDE_DURATION)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            // A newer call has repositioned and restarted this effect, so this run stops here and
            // leaves the aura visible for the new run.
            if (isInvokePlantsportationTargetCalledAgain)
            {
                isInvokePlantsportationTargetCalledAgain = false;
                yield break;
            }
            plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.EaseInQuad(1.25f, 1.5f, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Second shrink phase: EaseOutCubic from 1.5 down to 0 over 0.1 s.
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_HIDE_DURATION)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            if (isInvokePlantsportationTargetCalledAgain)
            {
                isInvokePlantsportationTargetCalledAgain = false;
                yield break;
            }
            plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(1.5f, 0f, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Checked once more, in case the newer call arrived during the last frame of the shrink,
        // so this run doesn't hide the aura the new run just showed.
        if (isInvokePlantsportationTargetCalledAgain)
        {
            isInvokePlantsportationTargetCalledAgain = false;
            yield break;
        }
        // Normal end: hides the aura and clears both flags so the next call starts fresh.
        plantsportationTargetAuraTransform.localScale = Vector3.zero;
        plantsportationTargetAura.SetActive(false);
        isInvokePlantsportationTargetProcessing = false;
        isInvokePlantsportationTargetCalledAgain = false;
    }

    /// <summary>
    /// Same four-phase aura sequence as the target coroutine, using the "WrapBig" clip and larger
    /// scales: grow 0 to 1.75, swell to 2, then shrink to 0. It has no re-entry tracking.
    /// </summary>
    public IEnumerator InvokePlantsportationSource(Vector3 position, Direction direction)
    {
        if (direction == Direction.NORTH)
        {
            plantsportationSourceTransform.position = new Vector3(
                position.x,
                position.y,
                position.z + 1f
            );
        }
        else if (direction == Direction.EAST)
        {
            plantsportationSourceTransform.position = new Vector3(
                position.x + 1f,
                position.y,
                position.z
            );
        }
        else if (direction == Direction.SOUTH)
        {
            plantsportationSourceTransform.position = new Vector3(
                position.x,
                position.y,
                position.z - 1f
            );
        }
        else if (direction == Direction.WEST)
        {
            plantsportationSourceTransform.position = new Vector3(
                position.x - 1f,
                position.y,
                position.z
            );
        }
        plantsportationSourceAnimation.Play("WrapBig");
        plantsportationSourceAura.SetActive(true);
        plantsportationSourceAuraParticle[0].Play();

        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_SHOW_DURATION)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.Linear(0f, 1.75f, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Snaps to exactly 1.75 because the grow loop exits just before i reaches 1.
        plantsportationSourceAuraTransform.localScale = Vector3.one * 1.75f;
        // Does not reset the break flag before spinning. BreakPlantsportationSource doesn't raise
        // it, so this spin ends only through BreakPlantsportationTarget or RemovePlantsportation.
        while (!isBreakPlantsportationAuraSpin)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_HIDE_DURATION)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.EaseInQuad(1.75f, 2f, i);
            yield return new WaitForSeconds(0.01f);
        }
        for (float i = 0f; i < 1f; i += Time.deltaTime / AURA_SCALE_HIDE_DURATION)
        {
            while (GameplayState.Instance.isGamePause)
            {
                if (!isAlreadyPause)
                {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause)
            {
                ResumeAnimation();
            }

            plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
            plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(2f, 0f, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Clearing the flag here, after both auras have had the chance to see it, lets the next
        // pair of runs spin again.
        isBreakPlantsportationAuraSpin = false;
        plantsportationSourceAuraTransform.localScale = Vector3.zero;
        plantsportationSourceAura.SetActive(false);
    }

    /// <summary>
    /// Plays the target's "Break" clip, stops the slot-0 particles and restarts the slot-1
    /// particles. It also raises the flag that ends the spin phase of both coroutines.
    /// </summary>
    public void BreakPlantsportationTarget()
    {
        plantsportationTargetAnimation.Play("Break");
        plantsportationTargetAuraParticle[0].Stop();
        ParticleFix(plantsportationTargetAuraParticle[1], plantsportationTargetAuraObject[1]);
        // ParticleFix leaves the system stopped and cleared, so Play starts the burst with no
        // leftover particles.
        plantsportationTargetAuraParticle[1].Play();

        isBreakPlantsportationAuraSpin = true;
    }

    /// <summary>
    /// Same clip and particle swap as the target break, on the source side. It does not raise the
    /// spin-break flag.
    /// </summary>
    public void BreakPlantsportationSource()
    {
        plantsportationSourceAnimation.Play("BreakBig");
        plantsportationSourceAuraParticle[0].Stop();
        ParticleFix(plantsportationSourceAuraParticle[1], plantsportationSourceAuraObject[1]);
        plantsportationSourceAuraParticle[1].Play();
    }

    /// <summary>
    /// Plays both break clips and resets all four particle systems without replaying any. It also
    /// raises the spin-break flag so both coroutines move on to their shrink phases.
    /// </summary>
    public void RemovePlantsportation()
    {
        plantsportationTargetAnimation.Play("Break");
        plantsportationSourceAnimation.Play("BreakBig");
        ParticleFix(plantsportationTargetAuraParticle[0], plantsportationTargetAuraObject[0]);
        ParticleFix(plantsportationTargetAuraParticle[1], plantsportationTargetAuraObject[1]);
        ParticleFix(plantsportationSourceAuraParticle[0], plantsportationSourceAuraObject[0]);
        ParticleFix(plantsportationSourceAuraParticle[1], plantsportationSourceAuraObject[1]);

        isBreakPlantsportationAuraSpin = true;
    }

    /// <summary>
    /// Cross-fades both arm plants into "Grow" over 0.1 s; HideArmPlant does the same with
    /// "Shrink".
    /// </summary>
    public void ShowArmPlant()
    {
        armPlant1Animation.CrossFade("Grow", 0.1f);
        armPlant2Animation.CrossFade("Grow", 0.1f);
    }

    public void HideArmPlant()
    {
        armPlant1Animation.CrossFade("Shrink", 0.1f);
        armPlant2Animation.CrossFade("Shrink", 0.1f);
    }

    /// <summary>
    /// Returns the world position set by the last InvokePlantsportationTarget call, or the origin
    /// from CreateEffect if none has run yet.
    /// </summary>
    public Vector3 GetPlantsportationTargetPosition()
    {
        return plantsportationTargetTransform.position;
    }

    public Vector3 GetPlantsportationSourcePosition()
    {
        return plantsportationSourceTransform.position;
    }

    /// <summary>
    /// Freezes every cached animation state by setting its speed to zero. Only particle systems
    /// with live particles are paused. It sets the shared flag so the other coroutine doesn't
    /// repeat the work.
    /// </summary>
    private void PauseAnimation()
    {
        foreach (AnimationState state in plantsportationAnimationState)
        {
            state.speed = 0f;
        }
        if (plantsportationTargetAuraParticle[0].IsAlive())
        {
            plantsportationTargetAuraParticle[0].Pause();
        }
        if (plantsportationTargetAuraParticle[1].IsAlive())
        {
            plantsportationTargetAuraParticle[1].Pause();
        }
        if (plantsportationSourceAuraParticle[0].IsAlive())
        {
            plantsportationSourceAuraParticle[0].Pause();
        }
        if (plantsportationSourceAuraParticle[1].IsAlive())
        {
            plantsportationSourceAuraParticle[1].Pause();
        }
        isAlreadyPause = true;
    }

    /// <summary>
    /// Sets every cached animation state back to normal speed, then either resets or resumes the
    /// particles depending on the undo state.
    /// </summary>
    private void ResumeAnimation()
    {
        foreach (AnimationState state in plantsportationAnimationState)
        {
            state.speed = 1f;
        }
        // During an undo, all four particle systems are stopped and cleared instead of resumed, so
        // paused particles do not carry on.
        if (GameplayState.Instance.isGameUndo)
        {
            ParticleFix(plantsportationTargetAuraParticle[0], plantsportationTargetAuraObject[0]);
            ParticleFix(plantsportationTargetAuraParticle[1], plantsportationTargetAuraObject[1]);
            ParticleFix(plantsportationSourceAuraParticle[0], plantsportationSourceAuraObject[0]);
            ParticleFix(plantsportationSourceAuraParticle[1], plantsportationSourceAuraObject[1]);
        }
        else
        {
            // Outside an undo, only systems that still have particles are played again, so spent
            // systems are not restarted.
            if (plantsportationTargetAuraParticle[0].IsAlive())
            {
                plantsportationTargetAuraParticle[0].Play();
            }
            if (plantsportationTargetAuraParticle[1].IsAlive())
            {
                plantsportationTargetAuraParticle[1].Play();
            }
            if (plantsportationSourceAuraParticle[0].IsAlive())
            {
                plantsportationSourceAuraParticle[0].Play();
            }
            if (plantsportationSourceAuraParticle[1].IsAlive())
            {
                plantsportationSourceAuraParticle[1].Play();
            }
        }
        isAlreadyPause = false;
    }

    /// <summary>
    /// Stop and Clear remove every live particle. Turning the GameObject off and on re-enables it
    /// from that cleared state.
    /// </summary>
    private void ParticleFix(ParticleSystem particleSystem, GameObject particleObject)
    {
        particleSystem.Stop();
        particleSystem.Clear();
        particleObject.SetActive(false);
        particleObject.SetActive(true);
    }
}
