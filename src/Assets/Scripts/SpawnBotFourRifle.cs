/*
 * Spawns two bots from Prefab1 at x -5 and two from Prefab2 at x 5, and points all four at Zurgan.
 * Each frame it sets Victory when all four are gone and, the first time, places one Chest at the
 * origin. WinFourRifle reads Victory to open the exits.
 */
using UnityEngine;

public class SpawnBotFourRifle : MonoBehaviour
{
    public GameObject Prefab1;
    public GameObject Prefab2;
    public int i;
    public int j;
    public int h;
    public GameObject[] Bots = new GameObject[4];
    public GameObject Zurgan;
    public bool Victory;
    public GameObject Chest;
    bool ChestSpawned;
    void Start()
    {
        i = 0;
        while (i < 2)
        {
               // Index i in 0 and 1 gives y = 4i-2, so these bots stand at (-5, -2) and (-5, 2).
               Bots[i] = Instantiate(Prefab1, new Vector2(-5, 4 * i - 2), Quaternion.identity);
               i += 1;
        }
        i = 0;
        // This loop is driven by j from its current field value; with j at 0 it fills slots 2 and
        // 3 at (5, -2) and (5, 2).
        while (j < 2)
        {
               Bots[2 + j] = Instantiate(Prefab2, new Vector2(5, 4 * j - 2), Quaternion.identity);
               j += 1;
        }

        foreach (GameObject Bot in Bots)
        {
            // Both prefabs must carry a MovingBot for this assignment.
            Bot.GetComponent<MovingBot>().Zurgan = Zurgan;
        }
    }

    void Update()
    {
        Victory = true;
        h = 0;
        while (h < 4)
        {
           if (Bots[h].gameObject != null)
            {
                Victory = false;
            } 
            h++;
        }
        // ChestSpawned keeps the chest to a single instance once Victory holds.
        if (Victory && !ChestSpawned)
        {
            Instantiate(Chest, new Vector2(0, 0), Quaternion.identity);
            ChestSpawned = true;
        }
        
    }
}
