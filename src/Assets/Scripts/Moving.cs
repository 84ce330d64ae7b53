/*
 * Moves the player with W, A, S and D by a fixed step per frame inside a box of x from -7 to 7 and
 * y from -4 to 4, and toggles a map object with M. The footstep source is muted at the start of
 * every frame and set to 0.2 only when a movement key moved the player that frame. ss copies speed
 * from here in its own Start.
 */
using UnityEngine;

public class Moving : MonoBehaviour
{
    /// <summary>
    /// Units per frame, not per second, so the pace follows the frame rate.
    /// </summary>
    public float speed = 0.1f;
    public GameObject map;
    private bool MapIsOpen;
    public AudioSource asa;
    void Start()
    {

    }

    void Update()
    {
        asa.volume = 0;
        // The bound is checked before the step, so the player can pass it once: with y at 3.95 and
        // speed 0.1, y ends at 4.05 and then stops.
        if (Input.GetKey(KeyCode.W) && gameObject.transform.position.y < 4)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speed);
            asa.volume = 0.2f;
        }
        if (Input.GetKey(KeyCode.S) && gameObject.transform.position.y > -4)
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - speed);
            asa.volume = 0.2f;
        }
        if (Input.GetKey(KeyCode.A) && gameObject.transform.position.x > -7)
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x - speed, gameObject.transform.position.y);
            // Scale x of 1 faces left; moving right sets -1 to mirror the sprite.
            gameObject.transform.localScale = new Vector2(1,1);
            asa.volume = 0.2f;
        }
        if (Input.GetKey(KeyCode.D) && gameObject.transform.position.x < 7)
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x + speed, gameObject.transform.position.y);
            gameObject.transform.localScale = new Vector2(-1,1);
            asa.volume = 0.2f;
        }
        // The map toggles only while x is below 7, the same bound as moving right.
        if (Input.GetKeyDown(KeyCode.M) && gameObject.transform.position.x < 7)
        {
            if (!MapIsOpen)
            {
                MapIsOpen = true;
                map.SetActive(true);
            }
            else
            {
                MapIsOpen = false;
                map.SetActive(false);
            }
        }
    }
}
