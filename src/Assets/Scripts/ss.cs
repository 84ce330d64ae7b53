/*
 * Moves its object with W, A, S and D at the player's step size. Unlike Moving, it has no bounds
 * and flips no sprite, so at the edge of the box it keeps going while the player stops.
 */
using UnityEngine;

public class ss : MonoBehaviour
{
    public GameObject zurgan;
    private float speed;
    void Start()
    {
        // Copied once at start, so later changes to the player's speed are not picked up.
        speed = zurgan.GetComponent<Moving>().speed;
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speed);
        }
        if (Input.GetKey(KeyCode.S))
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - speed);
        }
        if (Input.GetKey(KeyCode.A))
        {
            // Builds a Vector3 with z 0 where the other keys use a Vector2; both leave z at 0.
            gameObject.transform.position = new Vector3(gameObject.transform.position.x - speed, gameObject.transform.position.y, 0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x + speed, gameObject.transform.position.y);
        }
    }
}
