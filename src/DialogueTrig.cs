/*
 * Starts an NPC conversation. Two 2D trigger callbacks track whether an object tagged Player or
 * Player2 is inside this collider, and they toggle a prompt. On an E press while in range, Update
 * copies every dialogue, clipboard widget, score value and question index into the shared
 * TutorialNPCDialogue and calls BeginDialogue. The manager keeps a reference back to this
 * component and advances its npcStage, so each NPC holds its own stage while the manager holds the
 * dialogue logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueTrig : MonoBehaviour
{

    public TutorialNPCDialogue dialogueManager;
    public Dialogue dialogue;
    public Dialogue dialogue2;
    public Dialogue dialogue3;
    public Dialogue dialogue4;
    public Dialogue dialogue5;
    public Dialogue dialogue6;
    public Dialogue dialogue7;
    public Dialogue dialogue8;
    public Text clipName;
    public Text clipQues;
    public Text a;
    public Text b;
    public Text c;
    public Text d;
    public Image pageNum;
    public int scoreadd;
    public DataController dataCont;
    /// <summary>
    /// With integer arguments Random.Range excludes the maximum, so Range(0, 1) always yields 0 and
    /// question 0 of the pool is used.
    /// </summary>
    public int randomquestion;
    public GameObject interactText;
    public Image statusImage;
    /// <summary>
    /// Conversation progress for this NPC. TutorialNPCDialogue reads and increments it, and the
    /// off-screen indicators read it; stage 6 hides those indicators and replays the closing lines.
    /// </summary>
    public int npcStage;
    private bool inRange;
    private void Awake()
    {
        randomquestion = Random.Range(0, 1);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Player2")
        {
            inRange = true;
            interactText.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Player2")
        {
            inRange = false;
            interactText.SetActive(false);
        }
    }

    private void Update()
    {
        // The inChat check keeps a second NPC from overwriting the manager's fields while a
        // conversation is open.
        if (Input.GetKeyDown("e") && inRange && !dialogueManager.inChat)
        {
            interactText.SetActive(false);
            dialogueManager.inChat = true;
            dialogueManager.scriptThatCalled = this;
            dialogueManager.greeting = dialogue;
            dialogueManager.beforequestionDialogue = dialogue2;
            dialogueManager.afterquestionDialogue = dialogue3;
            dialogueManager.canyouAnswerDialogue = dialogue4;
            dialogueManager.youAreWrong = dialogue5;
            dialogueManager.youAreRight = dialogue6;
            dialogueManager.IamDone = dialogue7;
            dialogueManager.NoAnswer = dialogue8;
            dialogueManager.pagenumimg = pageNum;
            dialogueManager.statImage = statusImage;
            dialogueManager.addscore = scoreadd;
            dialogueManager.clipboardName = clipName;
            dialogueManager.clipboardText = clipQues;
            dialogueManager.clipa = a;
            dialogueManager.clipb = b;
            dialogueManager.clipc = c;
            dialogueManager.clipd = d;
            dialogueManager.dataController = dataCont;
            dialogueManager.questionIndex = randomquestion;
            dialogueManager.BeginDialogue();
        }
    }
}
