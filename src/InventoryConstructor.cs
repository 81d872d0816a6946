/// <summary>
/// A held box, named by its type, such as "Red Box".
/// </summary>
public class InventoryConstructor
{
    public string boxType;

    public InventoryConstructor(string boxType)
    {
        this.boxType = boxType;
    }
}
