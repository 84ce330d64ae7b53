/*
 * Spawns four bots of three kinds, two sword bots on the left and one hammer bot and one knife bot
 * on the right, and points all of them at Zurgan. Each frame it sets Victory when all four are
 * gone and, the first time, places one Chest at the origin. WinTwoThree reads Victory.
 */
using UnityEngine;

public class SpawnBotTwoThree : MonoBehaviour
{
    public GameObject PrefabSwordBot;
    public GameObject PrefabHammerBot;
    public GameObject PrefabKnifeBot;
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
               // Places the sword bots at (-5, -2) and (-5, 2).
               Bots[i] = Instantiate(PrefabSwordBot, new Vector2(-5, 4 * i - 2), Quaternion.identity);
               i += 1;
        }
        Bots[2] = Instantiate(PrefabHammerBot, new Vector2(3, 3), Quaternion.identity);
        Bots[3] = Instantiate(PrefabKnifeBot, new Vector2(3, -3), Quaternion.identity);
        foreach (GameObject Bot in Bots)
        {
            // All three prefabs must carry a MovingBot for this assignment.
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
