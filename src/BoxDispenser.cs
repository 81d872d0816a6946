using UnityEngine;

/// <summary>
/// Gives the player the box matching boxNumber when E is pressed in range. The inventory holds one
/// box, so the new box replaces the old one.
/// </summary>
public class BoxDispenser : MonoBehaviour
{
    //provide a box number that is different for each different box (ie for the first box number it is 0, the second is 1, etc) in the inspector for each box
    public int boxNumber;

    //to make sure player is colliding
    private bool inRange;

    //oif the player is interacting with something
    private bool inPick;

    /// <summary>
    /// Any collider entering the trigger counts, since no tag is checked.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        inRange = true;
        Debug.Log("In range of mailbox");
    }

    void OnTriggerExit2D(Collider2D other)
    {
        inRange = false;
        Debug.Log("Not in range of mailbox");
    }

    void Update()
    { if (Input.GetKeyDown("e") && inRange && !inPick)
        {
            if (boxNumber == 0) {
                // Clearing before adding keeps the inventory at one box, so Inventory.boxes[0] is
                // always the box held.
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box1"));
                Debug.Log("Box1 Acquired.");
            }
            else if (boxNumber == 1) {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box2"));
                Debug.Log("Box2 Acquired.");
            }
            else if (boxNumber == 2) {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box3"));
                Debug.Log("Box3 Acquired.");
            }
            else if (boxNumber == 3) {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box4"));
                Debug.Log("Box4 Acquired.");
            }
        }
    }
}
