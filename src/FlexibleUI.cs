/*
 * Base for UI skinning. Subclasses apply FlexibleUIData in OnSkinUI, which runs once through
 * Initialize and again every frame while in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class FlexibleUI : MonoBehaviour {

	public FlexibleUIData flexibleUIData;

	protected virtual void OnSkinUI(){

	}

	public void Initialize(){
		OnSkinUI ();
	}

	public virtual void Update(){

		if (Application.isEditor) {
			OnSkinUI();

		}
	}
}
