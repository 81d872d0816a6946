/// <summary>
/// A question and its four answers A to D, which stand for the Red, Green, Blue and Yellow boxes.
/// </summary>
[System.Serializable]
public class QuestionData
{
    public string questionText;
    public AnswerData[] answers;
}
