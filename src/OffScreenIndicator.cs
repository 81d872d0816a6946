/*
 * Points a UI image at this NPC from the screen edge whenever the NPC lies outside fixed
 * world-space limits around the player. Awake caches those limits and a pixel margin once. Each
 * frame, Update converts the NPC position to screen pixels, clamps it inside the margin and
 * rotates the image toward the NPC. It hides the image once the sibling DialogueTrig reaches stage
 * 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffScreenIndicator : MonoBehaviour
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
        diaTrig = gameObject.GetComponent<DialogueTrig>();

        width = new Vector2(0, Screen.width);
        // Only the x of this result is used: the world x of the screen's left edge, taken at the
        // camera's position during Awake, serves as the horizontal distance limit.
        widthconv = mainCamera.ScreenToWorldPoint(width);

        height = new Vector2(0, Screen.height);
        heightconv = mainCamera.ScreenToWorldPoint(height);

        // This is integer division, so a 1920-pixel screen gives a 106-pixel margin.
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

                newPos.x = Mathf.Clamp(newPos.x, m_edgeBuffer, Screen.width - m_edgeBuffer);
                newPos.y = Mathf.Clamp(newPos.y, m_edgeBuffer, Screen.height - m_edgeBuffer);
                newPos.z = 0;

                statusImg.transform.position = newPos;
                float angle = Mathf.Atan2(playerToNPC.y, playerToNPC.x) * Mathf.Rad2Deg;
                // Rotating by angle - 90 turns the image's local up axis onto the player-to-NPC
                // direction; an NPC due right gives angle 0 and a -90 degree turn.
                statusImg.transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);
                // SetToWait limits the magenta tint to the first qualifying frame; nothing here
                // clears the flag or restores the color.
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
