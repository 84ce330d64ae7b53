/*
 * Tracks an enemy's health, lowers it when a trigger collider tagged Sword, Hummer or Bulet
 * enters, and removes the enemy once health reaches zero while spawning its drop. Each hit briefly
 * raises the hurt sound through a coroutine and sets the speed of a MovingBot component that must
 * sit on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LifeEnemy : MonoBehaviour
{
    public float Hp;
    public bool IsDamaged;
    public float Sheald;
    public GameObject Drop;
    public AudioSource Ai;
    void Start()
    {
        
    }

    void Update()
    {
      // Checked every frame, so damage taken in OnTriggerEnter removes the enemy on the next
      // Update; Destroy takes effect at the end of the frame, so the Instantiate after it still
      // runs.
      if (Hp <= 0)
        {
            Destroy(gameObject);
            Instantiate(Drop);
        }  
    }
    /// <summary>
    /// Plays the hurt sound at volume 0.5 for Sheald seconds, then mutes it again.
    /// </summary>
    IEnumerator HurtSound()
    {
        Ai.volume = 0.5f;
        yield return new WaitForSeconds(Sheald);
        Ai.volume = 0f;
    }
    void OnTriggerEnter(Collider other)
    {
        // HP
        if (other.gameObject.tag == "Sword" && !IsDamaged)
        {
            IsDamaged = true;
            gameObject.GetComponent<MovingBot>().speed = 0;
            StartCoroutine(HurtSound());
            // Example: with Hp 30, three sword hits (30, 20, 10, 0) destroy the enemy, while two
            // hammer hits leave it at 0 as well.
            Hp -= 10;
            gameObject.GetComponent<MovingBot>().speed = 0.0025f;
            IsDamaged = false;
        }
        if (other.gameObject.tag == "Hummer" && !IsDamaged)
        {
            IsDamaged = true;
            gameObject.GetComponent<MovingBot>().speed = 0;
            StartCoroutine(HurtSound());
            Hp -= 15;
            gameObject.GetComponent<MovingBot>().speed = 0.0025f;
            IsDamaged = false;
        }
        if (other.gameObject.tag == "Bulet" && !IsDamaged)
        {
            IsDamaged = true;
            gameObject.GetComponent<MovingBot>().speed = 0;
            StartCoroutine(HurtSound());
            Hp -= 7.5f;
            gameObject.GetComponent<MovingBot>().speed = 0.0025f;
            IsDamaged = false;
        }
    }
}
