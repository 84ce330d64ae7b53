/*
 * Picks one of three music sources at random on start and sets its volume to 0.4, leaving the
 * other two at whatever volume they already had.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    private int rand;
    public AudioSource one;
    public AudioSource two;
    public AudioSource tree;
    void Start()
    {
        // The integer overload excludes the maximum, so rand is 1, 2 or 3.
        rand = Random.Range(1, 4);
        Debug.Log(rand);
        if (rand == 1)
        {
            one.volume = 0.4f;
        }    
        if (rand == 2)
        {
            two.volume = 0.4f;
        }    
        if (rand == 3)
        {
            tree.volume = 0.4f;
        }    
    }
    
    void Update()
    {
        
    }
}
