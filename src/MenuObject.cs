/*
 * Gives keyboard or controller focus to a chosen element whenever this menu is enabled. It uses
 * the EventSystem stored by EventSystemChecker, once that exists.
 */
using UnityEngine;

public class MenuObject : MonoBehaviour {

	public GameObject firstSelectedObject;

	public void SetFirstSelected(){
		EventSystemChecker.menuEventSystem.SetSelectedGameObject (firstSelectedObject);
	}

	public void OnEnable(){
		if (EventSystemChecker.menuEventSystem != null) {
			SetFirstSelected();
		}

	}

}
