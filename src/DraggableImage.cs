/*
 * Drives the swap confirmation dialog for an offered box. SwapImage fills newitemstring and img,
 * then calls SwapBoxPrompt when a box is dropped over the player panel, and that opens the panel
 * with a question. The Yes and No buttons call YesIWantSwap or NoINoSwap, which write a result and
 * replace both buttons with the close button. Close then hides both panels, clears
 * Dispensary.inPick and re-enables the player controllers. Adding a box first clears
 * Inventory.boxes, so afterwards the list holds only that box.
 */
using UnityEngine;
using UnityEngine.UI;

public class DraggableImage: MonoBehaviour {

    public GameObject invPanel;
    public GameObject playerInvPanel;
    private GameObject AreYouSureTextGO;
    private Text AreYouSureText;
    private GameObject SwapPrompt;
    private GameObject yesButton;
    private GameObject noButton;
    private GameObject closeButton;
    private GameObject closeButton2;

    public Image playerboxImage;

    Animator swapAnim;
    public Animator otherAnim;

    public string newitemstring;

    public Sprite img;

    [SerializeField] private bool multiplayer;
    private PlayerController playerController;
    [SerializeField] private PlayerController2 playerController2;

    //to make sure player is colliding
    bool inRange;

    //if the player is interacting with something
    bool inPick;

    private void Awake()
    {
        inRange = false;
        inPick = false;
        AreYouSureTextGO= GameObject.FindWithTag("AreYouSureText");
        AreYouSureText = AreYouSureTextGO.GetComponent<Text>();
        SwapPrompt = GameObject.FindWithTag("SwapPanel");
        swapAnim = SwapPrompt.GetComponent<Animator>();
        yesButton = GameObject.FindGameObjectWithTag("SwapBoxText");
        noButton = GameObject.FindGameObjectWithTag("DoNotSwapBoxText");
        closeButton = GameObject.FindGameObjectWithTag("CloseButton");
        closeButton2 = GameObject.FindGameObjectWithTag("CloseButton2");

        // Expects an object tagged Player with a PlayerController. The second controller is set in
        // the inspector.
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    /// <summary>
    /// Hides the leave-without-choosing button so the player must answer Yes or No. An empty
    /// inventory gets a plain pick-up question instead of a loss warning.
    /// </summary>
    public void SwapBoxPrompt() {
        closeButton2.SetActive(false);
        swapAnim.SetBool("IsOpen", true);
        if (Inventory.boxes.Count == 0) {
            AreYouSureText.text = "Are you sure you want to pick up a " + newitemstring + "?";
            return;
        }
        AreYouSureText.text = "Are you sure you want to swap your current " + Inventory.boxes[0].boxType + " for a " + newitemstring + "? You will lose your current item.";
    }

    public void YesIWantSwap() {
        swapAnim.SetBool("IsOpen", true);
        // The result text is written before AddToInventory runs, so the swap message can still
        // name the box being given up.
        if(Inventory.boxes.Count == 0) {
            AreYouSureText.text = "You now are in possession of a " + newitemstring + ".";
        }
        else {
            AreYouSureText.text = "You have swapped your " + Inventory.boxes[0].boxType + " for a " + newitemstring + ".";
        }
        AddToInventory(newitemstring);
        playerboxImage.sprite = img;
        GetReadyToClose();
    }

    public void NoINoSwap() {
        if (Inventory.boxes.Count == 0) {
            AreYouSureText.text = "As of right now, you currently have no box. Press EXIT to exit.";
        }
        else {
            AreYouSureText.text = "You currently are still in possesion of a " + Inventory.boxes[0].boxType;
        }
        GetReadyToClose();
    }

    /// <summary>
    /// Replaces whatever the inventory held with one entry for the named box.
    /// </summary>
    private void AddToInventory(string boxname) {
        Inventory.boxes.Clear();
        Inventory.boxes.Add(new InventoryConstructor(boxname));
    }

    /// <summary>
    /// Only closeButton is shown here. closeButton2 stays hidden from SwapBoxPrompt until
    /// Dispensary opens again.
    /// </summary>
    private void GetReadyToClose() {
        yesButton.SetActive(false);
        noButton.SetActive(false);
        closeButton.SetActive(true);
    }

    /// <summary>
    /// Undoes what Dispensary did on open: closes both animators, lets E open a dispensary again
    /// and gives movement back to the player or players.
    /// </summary>
    public void Close() {
            swapAnim.SetBool("IsOpen", false);
            otherAnim.SetBool("IsOpen", false);
            Dispensary.inPick = false;
                playerController.enabled = true;
        if (multiplayer) {
           playerController2.enabled = true;
        }   
    }
}
