using UnityEngine;

/// <summary>
/// The menu's settings asset, read by StartOptions and PlayMusic.
/// </summary>
[CreateAssetMenu(menuName = "Menu Settings")]
public class MenuSettings : ScriptableObject {

	public Color sceneChangeFadeColor;
	public AudioClip musicLoopToChangeTo;
	public float menuFadeTime;

	/// <summary>
	/// 0 starts the game in the menu's own scene; any other value loads the next scene.
	/// </summary>
	public int nextSceneIndex;
}
