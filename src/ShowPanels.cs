/*
 * Hides the menu panel it was given when HideMenu is called.
 */
using UnityEngine;

public class ShowPanels : MonoBehaviour {

	public GameObject menuPanel;

	public void HideMenu() {
		menuPanel.SetActive(false);
	}
}
