/// <summary>
/// An answer's text, and whether it counts as correct, within a QuestionData.
/// </summary>
[System.Serializable]
public class AnswerData
{
    public string answerText;
    public bool isCorrect;
}
