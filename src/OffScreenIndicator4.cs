/*
 * Right-half variant of the stage-aware edge pointer. The image is hidden at DialogueTrig stage 6,
 * tinted magenta once at stage 4 and clamped into the right half of the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffScreenIndicator4 : MonoBehaviour
{

    public Camera mainCamera;

    private Vector2 width;
    private Vector2 height;
    private Vector3 playerToNPC;
    public GameObject player;

    private Vector2 widthconv;
    private Vector2 heightconv;

    public Image statusImg;

    private float m_edgeBuffer;
    private Vector3 newPos;
    private DialogueTrig diaTrig;
    private bool SetToWait;

    private void Awake()
    {
        // This requires a DialogueTrig on the same GameObject; without one, Update throws on its
        // first npcStage read.
        diaTrig = gameObject.GetComponent<DialogueTrig>();

        width = new Vector2(0, (Screen.width / 2));
        // Dividing the vector halves only its y, so widthconv.x remains the world x of screen x =
        // 0, the same horizontal limit as the full-screen variant.
        widthconv = mainCamera.ScreenToWorldPoint(width / 2);

        height = new Vector2(0, Screen.height);
        heightconv = mainCamera.ScreenToWorldPoint(height);

        m_edgeBuffer = Screen.width / 18;

    }
    private void Update()
    {
        newPos = transform.position;
        newPos = mainCamera.WorldToViewportPoint(newPos);

        playerToNPC = transform.position - player.transform.position;

        if (diaTrig.npcStage != 6)
        {
            if (Mathf.Abs(playerToNPC.x) > Mathf.Abs(widthconv.x)
            || Mathf.Abs(playerToNPC.y) > Mathf.Abs(heightconv.y))
            {
                statusImg.enabled = true;

                newPos = mainCamera.ViewportToScreenPoint(newPos);

                // The lower bound is the exact midline with no margin, so on a 1920-pixel screen x
                // stays within 960..1814.
                newPos.x = Mathf.Clamp(newPos.x, Screen.width / 2, Screen.width - m_edgeBuffer);
                newPos.y = Mathf.Clamp(newPos.y, m_edgeBuffer, Screen.height - m_edgeBuffer);
                newPos.z = 0;

                statusImg.transform.position = newPos;
                float angle = Mathf.Atan2(playerToNPC.y, playerToNPC.x) * Mathf.Rad2Deg;
                statusImg.transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);
                // The magenta tint is set on the first visible frame at stage 4, and SetToWait
                // stops it from being reassigned afterward.
                if (diaTrig.npcStage == 4 && !SetToWait)
                {
                    statusImg.color = new Color(1, 0, 1, 1);
                    SetToWait = true;
                }
            }
            else
            {
                statusImg.enabled = false;
            }
        }
        else
        {
            statusImg.enabled = false;
        }

    }
}
