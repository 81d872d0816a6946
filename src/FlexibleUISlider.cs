/*
 * Copies the theme's slider color block onto this object's Slider in Awake, and again each editor
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class FlexibleUISlider : FlexibleUI {

	private Slider slider;
	
	void Awake(){
		slider = GetComponent<Slider>();
		Initialize ();
		
	}
	
	protected override void OnSkinUI(){
		base.OnSkinUI ();
		
		slider.colors = flexibleUIData.sliderColorBlock;
	}
}
