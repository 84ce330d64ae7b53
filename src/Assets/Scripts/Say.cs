/*
 * Shows the txt object on the first left mouse click; nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Say : MonoBehaviour
{
    public GameObject txt;
    void Start()
    {
        
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {   
            txt.gameObject.SetActive(true);
        }
    }
}
