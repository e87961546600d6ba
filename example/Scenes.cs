// The host's part, in place of Unity's scene files: builds each scene's objects in code as the scene would,
// with fields set as the inspector would, and prefabs made as prefabs. Unity itself is stood in for by stubs/.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// A sixteenth of a second is exact in binary, so 16 frames add up to exactly 1 second and
    /// timed waits end on the expected frame.
    /// </summary>
    public const float frame = 0.0625f;
    public static GameObject mainBg, loading, place, towerPrefab;
    public static LevelItems[] levels;
    public static Call call;

    // the build list: the splash, the menu, the levels; the player opens the first scene
    public static void Open()
    {
        // Positions in this list are build indices: splash 0, menu 1, Level1 to Level3 2 to 4.
        Engine.buildList.AddRange(new[] { "HealthGameAdvice", "Menu", "Level1", "Level2", "Level3" });
        Engine.buildScene = Build;
        // Engine calls buildScene only when a scene load completes, so the first scene is built
        // here directly.
        Build(Engine.buildList[0]);
    }

    /// <summary>
    /// Runs frames until their total reaches seconds: 2.125 gives 34 frames, 1.125 gives 18, 1 -
    /// frame gives 15 and frame itself 1.
    /// </summary>
    public static void Play(float seconds)
    {
        for (float t = 0f; t < seconds; t += frame)
            Engine.Frame(frame);
    }

    /// <summary>
    /// Objects start active unless asked otherwise; a child of a prefab stays out of the scene
    /// through its parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static void Build(string scene)
    {
        if (scene == "HealthGameAdvice")
        {
            Make(scene).AddComponent<HealthGameAdvice>();
            return;
        }
        GameObject audio = Make("Audio");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioManager>().buttonClip = new AudioClip { name = "click" };
        if (scene == "Menu")
            Menu();
        else
            Level();
    }

    static void Menu()
    {
        mainBg = Make("MainBg");
        Make("MapManager").AddComponent<MapManager>().mainBg = mainBg;
        loading = Make("Loading", null, false);
        levels = new LevelItems[3];
        for (int i = 0; i < levels.Length; i++)
        {
            // Level i + 1 gets _index i + 1 and a Lock child, and all three share the one hidden
            // loading screen.
            levels[i] = Make("Level" + (i + 1)).AddComponent<LevelItems>();
            levels[i]._index = i + 1;
            levels[i].lockObj = Make("Lock", levels[i].gameObject);
            levels[i]._loading = loading;
        }
        call = Make("Call").AddComponent<Call>();
        // The buttons' names are the Android activity methods their clicks call.
        call.buttons = new[] { Make("Share"), Make("RateGame") };
    }

    static void Level()
    {
        // Prefabs stay out of the scene, so their scripts get no messages until Instantiate clones
        // them in.
        GameObject smoke = Engine.Prefab("Smoke"), coin = Engine.Prefab("Coin"), arrow = Engine.Prefab("Arrow"), enemy = Engine.Prefab("Enemy");
        coin.AddComponent<Text>();
        coin.AddComponent<Coin>();
        arrow.AddComponent<Arrow>();
        enemy.AddComponent<Renderer>();
        EnemyHealth health = enemy.AddComponent<EnemyHealth>();
        health.currentLife = 2;
        health.coin = 5;

        // an empty place, and an arrow tower with its sell button
        GameObject placePrefab = Engine.Prefab("Place");
        TowerPlace emptyPlace = placePrefab.AddComponent<TowerPlace>();
        emptyPlace.smokeEffect = smoke;
        emptyPlace.buildingInterface = Make("BuildInterface", placePrefab, false);
        towerPrefab = Engine.Prefab("ArrowTower");
        TowerPlace tower = towerPrefab.AddComponent<TowerPlace>();
        tower.smokeEffect = smoke;
        tower.buildingInterface = Make("SellInterface", towerPrefab, false);
        SellTower sell = Make("SellButton", tower.buildingInterface).AddComponent<SellTower>();
        // Instantiate remaps references inside the cloned tree, so in a built tower towerRoot
        // points at that tower, while towerPrefab, outside the tree, stays the empty-place prefab.
        sell.towerPrefab = placePrefab;
        sell.towerRoot = towerPrefab;
        TowerInfo info = towerPrefab.AddComponent<TowerInfo>();
        info.priceBuild = 50;
        info.priceSell = 30;
        towerPrefab.AddComponent<Animator>();
        towerPrefab.AddComponent<AudioSource>();
        SpawningBulletAttack attack = towerPrefab.AddComponent<SpawningBulletAttack>();
        attack.arrowPrefab = arrow;
        attack.firePoint = Make("FirePoint", towerPrefab).transform;
        // Set on the prefab at (0, 0, 0); a tower placed at (0, 2, 0) moves its children along, so
        // the clone's fire point ends at (0, 3, 0).
        attack.firePoint.position = new Vector3(0f, 1f, 0f);
        attack.attackSfx = new AudioClip { name = "arrow" };

        GameManager game = Make("GameManager").AddComponent<GameManager>();
        game.coinForLevel = 100;
        game.coinBonusForNextWave = 10;
        game.maxTowerLife = 10;
        // Three matches the 1 + 2 enemies of the two waves below.
        game.remainEnemy = 3;
        game.coinObj = coin;

        // every text, icon and panel of the UI is an object of its own; the panels start hidden
        UIManager ui = Make("UI").AddComponent<UIManager>();
        // Each public Text, Image or GameObject field gets an object of its own named after the
        // field, which is why Program prints panels as pausePanel and the like.
        foreach (FieldInfo f in typeof(UIManager).GetFields())
        {
            if (f.FieldType == typeof(Text))
                f.SetValue(ui, Make(f.Name).AddComponent<Text>());
            if (f.FieldType == typeof(Image))
                f.SetValue(ui, Make(f.Name).AddComponent<Image>());
            if (f.FieldType == typeof(GameObject))
                f.SetValue(ui, Make(f.Name, null, false));
        }
        ui.towerIconList = new[] { new Sprite { name = "ArrowTowerIcon" } };
        ui.enemyIconList = new[] { new Sprite { name = "EnemyIcon" } };

        Make("NewWave").tag = "NewWave";
        EnemyWave wave = Make("EnemyWave").AddComponent<EnemyWave>();
        wave.transform.position = new Vector3(-4f, 0f, 0f);
        wave.enemyPrefab = enemy;
        // Enemies appear at (-4, 0, 0): one in the first wave, two in the second.
        wave.enemiesInWave = new[] { 1, 2 };
        // The only empty place, at (0, 2, 0), under a Places object; a tower built on it keeps
        // that parent.
        place = Object.Instantiate(placePrefab, new Vector3(0f, 2f, 0f), new Quaternion());
        place.transform.parent = Make("Places").transform;
    }
}
