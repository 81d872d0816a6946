using UnityEngine;

/// <summary>
/// Moves the first player with W, A, S and D while enabled. The tutorial, the dispensers and the
/// dialogue lock movement by disabling it.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float speed = 5;

    void Update()
    {
        Move("w", "a", "s", "d");
    }

    protected void Move(string up, string left, string down, string right)
    {
        Vector3 direction = new Vector3(0, 0, 0);
        if (Input.GetKey(up)) direction.y += 1;
        if (Input.GetKey(down)) direction.y -= 1;
        if (Input.GetKey(left)) direction.x -= 1;
        if (Input.GetKey(right)) direction.x += 1;
        transform.position = transform.position + direction * speed * Time.deltaTime;
    }
}
