using UnityEngine;

/// <summary>
/// Each frame, once Spawner compares equal to null (unassigned or destroyed), activates all four
/// Entrance objects, which must all be assigned.
/// </summary>
public class WinBoss : MonoBehaviour
{
    public GameObject Spawner;
    int i;
    public GameObject[] Entrance = new GameObject[4];
    void Start()
    {
        
    }

    void Update()
    {
        if (Spawner == null)
        {
            i = 0;
            while (i < 4)
            {
                Entrance[i].SetActive(true);
                i++;
            }
        }
    }
}
