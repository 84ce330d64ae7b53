/*
 * Chases the Zurgan object by stepping speed units per frame toward it on each axis separately,
 * mirroring the sprite to face the way it moves. LifeEnemy sets speed here on each hit, and the
 * spawners assign Zurgan.
 */
using UnityEngine;

public class MovingBot : MonoBehaviour
{
    public GameObject Zurgan;
    public float speed;
    void Start()
    {
        
    }

    void Update()
    {
        // Equal coordinates take the else branch, so the bot keeps stepping down or left and
        // oscillates around the target instead of stopping.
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
            gameObject.transform.localScale = new Vector2(-1,1);
        }
        else
        {
            transform.position = new Vector2(transform.position.x - speed, transform.position.y);
            gameObject.transform.localScale = new Vector2(1,1);
        }
    }
}
