/*
 * When an object tagged Player enters this trigger, moves it to the origin, loads the scene named
 * Start and logs the name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Start : MonoBehaviour
{
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.GetComponent<Transform>().position = new Vector2(0, 0);
            SceneManager.LoadScene("Start");
            Debug.Log("Start");
        }
    }
}
