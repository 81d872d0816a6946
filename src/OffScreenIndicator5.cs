/*
 * Left-half variant of the stage-independent edge pointer. The image is shown whenever the NPC is
 * past the world limits captured in Awake and is clamped to the left half of the screen; there is
 * no DialogueTrig lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffScreenIndicator5 : MonoBehaviour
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
    private bool SetToWait;

    private void Awake()
    {
        width = new Vector2(0, Screen.width);
        widthconv = mainCamera.ScreenToWorldPoint(width);

        height = new Vector2(0, Screen.height);
        heightconv = mainCamera.ScreenToWorldPoint(height);

        m_edgeBuffer = Screen.width / 18;

    }
    private void Update()
    {
        newPos = transform.position;
        newPos = mainCamera.WorldToViewportPoint(newPos);

        playerToNPC = transform.position - player.transform.position;
        // The distance limits come from the full-screen edges even though the arrow is confined to
        // half the screen.
        if (Mathf.Abs(playerToNPC.x) > Mathf.Abs(widthconv.x)
            || Mathf.Abs(playerToNPC.y) > Mathf.Abs(heightconv.y))
        {
            statusImg.enabled = true;

            // This undoes the earlier WorldToViewportPoint and gives pixel coordinates; off-screen
            // points fall outside 0..screen size and are pulled back by the clamps.
            newPos = mainCamera.ViewportToScreenPoint(newPos);

            // With 1920 pixels the margin is 106, so x stays within 106..854.
            newPos.x = Mathf.Clamp(newPos.x, m_edgeBuffer, (Screen.width / 2) - m_edgeBuffer);
            newPos.y = Mathf.Clamp(newPos.y, m_edgeBuffer, Screen.height - m_edgeBuffer);
            newPos.z = 0;

            statusImg.transform.position = newPos;
            float angle = Mathf.Atan2(playerToNPC.y, playerToNPC.x) * Mathf.Rad2Deg;
            statusImg.transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);
        }
        else
        {
            statusImg.enabled = false;
        }
    }
}
