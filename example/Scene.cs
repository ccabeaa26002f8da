using UnityEngine;
using UnityEngine.UI;

// What the scenes would hold, made as the engine would load them, for the start and the tests.
static class Scene
{
    // The loader's scene on an empty save (or the one kept), then the persistent UI.
    public static GameUI Start(bool keepSave = false)
    {
        // Static state outlives each run and test, so it is cleared first; tests run one at a
        // time.
        GameObject.scene.Clear();
        // keepSave lets the loader read a save made before, as LoaderTests does with the costume.
        if (!keepSave) PlayerPrefs.DeleteAll();
        Social.scores.Clear();
        GameState.Zones.Clear();
        GameState.GetCostumes().Clear();
        GameState.CurrentMapZone = GameState.CurrentMapLevel = 0;
        // Fonts are rescaled from the screen height; LoaderTests expects glyph width 78 at 1080.
        Screen.height = 1080;
        // Frames and the tests count on 0.1 s per Update.
        Time.deltaTime = 0.1f;
        Loader loader = new GameObject("Loader").AddComponent<Loader>();
        loader.FontBig = new Font { characterInfo = new CharacterInfo[3] };
        loader.FontMedium = loader.FontSmall = new Font();
        loader.gameObject.SendMessage("Start");

        GameObject ui = new GameObject("UI");
        // Named so GameObject.Find("UI/sfx") and "UI/music" resolve.
        Child(ui, "sfx").AddComponent<SFX>().gameObject.AddComponent<AudioSource>();
        GameObject music = Child(ui, "music");
        music.AddComponent<MusicController>().MenuSong = new AudioClip { name = "MenuSong" };
        music.AddComponent<AudioSource>();
        GameUI gameUI = ui.AddComponent<GameUI>();
        gameUI.InGameUI = Child(ui, "InGameUI").transform;
        gameUI.EndGameUI = Child(ui, "EndGameUI").transform;
        gameUI.EndGameUI.gameObject.AddComponent<Animator>();
        gameUI.EndGameUILoss = Child(ui, "EndGameUILoss").transform;
        gameUI.PregameUI = Child(ui, "PregameUI").transform;
        gameUI.EnemyText = Child(ui, "Enemies").AddComponent<Text>();
        // One Text serves five fields, so writing any of them changes all five.
        gameUI.TimeText = gameUI.ScrollText = gameUI.StarText = gameUI.BestTimeText = gameUI.UnlockedText = ui.AddComponent<Text>();
        gameUI.BtnNext = Child(ui, "Next").AddComponent<Button>();
        gameUI.BtnZoneComplete = Child(ui, "ZoneComplete").AddComponent<Button>();
        gameUI.TutorialButton = Child(ui, "Tutorial");
        ui.SendMessage("Start");
        return gameUI;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The template projectile; thrown stars are new objects added at the end of the scene.
    /// </summary>
    static Transform Star()
    {
        GameObject star = new GameObject("Star");
        star.AddComponent<Projectile>();
        return star.transform;
    }

    // The level's player, registered with the UI by its Start.
    public static Controller Player()
    {
        GameObject player = new GameObject("Player");
        player.AddComponent<CharacterController>();
        Controller ninja = player.AddComponent<Controller>();
        ninja.NinjaAnimator = player.AddComponent<Animator>();
        ninja.Projectile = Star();
        ninja.btnStar = new GameObject("btnStar").AddComponent<Animator>().transform;
        player.SendMessage("Start");
        return ninja;
    }

    public static EnemyController Enemy()
    {
        GameObject enemyObject = new GameObject("Enemy");
        enemyObject.AddComponent<CharacterController>();
        EnemyController enemy = enemyObject.AddComponent<EnemyController>();
        enemy.NinjaModel = Child(enemyObject, "Model").transform;
        enemy.NinjaAnimator = enemyObject.AddComponent<Animator>();
        enemy.smoke = enemyObject.AddComponent<ParticleSystem>();
        enemy.Projectile = Star();
        enemy.btnStar = new GameObject("btnStar").AddComponent<Animator>().transform;
        enemyObject.SendMessage("Start");
        return enemy;
    }

    public static Flame Flame(bool isOn)
    {
        GameObject flameObject = new GameObject("Flame");
        flameObject.AddComponent<ParticleSystem>();
        flameObject.AddComponent<BoxCollider>();
        Flame flame = flameObject.AddComponent<Flame>();
        flame.isOn = isOn;
        flameObject.SendMessage("Start");
        return flame;
    }

    public static CameraFollow Camera(Transform target)
    {
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.AddComponent<UnityEngine.Camera>();
        CameraFollow follow = cameraObject.AddComponent<CameraFollow>();
        follow.target = target;
        // SetCamera picks one: view 1 puts the camera at the target plus (0, 5, -20).
        follow.offsets = new[] { new Vector3(0, 2, -10), new Vector3(0, 5, -20) };
        return follow;
    }

    // Frames of 0.1 s: Update on every object of the scene.
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Time moves on before Update, so each Update sees its own frame's time.
            Time.timeSinceLevelLoad += Time.deltaTime;
            // A copy, because Update may add or destroy objects, and changing a List while
            // enumerating it throws.
            foreach (GameObject o in GameObject.scene.ToArray()) o.SendMessage("Update");
        }
    }
}
