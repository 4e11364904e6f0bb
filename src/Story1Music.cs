using System.Collections;
using UnityEngine;

/// <summary>
/// A story's music: one clip (Resources/Music/Story1), played once from the start of the story, silent
/// while the music option is off.
/// </summary>
public class Story1Music
{
	private const float FADE_OUT_DURATION = 0.5f;

	private string musicPath;
	private AudioSource musicSource;

	public Story1Music() : this("Music/Story1") {
	}

	protected Story1Music(string musicPath) {
		this.musicPath = musicPath;
	}

	public void CreateMusic() {
		musicSource = new GameObject("StoryMusic").AddComponent<AudioSource>();
		musicSource.clip = (AudioClip)Resources.Load(musicPath);
		musicSource.playOnAwake = false;
		musicSource.loop = false;
		musicSource.mute = !PlayerState.Instance.isMusicOn;
		musicSource.Play();
	}

	/// <summary>
	/// Lowers the volume to nothing over 0.5 s, then stops.
	/// </summary>
	public IEnumerator FadeOut() {
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / FADE_OUT_DURATION) {
			musicSource.volume = Mathfx.Linear(1.0f, 0.0f, i);
			yield return new WaitForSeconds(0.01f);
		}
		musicSource.volume = 0.0f;
		musicSource.Stop();
	}
}
