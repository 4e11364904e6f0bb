/*
 * Plays positional 3D sound effects from two fixed pools of reusable AudioSources that live across
 * scene loads under one SoundRoot object. Awake loads the clips and builds the pools; PlayNormal
 * and PlayPriority start coroutines that wait out a delay, move the next slot in round-robin order
 * to the sound's position and play it. The normal pool also caps how many copies of one effect
 * play at once, while the priority pool remembers which effect each slot holds so StopPriority can
 * find it. PlayFootstep alternates two footstep clips and exposes a flag showing a step is in
 * progress.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Slot counts for the two pools; once every slot has been used the oldest is reused, cutting
	/// off its sound if it is still playing.
	/// </summary>
	private const int NORMAL_SOUND_COUNT = 15;
	private const int PRIORITY_SOUND_COUNT = 5;

	/// <summary>
	/// Limit on simultaneous copies of one normal effect, tracked in normalSoundCounter.
	/// </summary>
	private const int MAX_SOUND_PLAYING = 4;

	/// <summary>
	/// Linear rolloff distances set on every source: full volume within 7 units, silent past 17;
	/// PlayNormal also drops sounds farther than 17 from the main camera.
	/// </summary>
	private const float MIN_SOUND_DISTANCE = 7f;
	private const float MAX_SOUND_DISTANCE = 17f;

	private const float FOOTSTEP_CORRECTION = 0.08f;

	private static SoundManager instance;

	/// <summary>
	/// Camera of the second player in local speedrace, set by InitializeLocalSpeedrace; it must be
	/// set before any call with playerIndex 1.
	/// </summary>
	private Transform cameraHeroOtherTransform;
	
	private AudioClip[] soundClip;
	
	private GameObject soundRoot;

	private GameObject[] normalSoundGameObject;
	private Transform[] normalSoundTransform;
	private AudioSource[] normalSoundSource;

	private GameObject[] prioritySoundGameObject;
	private Transform[] prioritySoundTransform;
	private AudioSource[] prioritySoundSource;

	/// <summary>
	/// Per-effect count of normal plays that have started and not yet reached their clip length,
	/// indexed by the effect's integer value.
	/// </summary>
	private int[] normalSoundCounter;
	private int normalSoundPointer;
	/// <summary>
	/// Effect last started in each priority slot, updated together with prioritySoundPointer so
	/// StopPriority can find slots by effect.
	/// </summary>
	private SoundEffect[] prioritySoundIndex;
	private int prioritySoundPointer;

	/// <summary>
	/// Chooses which footstep clip plays next; flips after each footstep finishes.
	/// </summary>
	private bool isPlayFootstep2;

	private bool isFootstepPlaying;
	private bool isLockFootstepPlaying;
	
	public static SoundManager Instance {
		get {
			if (instance == null) {
				instance = new GameObject("SoundManager").AddComponent<SoundManager>();
			}
			return instance;
		}
	}
	
	public void Awake() {
		// Keeps the manager alive across scene loads; SoundRoot is marked the same way below so
		// the pooled sources survive too.
		DontDestroyOnLoad(this);

		// The array index is the SoundEffect value used everywhere else, so this load order must
		// match the enum order; 20 entries here and in normalSoundCounter.
		soundClip = new AudioClip[20];
		soundClip[0] = (AudioClip)Resources.Load("Sound/InterfaceTap");
		soundClip[1] = (AudioClip)Resources.Load("Sound/InterfaceSlide");
		soundClip[2] = (AudioClip)Resources.Load("Sound/SunsphereGet");
		soundClip[3] = (AudioClip)Resources.Load("Sound/Footstep1");
		soundClip[4] = (AudioClip)Resources.Load("Sound/Footstep2");
		soundClip[5] = (AudioClip)Resources.Load("Sound/HeroClimb");
		soundClip[6] = (AudioClip)Resources.Load("Sound/HeroDrop");
		soundClip[7] = (AudioClip)Resources.Load("Sound/ShatterQuake1");
		soundClip[8] = (AudioClip)Resources.Load("Sound/ShatterQuake2");
		soundClip[9] = (AudioClip)Resources.Load("Sound/ShatterFall");
		soundClip[10] = (AudioClip)Resources.Load("Sound/AlmightreeSeedlingResurrect");
		soundClip[11] = (AudioClip)Resources.Load("Sound/PlantsportationTarget");
		soundClip[12] = (AudioClip)Resources.Load("Sound/PlantsportationSource");
		soundClip[13] = (AudioClip)Resources.Load("Sound/PlantsportationCancel");
		soundClip[14] = (AudioClip)Resources.Load("Sound/PlantsportationUnable");
		soundClip[15] = (AudioClip)Resources.Load("Sound/DandelishockZap");
		soundClip[16] = (AudioClip)Resources.Load("Sound/DandelishockHit");
		soundClip[17] = (AudioClip)Resources.Load("Sound/VampirethornUpDown");
		soundClip[18] = (AudioClip)Resources.Load("Sound/CoconacannonShoot");
		soundClip[19] = (AudioClip)Resources.Load("Sound/CoconacannonHit");

		normalSoundCounter = new int[20];

		soundRoot = new GameObject("SoundRoot");
		soundRoot.transform.localPosition = Vector3.zero;
		soundRoot.transform.localRotation = Quaternion.identity;
		DontDestroyOnLoad(soundRoot);

		normalSoundGameObject = new GameObject[NORMAL_SOUND_COUNT];
		normalSoundTransform = new Transform[NORMAL_SOUND_COUNT];
		normalSoundSource = new AudioSource[NORMAL_SOUND_COUNT];
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			normalSoundGameObject[i] = new GameObject("NormalSound" + (i + 1));
			normalSoundTransform[i] = normalSoundGameObject[i].transform;
			normalSoundTransform[i].parent = soundRoot.transform;
			normalSoundTransform[i].localPosition = Vector3.zero;
			normalSoundTransform[i].localRotation = Quaternion.identity;
			normalSoundSource[i] = normalSoundGameObject[i].AddComponent<AudioSource>();
			normalSoundSource[i].volume = 1f;
			normalSoundSource[i].loop = false;
			normalSoundSource[i].playOnAwake = false;
			// Fully 3D, so volume follows distance from the listener between the min and max
			// distances.
			normalSoundSource[i].spatialBlend = 1f;
			normalSoundSource[i].rolloffMode = AudioRolloffMode.Linear;
			normalSoundSource[i].minDistance = MIN_SOUND_DISTANCE;
			normalSoundSource[i].maxDistance = MAX_SOUND_DISTANCE;
		}

		prioritySoundGameObject = new GameObject[PRIORITY_SOUND_COUNT];
		prioritySoundTransform = new Transform[PRIORITY_SOUND_COUNT];
		prioritySoundSource = new AudioSource[PRIORITY_SOUND_COUNT];
		prioritySoundIndex = new SoundEffect[PRIORITY_SOUND_COUNT];
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundGameObject[i] = new GameObject("PrioritySound" + (i + 1));
			prioritySoundTransform[i] = prioritySoundGameObject[i].transform;
			prioritySoundTransform[i].parent = soundRoot.transform;
			prioritySoundTransform[i].localPosition = Vector3.zero;
			prioritySoundTransform[i].localRotation = Quaternion.identity;
			prioritySoundSource[i] = prioritySoundGameObject[i].AddComponent<AudioSource>();
			prioritySoundSource[i].volume = 1f;
			prioritySoundSource[i].loop = false;
			prioritySoundSource[i].playOnAwake = false;
			prioritySoundSource[i].spatialBlend = 1f;
			prioritySoundSource[i].rolloffMode = AudioRolloffMode.Linear;
			prioritySoundSource[i].minDistance = MIN_SOUND_DISTANCE;
			prioritySoundSource[i].maxDistance = MAX_SOUND_DISTANCE;
		}
		
		// Applies the saved sound setting at once, so the pools start muted when sound is off.
		TriggerMute();
	}
	
	public void InitializeLocalSpeedrace() {
		cameraHeroOtherTransform = GameObject.FindGameObjectWithTag(TagList.CAMERA_HERO_OTHER).transform;
	}
	
	public void PlayNormal(SoundEffect soundEffect, Vector3 position, float delay = 0f, int playerIndex = 0) {
		// The counter rises only after the delay, so calls made while earlier ones are still
		// waiting all pass this check.
		if (normalSoundCounter[(int)soundEffect] < MAX_SOUND_PLAYING) {
			// The second player's sound is expressed relative to that player's camera and placed
			// at the same offset from the main camera, so the single listener hears it at the
			// right distance: a sound at (12,0,0), other camera at (10,0,0) and main camera at the
			// origin end at (2,0,0).
			if (playerIndex == 1) {
				position -= cameraHeroOtherTransform.position;
				position = Camera.main.transform.position + position;
			}
			// Compares squared length with 17 * 17 = 289 to avoid a square root; farther sounds
			// are dropped, not queued.
			if ((position - Camera.main.transform.localPosition).sqrMagnitude < MAX_SOUND_DISTANCE * MAX_SOUND_DISTANCE) {
				StartCoroutine(PlayNormalProcedure(soundEffect, position, delay));
			}
		}
	}
	
	/// <summary>
	/// Unlike PlayNormal there is no per-effect limit or distance check, and isLoop lets the sound
	/// repeat until StopPriority or StopAll.
	/// </summary>
	public void PlayPriority(SoundEffect soundEffect, Vector3 position, float delay, bool isLoop, int playerIndex = 0) {
		if (playerIndex == 1) {
			position -= cameraHeroOtherTransform.position;
			position = Camera.main.transform.position + position;
		}
		StartCoroutine(PlayPriorityProcedure(soundEffect, position, delay, isLoop));
	}
	
	public void StopPriority(SoundEffect soundEffect) {
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			// Every slot whose last effect matches is stopped; a slot since reused for another
			// effect no longer matches.
			if (prioritySoundIndex[i] == soundEffect) {
				prioritySoundSource[i].Stop();
			}
		}
	}
	
	public void StopAll () {
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			normalSoundSource[i].Stop();
		}
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundSource[i].Stop();
		}
	}
	
	private IEnumerator PlayNormalProcedure(SoundEffect soundEffect, Vector3 position, float delay) {
		yield return new WaitForSeconds(delay);

		normalSoundCounter[(int)soundEffect]++;
		normalSoundTransform[normalSoundPointer].localPosition = position;
		normalSoundSource[normalSoundPointer].clip = soundClip[(int)soundEffect];
		normalSoundSource[normalSoundPointer].Play();
		// Advances the shared pointer; PlayFootstep uses the same pointer, so footsteps and normal
		// effects share the 15 slots.
		normalSoundPointer = (normalSoundPointer + 1) % NORMAL_SOUND_COUNT;
		
		yield return new WaitForSeconds(soundClip[(int)soundEffect].length);

		// Released after the clip length whether or not the slot was reused and cut off sooner.
		normalSoundCounter[(int)soundEffect]--;
	}
	
	private IEnumerator PlayPriorityProcedure(SoundEffect soundEffect, Vector3 position, float delay, bool isLoop) {
		yield return new WaitForSeconds(delay);

		prioritySoundTransform[prioritySoundPointer].localPosition = position;
		prioritySoundSource[prioritySoundPointer].clip = soundClip[(int)soundEffect];
		prioritySoundSource[prioritySoundPointer].loop = isLoop;
		prioritySoundSource[prioritySoundPointer].Play();
		prioritySoundIndex[prioritySoundPointer] = soundEffect;
		prioritySoundPointer = (prioritySoundPointer + 1) % PRIORITY_SOUND_COUNT;
		
		yield return new WaitForSeconds(soundClip[(int)soundEffect].length);
	}
	
	public void SetLockFootstepPlaying(bool isLockFootstepPlaying) {
		this.isLockFootstepPlaying = isLockFootstepPlaying;
	}
	
	public bool IsLockFootstepPlaying() {
		return isLockFootstepPlaying;
	}
	
	public bool IsFootstepPlaying() {
		return isFootstepPlaying;
	}
	
	/// <summary>
	/// Run as a coroutine by the caller; isFootstepPlaying stays true from the call until the step
	/// ends and can be read through IsFootstepPlaying.
	/// </summary>
	public IEnumerator PlayFootstep(Vector3 position, float delay) {
		isFootstepPlaying = true;
	
		yield return new WaitForSeconds(delay);

		normalSoundTransform[normalSoundPointer].localPosition = position;
		normalSoundSource[normalSoundPointer].clip = soundClip[isPlayFootstep2 ? (int)SoundEffect.FOOTSTEP_2 : (int)SoundEffect.FOOTSTEP_1];
		normalSoundSource[normalSoundPointer].Play();
		normalSoundPointer = (normalSoundPointer + 1) % NORMAL_SOUND_COUNT;
		
		// Ends 0.08 s before the clip does, so the next footstep may begin just before this one
		// finishes; footsteps skip the per-effect limit and the distance check.
		yield return new WaitForSeconds((isPlayFootstep2 ? soundClip[(int)SoundEffect.FOOTSTEP_2].length : soundClip[(int)SoundEffect.FOOTSTEP_1].length) - FOOTSTEP_CORRECTION);

		// The clip switches only after the wait, so two steps started before this point both use
		// the same clip.
		isPlayFootstep2 = !isPlayFootstep2;
		isFootstepPlaying = false;
	}
	
	public void SetVolumeAll(float volume) {
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			normalSoundSource[i].volume = volume;
		}
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundSource[i].volume = volume;
		}
	}
	
	/// <summary>
	/// Clears footstep state so the next footstep starts with the first clip and no lock is held.
	/// </summary>
	public void ResetState() {
		isPlayFootstep2 = false;
		
		isFootstepPlaying = false;
		isLockFootstepPlaying = false;
	}
	
	public void TriggerMute() {
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			// Reads the player's sound setting each time, so calling this again after that setting
			// changes brings the pools in line.
			normalSoundSource[i].mute = !PlayerState.Instance.isSoundOn;
		}
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundSource[i].mute = !PlayerState.Instance.isSoundOn;
		}
	}
}
