/*
 * Exits the running player; in the editor the call has no effect.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour {
	public void Quit(){
		Application.Quit ();
	}
}
