/*
 * Asset holding one UI theme, made from the Create menu. The FlexibleUI components read its colors
 * and font to skin buttons, panels, sliders and text.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "Flexible UI Data")]
public class FlexibleUIData : ScriptableObject {

	[Header("Button Colors")]
	public ColorBlock buttonColorBlock;

	[Header("Panel Color")]
	public Color imageColor;

	[Header("Slider Colors")]
	public ColorBlock sliderColorBlock;

	[Header("Text Attributes")]
	public Font font;
	public Color textColor;
}
