/*
 * Makes sure each loaded scene has an EventSystem and stores it statically for menus. After the
 * first scene loads, this subscribes to sceneLoaded. On every load it reuses an existing
 * EventSystem, or builds one with a forced-active standalone input module.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class EventSystemChecker : MonoBehaviour {


	public static EventSystem menuEventSystem;

	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
	public static void InitSceneCallback () {
		SceneManager.sceneLoaded += SceneWasLoaded;
	}

	public static void SceneWasLoaded(Scene scene, LoadSceneMode mode){
		menuEventSystem = FindObjectOfType(typeof(EventSystem)) as EventSystem;

		if (menuEventSystem == null) {
			GameObject newEv = new GameObject("EventSystem");

			menuEventSystem = newEv.AddComponent<EventSystem>();
			StandaloneInputModule standMod = newEv.AddComponent<StandaloneInputModule>();
			standMod.forceModuleActive = true;
		}


	}

}
