using UnityEngine;

/// <summary>
/// Walks the player by the Horizontal and Vertical axes while canMove; cutscenes turn it off.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float speed = 5f;
    public bool canMove = true;

    void Update()
    {
        if (canMove)
        {
            Vector3 direction = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
            transform.position += direction * speed * Time.deltaTime;
        }
    }
}
