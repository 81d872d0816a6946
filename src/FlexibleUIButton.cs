/*
 * Copies the theme's button color block onto this object's Button in Awake, and again each editor
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class FlexibleUIButton : FlexibleUI {

	private Button button;

	void Awake(){
		button = GetComponent<Button>();
		Initialize ();

	}
	
	protected override void OnSkinUI(){
		base.OnSkinUI ();

		button.colors = flexibleUIData.buttonColorBlock;
	}
}
