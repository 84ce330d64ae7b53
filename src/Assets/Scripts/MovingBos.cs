/*
 * Chases the Zurgan object by stepping speed units per frame toward it on each axis separately,
 * and mirrors its 1.5-scaled sprite to face the way it moves horizontally.
 */
using UnityEngine;

public class MovingBos : MonoBehaviour
{
    public GameObject Zurgan;
    public float speed;
    void Start()
    {
        
    }

    void Update()
    {
        // Equal coordinates fall to the else branch, so the object keeps stepping down or left by
        // speed and oscillates around the target instead of stopping.
        if (Zurgan.GetComponent<Transform>().position.y > gameObject.transform.position.y)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speed);
        }
        else
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - speed);
        }
        if (Zurgan.GetComponent<Transform>().position.x > gameObject.transform.position.x)
        {
            transform.position = new Vector2(transform.position.x + speed, transform.position.y);
            // A negative x scale faces the sprite right while keeping its 1.5 size.
            gameObject.transform.localScale = new Vector2(-1.5f,+1.5f);
        }
        else
        {
            transform.position = new Vector2(transform.position.x - speed, transform.position.y);
            gameObject.transform.localScale = new Vector2(1.5f,+1.5f);
        }
    }
}
