/*
 * Toggles the clipboard open or closed on each Openboard call by flipping the isOpen2 animator
 * parameter. A bool tracks the current state and starts closed in Start.
 */
using UnityEngine;

public class OpenCloseButtonScript : MonoBehaviour
{
    public GameObject clipBoardTotal;
    Animator anim;
    bool open;

    // Start is called before the first frame update
    void Start()
    {
        anim = clipBoardTotal.GetComponent<Animator>();
        open = false;
    }

    public void Openboard()
    {
        if(open == false)
        {
            anim.SetBool("isOpen2", true);
            open = true;
            Debug.Log("Open!");
        }
        else if(open == true)
        {
            anim.SetBool("isOpen2", false);
            open = false;
            Debug.Log("Close!");
        }
    }
}
