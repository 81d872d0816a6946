using System.Collections.Generic;

/// <summary>
/// The box the player holds, kept across scenes. BoxDispenser and DraggableImage clear it before
/// adding, so it holds at most one box.
/// </summary>
public class Inventory
{
    public static List<InventoryConstructor> boxes = new List<InventoryConstructor>();
}
