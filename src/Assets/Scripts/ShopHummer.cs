/*
 * Sells the hammer when a collider enters: its Invantary loses 50 coins and gets Hammer set, only
 * if it holds at least 50 coins and has no hammer yet.
 */
using UnityEngine;

public class ShopHummer : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
     void OnTriggerEnter(Collider other) 
    {
        if (other.GetComponent<Invantary>().coin >= 50 && !other.GetComponent<Invantary>().Hammer)
        {
            other.GetComponent<Invantary>().Hammer = true;
            other.GetComponent<Invantary>().coin -= 50;
        }
    }
}
