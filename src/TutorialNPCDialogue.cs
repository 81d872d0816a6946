/*
 * Runs one NPC conversation at a time as a stage machine keyed on the calling DialogueTrig's
 * npcStage. Sentences are queued from Dialogue assets and typed one letter per frame. Whenever
 * DisplayNextSentence finds the queue empty, it runs the step for the current stage, usually
 * queuing the next dialogue and incrementing npcStage. Stages 0 to 3 greet the player and assign a
 * four-choice question, stage 4 takes an answer chosen by the colored box carried, and stages 5
 * and 6 finish the NPC and check the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class TutorialNPCDialogue : MonoBehaviour
{
    public CompletionTracker track;
    public DialogueTrig scriptThatCalled;
    public Dialogue greeting; //NPC response 1
    public Dialogue beforequestionDialogue; //NPC response 2
    public Dialogue afterquestionDialogue; //NPC response 3
    public Dialogue canyouAnswerDialogue; //NPC response 4A
    public Dialogue youAreWrong; //If the player gets it wrong
    public Dialogue youAreRight; //If the player gets it right
    public Dialogue NoAnswer; //If the player says they don't know or something
    public Dialogue IamDone;

    /// <summary>
    /// DialogueTrig reads this before starting a conversation, so only one NPC fills this
    /// component's fields at a time.
    /// </summary>
    public bool inChat;
    /// <summary>
    /// A wrong or declined answer sets this flag; the next empty queue at stage 4 consumes it to
    /// close the panel instead of asking again.
    /// </summary>
    private bool answeredIncorrectly;
    public GameObject yesButton;
    public GameObject noButton;
    public GameObject nextButton;
    public Text nameText;
    public Text dialogueText;
    private Queue<string> sentences;
    public Animator animator;
    public Image playerboxImg;
    public Text clipboardName;
    public Text clipboardText;
    public Text clipa;
    public Text clipb;
    public Text clipc;
    public Text clipd;
    public Image pagenumimg;
    public Sprite waitingSprite;
    public Sprite doneSprite;
    public Image statImage;
    private PlayerController playerController;
    public Text npcName;
    public Text answerText1;
    public Text answerText2;
    public Text answerText3;
    public Text answerText4;
    public int addscore;
    public DataController dataController;
    private RoundData currentRoundData;
    /// <summary>
    /// This is filled only when a stage-0 conversation begins; later stages index whatever pool was
    /// loaded last.
    /// </summary>
    private QuestionData[] questionPool;
    private AnswerData[] answerPool;
    public int questionIndex;
    private string questionTextToType;
    [SerializeField] bool multiplayer;
    public PlayerController2 playercont2;

    private void Start()
    {
        inChat = false;
        sentences = new Queue<string>();
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }
    public void BeginDialogue()
    {
        inChat = true;
        playerController.enabled = false;
        if (multiplayer)
        {
            playercont2.enabled = false;
        }

        // Stage 0 loads the round's questions before greeting, stage 4 re-shows the assigned
        // question and stage 6 replays the closing lines.
        if (scriptThatCalled.npcStage == 0)
        {
            currentRoundData = dataController.GetCurrentRoundData1();
            questionPool = currentRoundData.questions;
            StartGreeting(greeting);
        }

        else if (scriptThatCalled.npcStage == 4)
        {
            
            ShowQuestion();
        }
        else if (scriptThatCalled.npcStage == 6)
        {
            ContinueTalking(IamDone);
        }
        Debug.Log("A");
    }
    private void CanPlayerAnswer(Dialogue canyouanswerDialogue)
    {
        yesButton.SetActive(true);
        noButton.SetActive(true);
        animator.SetBool("IsOpen", true);
        nameText.text = greeting.name;
        sentences.Clear();
        // These clear the answer lines that ShowQuestion filled before the yes/no prompt is typed.
        answerText1.text = string.Empty;
        answerText2.text = string.Empty;
        answerText3.text = string.Empty;
        answerText4.text = string.Empty;

        foreach (string sentence in canyouanswerDialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void YesIAnswer()
    {
        yesButton.SetActive(false);
        noButton.SetActive(false);
        // The box checks run in a fixed order, Red, Green, Blue and Yellow, mapped to answers 0 to
        // 3; the first color found decides the answer even if several are carried.
        QuestionData questionData = questionPool[questionIndex];
        AnswerData answerDataA = questionData.answers[0];
        if (Inventory.boxes.Any(box => box.boxType == "Red Box"))
        {
            gavebox(answerDataA.isCorrect, 0);
        }
        else if (Inventory.boxes.Any(box => box.boxType == "Green Box"))
        {
            gavebox(answerDataA.isCorrect, 1);
        }
        else if (Inventory.boxes.Any(box => box.boxType == "Blue Box"))
        {
            gavebox(answerDataA.isCorrect, 2);
        }
        else if (Inventory.boxes.Any(box => box.boxType == "Yellow Box"))
        {
            gavebox(answerDataA.isCorrect, 3);
        }

        else if(Inventory.boxes.Count == 0)
        {
            ContinueTalking(NoAnswer);
            answeredIncorrectly = true;
        }
    }
    public void gavebox(bool isCorrect, int answernumber)
    {
        QuestionData questionData = questionPool[questionIndex];
        if (questionData.answers[answernumber].isCorrect == true)
        {
            Inventory.boxes.Clear();
            playerboxImg.color = new Color(0, 0, 0, 0);
            // Alpha 0 above hides the player's carried-box image, and (0, 1, 0, 1) colors the page
            // image opaque green.
            pagenumimg.color = new Color(0, 1, 0, 1);

            track.AddScore(addscore);

            // npcStage becomes 5 before youAreRight is queued, so when its sentences run out
            // DisplayNextSentence queues IamDone and moves to stage 6.
            scriptThatCalled.npcStage++;
            ContinueTalking(youAreRight);
            clipboardName.text = "Done!";
            clipboardText.text = "Done!";
            clipa.text = string.Empty;
            clipb.text = string.Empty;
            clipc.text = string.Empty;
            clipd.text = string.Empty;
            statImage.sprite = doneSprite;
        }
        else
        {
            ContinueTalking(youAreWrong);
            // The flag makes the empty queue after youAreWrong close the panel at stage 4; talking
            // again re-shows the question.
            answeredIncorrectly = true;
        }
    }
    public void NoINoAnswer()
    {
        yesButton.SetActive(false);
        noButton.SetActive(false);
        ContinueTalking(NoAnswer);
        answeredIncorrectly = true;
    }
    public void StartGreeting(Dialogue greeting)
    {
        animator.SetBool("IsOpen", true);
        nameText.text = greeting.name;
        clipboardName.text = greeting.name;
        npcName.text = greeting.name;

        sentences.Clear();

        foreach (string sentence in greeting.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }
    public void ContinueTalking(Dialogue questionDialogue)
    {
        // Stage 6 is the one entry here from BeginDialogue with the panel closed; every other
        // caller runs while the panel is already open.
        if (scriptThatCalled.npcStage == 6)
        {
            animator.SetBool("IsOpen", true);
        }
        // Every part of the conversation uses the greeting's name, so the speaker label stays the
        // NPC's.
        nameText.text = greeting.name;

        sentences.Clear();

        foreach (string sentence in questionDialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        // When this display is skipped, DisplayNextSentence (which reached here through
        // FinishAssigningQuestion) falls through and dequeues the first after-question sentence
        // itself; displaying here as well would advance twice and lose a sentence.
        if (questionDialogue != afterquestionDialogue) //Skips this part so that 4args are put on clipboard
        {
            DisplayNextSentence();
        }
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            if (scriptThatCalled.npcStage == 0)
            {
                EndGreeting();
                return;
            }
            else if (scriptThatCalled.npcStage == 1)
            {
                AssignQuestion();

            }
            else if (scriptThatCalled.npcStage == 2)
            {
                FinishAssigningQuestion();
            }
            else if (scriptThatCalled.npcStage == 3)
            {
                FinishInitialDialogue();
            }
            else if (scriptThatCalled.npcStage == 4)
            {
                if (answeredIncorrectly == true)
                {
                    FinishInitialDialogue2();
                    answeredIncorrectly = false;
                }
                else
                    CanPlayerAnswer(canyouAnswerDialogue);
                return;
            }
            else if (scriptThatCalled.npcStage == 5)
            {
                ContinueTalking(IamDone);
                // The stage is raised after IamDone is shown, so when its sentences run out the
                // stage-6 branch closes the panel and checks the score.
                scriptThatCalled.npcStage++;
                return;
            }
            else if (scriptThatCalled.npcStage == 6)
            {
                FinishInitialDialogue2();
                track.CheckScore();
            }
        }
        // A stage-2 entry reaches here with the after-question sentences queued but unshown;
        // stage-1, stage-3 and stage-6 entries arrive with an empty queue and stop.
        if (sentences.Count == 0)
        {
            return;
        }
        string sentence = sentences.Dequeue();
        dialogueText.text = sentence;
        // This halts any typing coroutine on this component, including TypeQuestion, so only one
        // writer touches dialogueText.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }
    /// <summary>
    /// Types one character per frame, so a 20-character sentence takes 20 frames.
    /// </summary>
    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = string.Empty;
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    private void EndGreeting()
    {
        ContinueTalking(beforequestionDialogue);
        scriptThatCalled.npcStage++;
    }

    private void FinishAssigningQuestion()
    {
        ContinueTalking(afterquestionDialogue);
        scriptThatCalled.npcStage++;
        answerText1.text = string.Empty;
        answerText2.text = string.Empty;
        answerText3.text = string.Empty;
        answerText4.text = string.Empty;
    }
    
    /// <summary>
    /// Ends the opening part: stage 3 becomes 4, so the next BeginDialogue goes straight to
    /// ShowQuestion, and the status image switches to the waiting sprite.
    /// </summary>
    private void FinishInitialDialogue()
    {
        animator.SetBool("IsOpen", false);
        scriptThatCalled.npcStage++;
        inChat = false;
        playerController.enabled = true;
        if (multiplayer)
        {
            playercont2.enabled = true;
        }
        statImage.sprite = waitingSprite;
    }
    /// <summary>
    /// Closes the panel and restores movement without changing npcStage; it runs after a wrong or
    /// declined answer and after the closing lines.
    /// </summary>
    private void FinishInitialDialogue2()
    {
        animator.SetBool("IsOpen", false);
        playerController.enabled = true;
        if (multiplayer)
        {
            playercont2.enabled = true;
        }
        inChat = false;
    }

    private void AssignQuestion()
    {
        pagenumimg.color = new Color(1, 0, 1, 1);
        sentences.Clear();
        // Stage 1 becomes 2 here, so the next DisplayNextSentence call on an empty queue runs
        // FinishAssigningQuestion.
        scriptThatCalled.npcStage++;
        QuestionData questionData = questionPool[questionIndex];
        questionTextToType = questionData.questionText;

        // The full text set here is replaced at once: StartCoroutine runs TypeQuestion up to its
        // first yield before returning, clearing dialogueText and writing the first letter.
        dialogueText.text = questionTextToType;
        clipboardText.text = questionTextToType;
        StopAllCoroutines();
        StartCoroutine(TypeQuestion());

        // Indexes 0 to 3 require at least four answers per question; fewer throws an
        // IndexOutOfRangeException.
        AnswerData answerDataA = questionData.answers[0];
        answerText1.text = "A: " + answerDataA.answerText;

        AnswerData answerDataB = questionData.answers[1];
        answerText2.text = "B: " + answerDataB.answerText;

        AnswerData answerDataC = questionData.answers[2];
        answerText3.text = "C: " + answerDataC.answerText;

        AnswerData answerDataD = questionData.answers[3];
        answerText4.text = "D: " + answerDataD.answerText;

        clipa.text = answerDataA.answerText;
        clipb.text = answerDataB.answerText;
        clipc.text = answerDataC.answerText;
        clipd.text = answerDataD.answerText;
    }
    private void ShowQuestion()
    {
        animator.SetBool("IsOpen", true);
        // Unlike AssignQuestion, this leaves the clipboard, the sentence queue and npcStage
        // untouched.
        QuestionData questionData = questionPool[questionIndex];
        questionTextToType = questionData.questionText;
        StopAllCoroutines();
        StartCoroutine(TypeQuestion());

        AnswerData answerDataA = questionData.answers[0];
        answerText1.text = "A: " + answerDataA.answerText;

        AnswerData answerDataB = questionData.answers[1];
        answerText2.text = "B: " + answerDataB.answerText;

        AnswerData answerDataC = questionData.answers[2];
        answerText3.text = "C: " + answerDataC.answerText;

        AnswerData answerDataD = questionData.answers[3];
        answerText4.text = "D: " + answerDataD.answerText;
    }
    /// <summary>
    /// Types the same way as TypeSentence but reads questionTextToType, so that field must be set
    /// before the coroutine starts.
    /// </summary>
    IEnumerator TypeQuestion()
    {
        dialogueText.text = string.Empty;
        foreach (char letter in questionTextToType.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }
}
