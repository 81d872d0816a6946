/*
 * Runs a slide-by-slide tutorial that holds the players still until it ends. Start disables the
 * player controller, and the second one in multiplayer, then shows the greeting. NextSlide and
 * PrevSlide step a slide index, and UpdateText maps that index to one of six inspector strings.
 * Reaching index 6 hides the tutorial object and gives control back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForcefulTutorial : MonoBehaviour {

    [SerializeField] private PlayerController playerCont;
    [SerializeField] private PlayerController2 playerCont2;
    [SerializeField] private Text GuideText;
    [SerializeField] private string greeting;
    [SerializeField] private string HowToMove;
    [SerializeField] private string HowToFindNPCs;
    [SerializeField] private string HowToUseTheClip;
    [SerializeField] private string HowToBeatLevel;
    [SerializeField] private string HowToFindMailbox;
    [SerializeField] private bool multiplayer;
    private int slideNum;

    public void Start() {
        playerCont.enabled = false;
        if (multiplayer) {
            playerCont2.enabled = false;
        }
        UpdateText();
    }

    public void NextSlide() {
        slideNum++;
        UpdateText();
    }

    /// <summary>
    /// Stops at the first slide: from 0 the index drops to -1, is set back to 0, and the text stays
    /// as it is.
    /// </summary>
    public void PrevSlide() {
        slideNum--;
        if (slideNum < 0) {
            slideNum = 0;
            return;
        }
        UpdateText();
    }

    void UpdateText() {
        if (slideNum == 0) {
            GuideText.text = greeting;
        } else if (slideNum == 1) {
            GuideText.text = HowToMove;
        } else if (slideNum == 2) {
            GuideText.text = HowToFindNPCs;
        } else if (slideNum == 3) {
            GuideText.text = HowToUseTheClip;
        } else if (slideNum == 4) {
            // The mailbox text comes before the level goal, not in the order the fields are
            // declared.
            GuideText.text = HowToFindMailbox;
        } else if (slideNum == 5) {
            GuideText.text = HowToBeatLevel;
        } else if (slideNum == 6) {
            // Control is returned only here, so the players stay frozen until the sixth NextSlide.
            gameObject.SetActive(false);
            playerCont.enabled = true;
            if (multiplayer) {
                playerCont2.enabled = true;
            }
        }
    }
}
