/*
 * Spawns four bots from Prefab on a two-by-two grid and points each at Zurgan as its chase target.
 * Then each frame it checks whether all four are gone, and the first time they are, places one
 * Chest at the origin. Win reads Victory to open the exits.
 */
using UnityEngine;

public class SpawnBot : MonoBehaviour
{
    public GameObject Prefab;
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
            j = 0;
            while (j < 2)
            {
                // For i and j in 0 and 1, the slot is 2i+j at (8i-4, 4j-2); for example, i=1 and
                // j=0 fill slot 2 at (4, -2).
                Bots[2 * i + j] = Instantiate(Prefab, new Vector2(8 * i - 4, 4 * j - 2), Quaternion.identity);
                j += 1;
            }
            i += 1;
        }
        foreach (GameObject Bot in Bots)
        {
            // The prefab must carry a MovingBot, whose chase target is set here.
            Bot.GetComponent<MovingBot>().Zurgan = Zurgan;
        }
    }

    void Update()
    {
        // Victory is recomputed from scratch every frame and stays true only if none of the four
        // slots still holds a bot.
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
        if (Victory && !ChestSpawned)
        {
            Instantiate(Chest, new Vector2(0, 0), Quaternion.identity);
            // Keeps the chest to one, since Victory stays true on every later frame.
            ChestSpawned = true;
        }
        
    }
}
