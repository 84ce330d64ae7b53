/*
 * Swings the object by rotating it 50 degrees around z when Space is pressed, holds that pose for
 * TimetoDmg seconds, returns it, and allows no new swing for another KD seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sword : MonoBehaviour
{
    public float TimetoDmg;
    public float KD;
    private bool starting ;
    void Start()
    {
        
    }

    void Update()
    {
        // While idle, a new Kick starts every frame; its first part runs at once and ends unless
        // Space went down this very frame.
        if (!starting)
        {
           StartCoroutine(Kick()); 
        }
    }
    IEnumerator Kick()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            starting = true;
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 50));
        yield return new WaitForSeconds(TimetoDmg);
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        yield return new WaitForSeconds(KD);
        starting = false;

        }
    }
}
