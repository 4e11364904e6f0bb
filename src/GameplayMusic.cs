using UnityEngine;
using System.Collections;

/// <summary>
/// The stage's music: an intro that hands over to a loop, then the fall or the victory theme
/// crossfaded in, and a fade out before the scene changes. Muted while music is off.
/// </summary>
public class GameplayMusic
{
	private const float CROSS_FADE_DURATION = 1.0f;
	private const float FADE_OUT_DURATION = 0.75f;

	// Clip index: intro, loop, fall, victory.
	private static readonly string[] MUSIC_NAME = { "Music/GameplayIntro", "Music/GameplayLoop", "Music/GameplayFall", "Music/GameplayVictory" };
	private const int INTRO = 0;
	private const int LOOP = 1;
	private const int FALL = 2;
	private const int VICTORY = 3;

	private AudioSource[] musicSource;
	private float introTime;
	private bool isHandleLoopDone;

	public void CreateMusic() {
		GameObject musicRoot = new GameObject("GameplayMusic");
		musicSource = new AudioSource[MUSIC_NAME.Length];
		for (int i = 0; i < MUSIC_NAME.Length; i++) {
			musicSource[i] = musicRoot.AddComponent<AudioSource>();
			musicSource[i].clip = (AudioClip)Resources.Load(MUSIC_NAME[i]);
			musicSource[i].playOnAwake = false;
			musicSource[i].loop = i == LOOP;
			musicSource[i].mute = !PlayerState.Instance.isMusicOn;
		}
		musicSource[INTRO].Play();
	}

	public bool IsHandleLoopDone() {
		return isHandleLoopDone;
	}

	/// <summary>
	/// Starts the loop once the intro has played through.
	/// </summary>
	public void TriggerLoop() {
		introTime += Time.deltaTime;
		if (introTime >= musicSource[INTRO].clip.length) {
			musicSource[LOOP].Play();
			isHandleLoopDone = true;
		}
	}

	public IEnumerator CrossFadeToFall() {
		return CrossFadeTo(FALL);
	}

	public IEnumerator CrossFadeToVictory() {
		return CrossFadeTo(VICTORY);
	}

	private IEnumerator CrossFadeTo(int index) {
		// The loop must not start again over the new theme.
		isHandleLoopDone = true;
		musicSource[index].volume = 0.0f;
		musicSource[index].Play();
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / CROSS_FADE_DURATION) {
			musicSource[INTRO].volume = 1.0f - i;
			musicSource[LOOP].volume = 1.0f - i;
			musicSource[index].volume = i;
			yield return null;
		}
		musicSource[INTRO].Stop();
		musicSource[LOOP].Stop();
		musicSource[index].volume = 1.0f;
	}

	public IEnumerator FadeOutAll() {
		float[] volume = new float[musicSource.Length];
		for (int j = 0; j < musicSource.Length; j++) {
			volume[j] = musicSource[j].volume;
		}
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / FADE_OUT_DURATION) {
			for (int j = 0; j < musicSource.Length; j++) {
				musicSource[j].volume = volume[j] * (1.0f - i);
			}
			yield return null;
		}
		foreach (AudioSource source in musicSource) {
			source.Stop();
		}
	}
}
