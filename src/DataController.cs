using UnityEngine;

/// <summary>
/// Holds one character's round of questions, set in the inspector.
/// </summary>
public class DataController : MonoBehaviour
{
    public RoundData roundData;

    public RoundData GetCurrentRoundData1()
    {
        return roundData;
    }
}
