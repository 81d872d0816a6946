/*
 * Opens the box-picking UI when the player presses E inside this trigger while no pick is under
 * way. Awake finds the shared swap and close buttons by tag, and entering or leaving the trigger
 * toggles the interact prompt. Opening makes the offered images draggable through
 * SwapImage.draggable, plays the open animation and freezes the player controllers. The static
 * inPick flag stays set until DraggableImage.Close clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dispensary : MonoBehaviour
{
    //to make sure player is colliding
    bool inRange;

    //oif the player is interacting with something
    public static bool inPick;

    //to play animation
    public Animator anim;

    //next all buttons to svap, and exit options
    [SerializeField] private bool multiplayer;
    public GameObject interactPrompt;
    private GameObject yesButton;
    private GameObject noButton;
    private GameObject closeButton;
    private GameObject closeButton2;
    private PlayerController playerController;
    [SerializeField] private PlayerController2 playerController2;

    void Awake()
    {

        yesButton = GameObject.FindGameObjectWithTag("SwapBoxText");
        noButton = GameObject.FindGameObjectWithTag("DoNotSwapBoxText");
        closeButton = GameObject.FindGameObjectWithTag("CloseButton");
        closeButton2 = GameObject.FindGameObjectWithTag("CloseButton2");
        // Reset here because a static field keeps its value from an earlier scene.
        inPick = false;

        // Expects an object tagged Player with a PlayerController. The second controller is set in
        // the inspector and used only when multiplayer is set.
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        inRange = true;
        Debug.Log("In range of mailbox");
        interactPrompt.SetActive(true);

    }

    void OnTriggerExit2D(Collider2D other)
    {
        inRange = false;
        Debug.Log("Not in range of mailbox");
        interactPrompt.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown("e") && inRange && !inPick)
        {
            SwapImage.draggable = true;
            anim.SetBool("IsOpen", true);
            inPick = true;
            interactPrompt.SetActive(false);
            playerController.enabled =false;
            if (multiplayer) {
                playerController2.enabled =false;
            }
            // Yes and No offer the swap choice, and closeButton2 lets the player leave without
            // choosing. closeButton is shown only after a choice, by
            // DraggableImage.GetReadyToClose.
            yesButton.SetActive(true);
            noButton.SetActive(true);
            closeButton.SetActive(false);
            closeButton2.SetActive(true);
        }
    }
}
