/// <summary>
/// Moves the second player with the arrow keys while enabled.
/// </summary>
public class PlayerController2 : PlayerController
{
    void Update()
    {
        Move("up", "left", "down", "right");
    }
}
