/*
 * Keeps its game object alive across scene loads, starting from its first frame.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

    private void Start() {
        DontDestroyOnLoad(gameObject);
    }

}
