/// <summary>
/// A round's questions, returned by DataController; level 1 sets one.
/// </summary>
[System.Serializable]
public class RoundData
{
    public QuestionData[] questions;
}
