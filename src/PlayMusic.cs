using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the menu's music on the AudioSource beside it. Sits with StartOptions, whose menu settings
/// name the level's loop.
/// </summary>
public class PlayMusic : MonoBehaviour {

	private AudioSource musicSource;

	void Awake() {
		musicSource = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Called once a scene has loaded: the level's loop at full volume. The menu's own first scene
	/// keeps its music.
	/// </summary>
	public void PlayLevelMusic() {
		StartOptions startOptions = GetComponent<StartOptions> ();
		if (startOptions.inMainMenu) {
			return;
		}
		StopAllCoroutines();
		musicSource.volume = 1;
		PlaySelectedMusic(startOptions.menuSettingsData.musicLoopToChangeTo);
	}

	public void PlaySelectedMusic(AudioClip clipToPlay) {
		musicSource.clip = clipToPlay;
		musicSource.loop = true;
		musicSource.Play ();
	}

	public void FadeUp(float fadeTime) {
		StopAllCoroutines();
		StartCoroutine(FadeVolume(1, fadeTime));
	}

	public void FadeDown(float fadeTime) {
		StopAllCoroutines();
		StartCoroutine(FadeVolume(0, fadeTime));
	}

	IEnumerator FadeVolume(float targetVolume, float fadeTime) {
		float startVolume = musicSource.volume;
		float elapsedTime = 0;

		while (elapsedTime < fadeTime) {
			elapsedTime += Time.deltaTime;
			musicSource.volume = Mathf.Lerp(startVolume, targetVolume, elapsedTime / fadeTime);
			yield return null;
		}

		musicSource.volume = targetVolume;
	}
}
