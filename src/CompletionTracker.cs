/*
 * Keeps a static score shared by every tracker. Once a CheckScore call finds it at or above
 * finishThreshold, this waits three seconds, shows Completed, waits three more, resets the score
 * and loads nextScene by build index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CompletionTracker : MonoBehaviour {

    public static int CompletionScore = 0;
    public static int finishThreshold = 3;

    public int nextScene;
    public GameObject Completed;

    public void AddScore(int num) {
        CompletionScore += num;
    }

    public void CheckScore() {
        if (CompletionScore >= finishThreshold) {
            StartCoroutine(LoadNextScene());
        }
    }

    IEnumerator LoadNextScene() {
        yield return new WaitForSeconds(3f);
        Completed.SetActive(true);
        yield return new WaitForSeconds(3f);
        // The reset comes before the load because the static score would otherwise carry over into
        // the next scene.
        CompletionScore = 0;
        SceneManager.LoadScene(nextScene);
    }
}
