/*
 * Tints this object's Image with the theme panel color in Awake, and again each editor frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class FlexibleUIImage : FlexibleUI {
	
	private Image image;
	
	void Awake(){
		image = GetComponent<Image>();
		Initialize ();
		
	}
	
	protected override void OnSkinUI(){
		base.OnSkinUI();
		
		image.color = flexibleUIData.imageColor;
	}
}
