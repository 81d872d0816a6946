/*
 * Lets other code show the prompt object it sits on by calling PromptToInteract.
 */
using UnityEngine;

public class InteractPromptManager : MonoBehaviour
{
    GameObject thisObject;

    void Awake()
    {
        thisObject = gameObject;
    }

    public void PromptToInteract()
    {

        gameObject.SetActive(true);

    }

    
}
