// The host's part, played in the stand-in for Unity's engine: makes the objects of the first level, the
// scene "Start", with the fields its inspector would set, plays frames, sends triggers and prints what the
// scripts did.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Builds the level by hand before the first frame: Zurgan with movement, step sound and inventory,
// a camera that follows him, a sword, a bot prefab, a spawner, four exits and the music. It then
// plays frames of 0.05 s: one to start every script, twenty with D held, and a loop that swings
// the sword and touches each spawned bot with its blade until the bot is gone. LoadScene comes
// first because it destroys every object already in Host.objects.
SceneManager.LoadScene("Start");

GameObject zurgan = new GameObject("Zurgan") { tag = "Player" };
Collider zurganCollider = zurgan.AddComponent<Collider>();
Moving moving = zurgan.AddComponent<Moving>();
moving.map = Inactive("Map");
moving.asa = zurgan.AddComponent<AudioSource>();
zurgan.AddComponent<Invantary>();

ss camera = new GameObject("Camera").AddComponent<ss>();
camera.zurgan = zurgan;

Sword sword = new GameObject("Sword") { tag = "Sword" }.AddComponent<Sword>();
Collider blade = sword.gameObject.AddComponent<Collider>();
sword.TimetoDmg = 0.2f;
sword.KD = 0.3f;

// Prefabs stay inactive so Host.Frame runs none of their scripts; only the copies SpawnBot makes
// are active and play.
GameObject bot = Inactive("Bot");
bot.AddComponent<MovingBot>().speed = 0.05f;
LifeEnemy life = bot.AddComponent<LifeEnemy>();
life.Hp = 20;
life.Sheald = 0.2f;
life.Ai = bot.AddComponent<AudioSource>();
life.Drop = Inactive("Coin");
bot.AddComponent<Collider>();

SpawnBot spawner = new GameObject("Spawner").AddComponent<SpawnBot>();
spawner.Prefab = bot;
spawner.Zurgan = zurgan;
spawner.Chest = Inactive("Chest");

Win win = new GameObject("Win").AddComponent<Win>();
win.Spawner = spawner.gameObject;
win.Entrance[0] = Portal<Two>("Two");
win.Entrance[1] = Portal<Three>("Three");
win.Entrance[2] = Portal<Rifle>("Rifle");
win.Entrance[3] = Portal<Shop>("Shop");

Music music = new GameObject("Music").AddComponent<Music>();
AudioSource[] tracks = { music.one = music.gameObject.AddComponent<AudioSource>(), music.two = music.gameObject.AddComponent<AudioSource>(), music.tree = music.gameObject.AddComponent<AudioSource>() };

Play(1);
// FindIndex gives 0 for the first track, printed as "track 1", and -1 if no track is at 0.4,
// printed as "track 0".
Print($"scene {SceneManager.GetActiveScene().name}; music: track {tracks.ToList().FindIndex(t => t.volume == 0.4f) + 1} at volume 0.4");
Report();
Host.Press(KeyCode.D);
Play(20);
Host.Release(KeyCode.D);
Print("Zurgan walked right with D held:");
Report();
foreach (GameObject target in spawner.Bots)
{
    // Object's == makes a destroyed bot equal null, so the loop ends once its Hp runs out; Bots
    // was filled by SpawnBot's Start on the first frame.
    while (target != null)
    {
        Host.Press(KeyCode.Space);
        Play(1);
        // The press is down for a single frame, so each pass begins exactly one swing.
        target.SendMessage("OnTriggerEnter", blade);
        Print($"sword swung to {sword.transform.localRotation.eulerAngles.z} degrees hits the bot at {target.transform.position}: Hp {target.GetComponent<LifeEnemy>().Hp}");
        // Twelve frames are 0.6 s, time for the swing and its cooldown to pass before the next
        // Space.
        Play(12);
    }
    // The inactive Coin prefab is not counted, only the active drops.
    Print($"bot destroyed; coins dropped: {Host.objects.Count(o => o.name == "Coin" && o.activeSelf)}");
}
Play(2);
Print($"victory: {spawner.Victory}; chests: {string.Join(" ", Host.objects.Where(o => o.name == "Chest" && o.activeSelf).Select(o => o.transform.position))}");
Print("entrances: " + string.Join(", ", win.Entrance.Select(e => e.name + (e.activeSelf ? " open" : " closed"))));
win.Entrance[0].SendMessage("OnTriggerEnter", zurganCollider);
Print($"Zurgan enters the portal Two: put at {zurgan.transform.position}; scene {SceneManager.GetActiveScene().name} loaded");

static GameObject Inactive(string name)
{
    GameObject prefab = new GameObject(name);
    prefab.SetActive(false);
    return prefab;
}

static GameObject Portal<T>(string name) where T : MonoBehaviour, new()
{
    GameObject portal = Inactive(name);
    portal.AddComponent<T>();
    portal.AddComponent<Collider>();
    return portal;
}

static void Play(int frames)
{
    for (int n = 0; n < frames; n++)
    {
        Host.Frame(0.05f);
    }
}

static void Print(string line)
{
    System.Console.WriteLine(line);
}

// Not static because it reads the locals zurgan, camera and spawner.
void Report()
{
    Print($"Zurgan at {zurgan.transform.position}, camera at {camera.transform.position}");
    foreach (GameObject b in spawner.Bots)
    {
        Print($"  bot at {b.transform.position}, Hp {b.GetComponent<LifeEnemy>().Hp}");
    }
}
