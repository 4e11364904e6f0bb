using System.Collections;
using UnityEngine;

/// <summary>
/// The menu's music: the title theme (an intro, then its loop) and the selection theme, which loops
/// silently beside the title loop so the two can cross-fade. Coroutines are run by the caller.
/// </summary>
public class MenuMusic
{
	private const float CROSS_FADE_SPEED = 1.0f / 1.5f; // 1 / seconds
	private const float FADE_OUT_SPEED = 1.0f / 0.75f; // 1 / seconds

	private AudioSource titleIntroSource;
	private AudioSource titleLoopSource;
	private AudioSource selectionLoopSource;
	private float introStartTime;
	private bool isHandleLoopDone;

	/// <summary>
	/// Starts the title intro at once, muted if the music is off.
	/// </summary>
	public void CreateMusic() {
		GameObject music = new GameObject("MenuMusic");
		titleIntroSource = CreateSource(music, "Music/MenuTitleIntro", false, 1.0f);
		titleLoopSource = CreateSource(music, "Music/MenuTitleLoop", true, 1.0f);
		selectionLoopSource = CreateSource(music, "Music/MenuSelectionLoop", true, 0.0f);
		TriggerMute();
		introStartTime = Time.time;
		titleIntroSource.Play();
	}

	private AudioSource CreateSource(GameObject music, string clipPath, bool isLoop, float volume) {
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = (AudioClip)Resources.Load(clipPath);
		source.loop = isLoop;
		source.volume = volume;
		source.playOnAwake = false;
		return source;
	}

	public bool IsHandleLoopDone() {
		return isHandleLoopDone;
	}

	/// <summary>
	/// Once the intro has played through, starts both loops together; until then it does nothing.
	/// </summary>
	public void TriggerLoop() {
		if (Time.time - introStartTime >= titleIntroSource.clip.length) {
			titleLoopSource.Play();
			selectionLoopSource.Play();
			isHandleLoopDone = true;
		}
	}

	public IEnumerator CrossFadeToSelection() {
		return Fade(0.0f, 1.0f, CROSS_FADE_SPEED);
	}

	public IEnumerator CrossFadeToTitle() {
		return Fade(1.0f, 0.0f, CROSS_FADE_SPEED);
	}

	/// <summary>
	/// Fades every theme out and stops them, before the menu leaves for another scene.
	/// </summary>
	public IEnumerator FadeOutAll() {
		yield return Fade(0.0f, 0.0f, FADE_OUT_SPEED);
		titleIntroSource.Stop();
		titleLoopSource.Stop();
		selectionLoopSource.Stop();
	}

	/// <summary>
	/// Moves the title themes' volume and the selection theme's volume from where they are to the given ends.
	/// </summary>
	private IEnumerator Fade(float titleVolume, float selectionVolume, float speed) {
		float titleFrom = titleLoopSource.volume;
		float selectionFrom = selectionLoopSource.volume;
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * speed) {
			SetVolume(Mathfx.Linear(titleFrom, titleVolume, i), Mathfx.Linear(selectionFrom, selectionVolume, i));
			yield return new WaitForSeconds(0.01f);
		}
		SetVolume(titleVolume, selectionVolume);
	}

	private void SetVolume(float titleVolume, float selectionVolume) {
		titleIntroSource.volume = titleVolume;
		titleLoopSource.volume = titleVolume;
		selectionLoopSource.volume = selectionVolume;
	}

	/// <summary>
	/// Mutes or unmutes every theme as PlayerState.isMusicOn says.
	/// </summary>
	public void TriggerMute() {
		titleIntroSource.mute = !PlayerState.Instance.isMusicOn;
		titleLoopSource.mute = !PlayerState.Instance.isMusicOn;
		selectionLoopSource.mute = !PlayerState.Instance.isMusicOn;
	}
}
