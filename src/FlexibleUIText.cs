/*
 * Applies the theme text color to this object's Text. It also applies the theme font unless
 * useMainFont is cleared in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FlexibleUIText : FlexibleUI {

	private Text text;

	public bool useMainFont = true;

	void Awake(){
		text = GetComponent<Text>();
		Initialize ();

	}
	
	protected override void OnSkinUI(){
		base.OnSkinUI ();

		text.color = flexibleUIData.textColor;

		if (useMainFont) {
			text.font = flexibleUIData.font;
		}
	}

}
