/*
 * Drives the game scripts through the stub host: each test builds only the objects one script
 * needs, presses keys or sends OnTriggerEnter by hand, advances the clock with Host.Frame and
 * asserts positions, volumes, Hp, scene names or which objects are active. Host keeps all state in
 * static fields, so the assembly attribute turns off parallel runs and the constructor resets the
 * host. Helpers make inactive prefabs, tagged colliders and name-plus-position text to compare.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
    /// <summary>
    /// xUnit makes a new instance for each test, so objects, keys, coroutines, clock and scene name
    /// are cleared before every one.
    /// </summary>
    public Jobs()
    {
        Host.Reset();
    }

    static GameObject Inactive(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// Gives the spawner tests a MovingBot on each copy, through which they check that the copy was
    /// handed Zurgan.
    /// </summary>
    static GameObject Bot(string name)
    {
        GameObject prefab = Inactive(name);
        prefab.AddComponent<MovingBot>();
        return prefab;
    }

    /// <summary>
    /// The object's name and tag are both the tag; it starts at (5, 5) so a test can see whether
    /// the touched script moved it, since portals move the player to the origin.
    /// </summary>
    static Collider Touch(Component target, string tag)
    {
        Collider other = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        other.transform.position = new Vector2(5, 5);
        target.gameObject.SendMessage("OnTriggerEnter", other);
        return other;
    }

    /// <summary>
    /// Each entry is the name followed by the position with two decimals, such as "Bot(-4.00,
    /// -2.00, 0.00)".
    /// </summary>
    static string Positions(GameObject[] objects)
    {
        return string.Join(" ", objects.Select(o => o.name + o.transform.position));
    }

    static Moving Zurgan()
    {
        Moving zurgan = new GameObject("Zurgan").AddComponent<Moving>();
        zurgan.asa = new GameObject("Step").AddComponent<AudioSource>();
        zurgan.map = Inactive("Map");
        return zurgan;
    }

    [Fact]
    public void WalkMovesZurganAndStopsAtTheRoomsEdge()
    {
        Moving zurgan = Zurgan();
        Host.Press(KeyCode.D);
        // Zurgan's object comes first in Host.objects, so his Update runs before any script added
        // later in the same frame.
        Host.Frame(0.02f);
        Assert.Equal(0.1f, zurgan.transform.position.x, 4);
        Assert.Equal(-1, zurgan.transform.localScale.x);
        Assert.Equal(0.2f, zurgan.asa.volume);
        // At the 0.1 of the first frame, 100 more frames would reach x = 10.1, yet x must stay
        // between 7 and 7.1 and the step sound must fall silent, so the walk stops at the room's
        // edge.
        for (int n = 0; n < 100; n++)
        {
            Host.Frame(0.02f);
        }
        Assert.InRange(zurgan.transform.position.x, 7, 7.1f);
        Assert.Equal(0, zurgan.asa.volume);
        Host.Release(KeyCode.D);
        Host.Press(KeyCode.A);
        Host.Press(KeyCode.M);
        Host.Frame(0.02f);
        Assert.Equal(1, zurgan.transform.localScale.x);
        Assert.True(zurgan.map.activeSelf);
        // M is still held but no longer down, since Frame cleared it, so the map must stay shown;
        // a fresh press after the release hides it, making M a toggle on the press alone.
        Host.Frame(0.02f);
        Assert.True(zurgan.map.activeSelf);
        Host.Release(KeyCode.M);
        Host.Press(KeyCode.M);
        Host.Frame(0.02f);
        Assert.False(zurgan.map.activeSelf);
    }

    [Fact]
    public void CameraFollowsAtZurgansSpeed()
    {
        Moving zurgan = Zurgan();
        zurgan.speed = 0.25f;
        ss camera = new GameObject("Camera").AddComponent<ss>();
        camera.zurgan = zurgan.gameObject;
        Host.Press(KeyCode.W);
        Host.Frame(0.02f);
        Assert.Equal(0.25f, camera.transform.position.y);
    }

    [Fact]
    public void BotChasesAndFacesZurgan()
    {
        GameObject zurgan = new GameObject("Zurgan");
        zurgan.transform.position = new Vector2(3, 3);
        MovingBot bot = new GameObject("Bot").AddComponent<MovingBot>();
        bot.Zurgan = zurgan;
        bot.speed = 0.5f;
        // Both start at the origin and Zurgan is at (3, 3); at speed 0.5 the bot must move 0.5 on
        // each axis, and back to the origin when Zurgan jumps to (-3, -3), flipping its facing.
        Host.Frame(0.02f);
        Assert.Equal("(0.50, 0.50, 0.00)", bot.transform.position.ToString());
        Assert.Equal(-1, bot.transform.localScale.x);
        zurgan.transform.position = new Vector2(-3, -3);
        Host.Frame(0.02f);
        Assert.Equal("(0.00, 0.00, 0.00)", bot.transform.position.ToString());
        Assert.Equal(1, bot.transform.localScale.x);
    }

    [Fact]
    public void BossChasesZurganAtScaleOneAndAHalf()
    {
        MovingBos boss = new GameObject("Boss").AddComponent<MovingBos>();
        boss.Zurgan = new GameObject("Zurgan");
        boss.speed = 0.5f;
        // With boss and Zurgan both at the origin, the test expects a step of -0.5 on each axis.
        Host.Frame(0.02f);
        Assert.Equal("(-0.50, -0.50, 0.00)", boss.transform.position.ToString());
        Assert.Equal(1.5f, boss.transform.localScale.x);
    }

    static LifeEnemy Enemy(float hp)
    {
        LifeEnemy enemy = new GameObject("Enemy").AddComponent<LifeEnemy>();
        // The MovingBot chases its own object, so its Update has a target without a second object.
        enemy.gameObject.AddComponent<MovingBot>().Zurgan = enemy.gameObject;
        enemy.Hp = hp;
        enemy.Sheald = 0.5f;
        enemy.Ai = new GameObject("Hurt").AddComponent<AudioSource>();
        enemy.Drop = Inactive("Drop");
        return enemy;
    }

    [Fact]
    public void EnemyLosesHpByTheTagThatHitsIt()
    {
        LifeEnemy enemy = Enemy(100);
        Touch(enemy, "Sword");
        Assert.Equal(90, enemy.Hp);
        Assert.Equal(0.5f, enemy.Ai.volume);
        Assert.Equal(0.0025f, enemy.GetComponent<MovingBot>().speed);
        // These three tags together must take another 22.5, bringing 90 down to 67.5.
        Touch(enemy, "Hummer");
        Touch(enemy, "Bulet");
        Touch(enemy, "Player");
        Assert.Equal(67.5f, enemy.Hp);
        Host.Frame(0.5f);
        Assert.Equal(0, enemy.Ai.volume);
    }

    [Fact]
    public void EnemyAtNoHpIsDestroyedAndDropsItsDrop()
    {
        LifeEnemy enemy = Enemy(10);
        Touch(enemy, "Sword");
        // Hp 10 less the sword's 10 from above leaves 0; the frame lets the script act on it. The
        // Drop copy counts because the stub's copies are active while the prefab is not.
        Host.Frame(0.02f);
        Assert.True(enemy.gameObject == null);
        Assert.Single(Host.objects, o => o.name == "Drop" && o.activeSelf);
    }

    [Fact]
    public void MusicPlaysTheLoggedPick()
    {
        Music music = new GameObject("Music").AddComponent<Music>();
        AudioSource[] tracks = { music.one = music.gameObject.AddComponent<AudioSource>(), music.two = new GameObject("2").AddComponent<AudioSource>(), music.tree = new GameObject("3").AddComponent<AudioSource>() };
        System.IO.StringWriter log = new System.IO.StringWriter();
        // Debug.Log writes to the console, so the chosen track number is caught here; int.Parse
        // accepts the trailing newline, and a sum of 0.4 means the other two tracks stay at 0.
        System.Console.SetOut(log);
        Host.Frame(0.02f);
        Assert.Equal(0.4f, tracks[int.Parse(log.ToString()) - 1].volume);
        Assert.Equal(0.4f, tracks.Sum(t => t.volume));
    }

    static void Enter<T>(string scene) where T : MonoBehaviour, new()
    {
        // A Player touch must load the scene, put the player at the origin from (5, 5) and,
        // through LoadScene, leave no objects, so each call starts empty.
        Collider player = Touch(new GameObject("Portal").AddComponent<T>(), "Player");
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal("(0.00, 0.00, 0.00)", player.transform.position.ToString());
        Assert.Empty(Host.objects);
    }

    [Fact]
    public void PortalsLoadTheirScenes()
    {
        Enter<Two>("2");
        Enter<Three>("3");
        Enter<Rifle>("Rifle");
        Enter<Shop>("Shop");
        Enter<Start>("Start");
    }

    [Fact]
    public void PortalIgnoresOtherTags()
    {
        Two portal = new GameObject("Portal").AddComponent<Two>();
        // A Sword touch must leave the collider at (5, 5), the scene name at the null Reset left
        // and the portal in place.
        Assert.Equal("(5.00, 5.00, 0.00)", Touch(portal, "Sword").transform.position.ToString());
        Assert.Null(SceneManager.GetActiveScene().name);
        Assert.Contains(portal.gameObject, Host.objects);
    }

    [Fact]
    public void ClickShowsTheText()
    {
        Say say = new GameObject("Say").AddComponent<Say>();
        say.txt = Inactive("Text");
        // The click lasts one frame, which is when Say must read it.
        Host.Click();
        Host.Frame(0.02f);
        Assert.True(say.txt.activeSelf);
    }

    static Invantary Buy<T>(int coin, bool owned) where T : MonoBehaviour, new()
    {
        GameObject player = new GameObject("Player");
        Invantary invantary = player.AddComponent<Invantary>();
        invantary.coin = coin;
        // Owned sets both flags, so either shop finds its item already bought.
        invantary.Hammer = invantary.Rifle = owned;
        new GameObject("Shop").AddComponent<T>().gameObject.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
        return invantary;
    }

    [Fact]
    public void ShopSellsHammerAndRifleForFiftyCoins()
    {
        // At a price of 50, 60 coins leave 10 and exactly 50 is enough, leaving 0.
        Invantary hammer = Buy<ShopHummer>(60, false);
        Assert.True(hammer.Hammer);
        Assert.False(hammer.Rifle);
        Assert.Equal(10, hammer.coin);
        Invantary rifle = Buy<ShopKnife>(50, false);
        Assert.True(rifle.Rifle);
        Assert.False(rifle.Hammer);
        Assert.Equal(0, rifle.coin);
    }

    [Fact]
    public void ShopRefusesTooFewCoinsOrAnOwnedItem()
    {
        // 49 is one short; an owned item is refused even with 100 coins.
        Invantary poor = Buy<ShopHummer>(49, false);
        Assert.False(poor.Hammer);
        Assert.Equal(49, poor.coin);
        Assert.Equal(49, Buy<ShopKnife>(49, false).coin);
        Assert.Equal(100, Buy<ShopHummer>(100, true).coin);
        Assert.Equal(100, Buy<ShopKnife>(100, true).coin);
    }

    static string Chests()
    {
        // Only active chests, so the inactive Chest prefab never shows.
        return Positions(Host.objects.Where(o => o.name == "Chest" && o.activeSelf).ToArray());
    }

    [Fact]
    public void SpawnBotFillsTheRoomAndGivesOneChestOnceAllAreGone()
    {
        GameObject zurgan = new GameObject("Zurgan");
        SpawnBot spawner = new GameObject("Spawner").AddComponent<SpawnBot>();
        spawner.Prefab = Bot("Bot");
        spawner.Zurgan = zurgan;
        spawner.Chest = Inactive("Chest");
        // The spawner's Start on the first frame must place four copies at (±4, ±2).
        Host.Frame(0.02f);
        Assert.Equal("Bot(-4.00, -2.00, 0.00) Bot(-4.00, 2.00, 0.00) Bot(4.00, -2.00, 0.00) Bot(4.00, 2.00, 0.00)", Positions(spawner.Bots));
        Assert.All(spawner.Bots, b => Assert.Same(zurgan, b.GetComponent<MovingBot>().Zurgan));
        for (int n = 0; n < 3; n++)
        {
            Object.Destroy(spawner.Bots[n]);
        }
        Host.Frame(0.02f);
        Assert.False(spawner.Victory);
        Assert.Equal("", Chests());
        Object.Destroy(spawner.Bots[3]);
        // Victory and the chest at the origin are expected only after two frames following the
        // last destruction.
        Host.Frame(0.02f);
        Host.Frame(0.02f);
        Assert.True(spawner.Victory);
        Assert.Equal("Chest(0.00, 0.00, 0.00)", Chests());
    }

    [Fact]
    public void RifleAndTwoThreeSpawnersPlaceTheirBots()
    {
        GameObject zurgan = new GameObject("Zurgan");
        SpawnBotFourRifle four = new GameObject("Four").AddComponent<SpawnBotFourRifle>();
        four.Prefab1 = Bot("A");
        four.Prefab2 = Bot("B");
        four.Zurgan = zurgan;
        SpawnBotTwoThree two = new GameObject("Two").AddComponent<SpawnBotTwoThree>();
        two.PrefabSwordBot = Bot("Sword");
        two.PrefabHammerBot = Bot("Hammer");
        two.PrefabKnifeBot = Bot("Knife");
        two.Zurgan = zurgan;
        Host.Frame(0.02f);
        Assert.Equal("A(-5.00, -2.00, 0.00) A(-5.00, 2.00, 0.00) B(5.00, -2.00, 0.00) B(5.00, 2.00, 0.00)", Positions(four.Bots));
        Assert.Equal("Sword(-5.00, -2.00, 0.00) Sword(-5.00, 2.00, 0.00) Hammer(3.00, 3.00, 0.00) Knife(3.00, -3.00, 0.00)", Positions(two.Bots));
        Assert.All(four.Bots.Concat(two.Bots), b => Assert.Same(zurgan, b.GetComponent<MovingBot>().Zurgan));
    }

    static GameObject[] Entrances(GameObject[] entrance)
    {
        // Fills the script's own array in place, keeping its length, so the Win script sees these
        // inactive entrances; the return lets them be joined.
        for (int n = 0; n < entrance.Length; n++)
        {
            entrance[n] = Inactive("Entrance");
        }
        return entrance;
    }

    [Fact]
    public void ExitsOpenAfterTheirSpawnersVictory()
    {
        GameObject zurgan = new GameObject("Zurgan");
        SpawnBot one = new GameObject("One").AddComponent<SpawnBot>();
        one.Prefab = Bot("Bot");
        // All three spawners share one object, prefab and chest, so one Spawner reference serves
        // three Win scripts; the bare Boss object stands in for the boss.
        SpawnBotFourRifle four = one.gameObject.AddComponent<SpawnBotFourRifle>();
        four.Prefab1 = four.Prefab2 = one.Prefab;
        SpawnBotTwoThree two = one.gameObject.AddComponent<SpawnBotTwoThree>();
        two.PrefabSwordBot = two.PrefabHammerBot = two.PrefabKnifeBot = one.Prefab;
        one.Zurgan = four.Zurgan = two.Zurgan = zurgan;
        one.Chest = four.Chest = two.Chest = Inactive("Chest");
        GameObject boss = new GameObject("Boss");
        GameObject exits = new GameObject("Exits");
        Win win = exits.AddComponent<Win>();
        WinFourRifle winFour = exits.AddComponent<WinFourRifle>();
        WinTwoThree winTwo = exits.AddComponent<WinTwoThree>();
        WinBoss winBoss = exits.AddComponent<WinBoss>();
        win.Spawner = winFour.Spawner = winTwo.Spawner = one.gameObject;
        winBoss.Spawner = boss;
        GameObject[] entrances = Entrances(win.Entrance).Concat(Entrances(winFour.Entrance)).Concat(Entrances(winTwo.Entrance)).Concat(Entrances(winBoss.Entrance)).ToArray();
        Host.Frame(0.02f);
        Host.Frame(0.02f);
        Assert.DoesNotContain(entrances, e => e.activeSelf);
        foreach (GameObject bot in one.Bots.Concat(four.Bots).Concat(two.Bots).Append(boss))
        {
            Object.Destroy(bot);
        }
        Host.Frame(0.02f);
        Host.Frame(0.02f);
        Assert.All(entrances, e => Assert.True(e.activeSelf));
    }

    static float Swing(Component sword)
    {
        return sword.transform.localRotation.eulerAngles.z;
    }

    [Fact]
    public void SwordSwingsOnSpaceAndWaitsOutItsCooldown()
    {
        Sword sword = new GameObject("Sword").AddComponent<Sword>();
        sword.TimetoDmg = 0.5f;
        sword.KD = 1;
        // The clock reads 0.25, 0.75, 1.0, 1.75 and 2.0 after these frames: a swing at 50 degrees,
        // back to 0, a press still refused at 1.0, and one taken at 2.0.
        Host.Press(KeyCode.Space);
        Host.Frame(0.25f);
        Assert.Equal(50, Swing(sword));
        Host.Frame(0.5f);
        Assert.Equal(0, Swing(sword));
        Host.Press(KeyCode.Space);
        Host.Frame(0.25f);
        Assert.Equal(0, Swing(sword));
        Host.Frame(0.75f);
        Host.Press(KeyCode.Space);
        Host.Frame(0.25f);
        Assert.Equal(50, Swing(sword));
    }

    [Fact]
    public void BotSwordSwingsByItself()
    {
        SwordBot sword = new GameObject("SwordBot").AddComponent<SwordBot>();
        sword.TimetoDmg = 0.5f;
        sword.KD = 1;
        // Same clock as the Space test, with no key pressed at all.
        Host.Frame(0.25f);
        Assert.Equal(50, Swing(sword));
        Host.Frame(0.5f);
        Assert.Equal(0, Swing(sword));
        Host.Frame(1);
        Host.Frame(0.25f);
        Assert.Equal(50, Swing(sword));
    }
}
