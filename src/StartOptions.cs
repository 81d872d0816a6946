/*
 * Handles the main menu start buttons. Each button can first fade the menu music down. If the
 * settings give a nonzero next scene index, it fades a cover image in while an Invoke loads a
 * fixed scene after the same delay. With next scene index 0, it fades the menu out and stays in
 * the current scene. While enabled it also listens for scene loads, so it can start level music
 * when a new loop is configured.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class StartOptions : MonoBehaviour {

	public MenuSettings menuSettingsData;
	public bool changeScenes;
	public bool changeMusicOnStart;

	private PlayMusic playMusic;
	private ShowPanels showPanels;
	private CanvasGroup menuCanvasGroup;
	[HideInInspector] public bool inMainMenu = true;
	[HideInInspector] public AnimationClip fadeAlphaAnimationClip;
	private float fastFadeIn = 0.01f;
	public CanvasGroup fadeOutImageCanvasGroup;
	public Image fadeImage;

	/// <summary>
	/// Build indices loaded by the first and second start buttons. nextSceneIndex only decides
	/// whether a scene change happens at all.
	/// </summary>
	private int sceneToStart = 1;
	private int sceneToStart2 = 5;

	void Awake() {
		showPanels = GetComponent<ShowPanels> ();
		playMusic = GetComponent<PlayMusic> ();
		menuCanvasGroup = GetComponent<CanvasGroup> ();
		fadeImage.color = menuSettingsData.sceneChangeFadeColor;
	}

	public void StartButtonClicked() {
		if (menuSettingsData.musicLoopToChangeTo != null) {
			playMusic.FadeDown(menuSettingsData.menuFadeTime);
		}
		
		// The fade and the delayed load both take menuFadeTime, so the scene loads at about the
		// moment the cover becomes fully opaque.
		if (menuSettingsData.nextSceneIndex != 0) {
			Invoke("LoadDelayed", menuSettingsData.menuFadeTime);
			StartCoroutine(FadeCanvasGroupAlpha(0,1,fadeOutImageCanvasGroup));

		}
		else {
			StartGameInScene();
		}
	}

	/// <summary>
	/// Same as StartButtonClicked, but the delayed load goes to sceneToStart2.
	/// </summary>
	public void StartButtonClicked2() {
		if (menuSettingsData.musicLoopToChangeTo != null) {
			playMusic.FadeDown(menuSettingsData.menuFadeTime);
		}

		if (menuSettingsData.nextSceneIndex != 0) {
			Invoke("LoadDelayed2", menuSettingsData.menuFadeTime);
			StartCoroutine(FadeCanvasGroupAlpha(0, 1, fadeOutImageCanvasGroup));

		}
		else {
			StartGameInScene();
		}
	}



	void OnEnable() {	
		SceneManager.sceneLoaded += SceneWasLoaded;	
	}
	
	void OnDisable() {	
		SceneManager.sceneLoaded -= SceneWasLoaded;	
	}
	
	/// <summary>
	/// Subscribed in OnEnable and removed in OnDisable, so a disabled menu ignores scene loads.
	/// </summary>
	void SceneWasLoaded(Scene scene, LoadSceneMode mode) {
		if (menuSettingsData.musicLoopToChangeTo != null) {
			playMusic.PlayLevelMusic();
		}
		
	}
	
	public void LoadDelayed() {
		inMainMenu = false;
		showPanels.HideMenu();
		SceneManager.LoadScene(sceneToStart);
	}

	public void LoadDelayed2() {
		inMainMenu = false;
		showPanels.HideMenu();
		SceneManager.LoadScene(sceneToStart2);
	}
	
	public void HideDelayed() {
		showPanels.HideMenu();
	}
	
	
	public void StartGameInScene() {
		inMainMenu = false;
		
		if (menuSettingsData.musicLoopToChangeTo != null) {
			// Waits menuFadeTime so the new loop starts after the old music has had time to fade
			// down.
			Invoke("PlayNewMusic", menuSettingsData.menuFadeTime);
		}
		
		StartCoroutine(FadeCanvasGroupAlpha(1,0,menuCanvasGroup));
	}



	/// <summary>
	/// Moves alpha from start to end over menuFadeTime, one step per frame, then hides the menu
	/// panels. Example: with a 1 second fade and 0.25 second frames, fading 0 to 1 sets alpha to
	/// 0.25, 0.5, 0.75, then 1. With a fade time of zero the loop is skipped, alpha is left
	/// unchanged and the menu hides at once.
	/// </summary>
	public IEnumerator FadeCanvasGroupAlpha(float startAlpha, float endAlpha, CanvasGroup canvasGroupToFadeAlpha)
	{
		float elapsedTime = 0;
		
		float totalDuration = menuSettingsData.menuFadeTime;
		
		
		while (elapsedTime < totalDuration)
		{
			elapsedTime += Time.deltaTime;
			
			
			float currentAlpha = Mathf.Lerp(startAlpha, endAlpha, elapsedTime / totalDuration);
			
			canvasGroupToFadeAlpha.alpha = currentAlpha;

			yield return null;
		}
		
		HideDelayed();
		
		Debug.Log ("Coroutine done. Game started in same scene! Put your game starting stuff here.");
	}
	
	
	public void PlayNewMusic() {
		playMusic.FadeUp(fastFadeIn);
		playMusic.PlaySelectedMusic(menuSettingsData.musicLoopToChangeTo);
	}
	
}
