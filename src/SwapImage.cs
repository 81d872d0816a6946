/*
 * Lets an offered box image follow the pointer while the static draggable flag is set, which
 * Dispensary does on open. On a drop it hands its name and sprite to the DraggableImage. Only when
 * the pointer is over the player's panel does it open the swap prompt and lock dragging. The image
 * always snaps back to its origin when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwapImage : MonoBehaviour, IDragHandler, IDropHandler, IEndDragHandler {

    public static bool draggable;
    public GameObject origTransform;
    public GameObject invPanel;
    public GameObject playerInvPanel;
    public DraggableImage dragImage;
    public string mystring;

    public Sprite Imagei;

    private void Awake()
    {
        // Every instance resets the shared flag, so dragging starts off in each scene until a
        // dispensary opens.
        draggable = false;
    }

    public void OnDrag(PointerEventData eventData) {
        if (draggable)
            transform.position = eventData.position;
    }

    public void OnDrop(PointerEventData eventData) {

            RectTransform myInvPanel = invPanel.transform as RectTransform;
            RectTransform myPlayerInvPanel = playerInvPanel.transform as RectTransform;
            dragImage.newitemstring = mystring;
            dragImage.img = Imagei;
            if (RectTransformUtility.RectangleContainsScreenPoint(myPlayerInvPanel, Input.mousePosition)) {
                dragImage.SwapBoxPrompt();
                draggable = false;
            }

    }

    public void OnEndDrag(PointerEventData eventData) {
        transform.position = origTransform.transform.position;
    }
}
