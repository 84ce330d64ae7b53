/*
 * Sells an item when a collider enters: its Invantary loses 50 coins and gets Rifle set, only if
 * it holds at least 50 coins and has no Rifle yet.
 */
using UnityEngine;

public class ShopKnife : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other) 
    {
        if (other.GetComponent<Invantary>().coin >= 50 && !other.GetComponent<Invantary>().Rifle)
        {
            other.GetComponent<Invantary>().Rifle = true;
            other.GetComponent<Invantary>().coin -= 50;
        }
    }
}
