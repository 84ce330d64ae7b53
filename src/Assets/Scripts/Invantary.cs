/*
 * Plain data on one player: coins and two owned-item flags that shop purchases change.
 */
using UnityEngine;

public class Invantary : MonoBehaviour
{
    public int coin;
    public bool Hammer;
    public bool Rifle;
}
