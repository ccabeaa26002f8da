// The start: plays the engine's and the scenes' part for the game's scripts, on the stand-in of
// Unity in stubs/, and prints what each step shows.
using UnityEngine;
using UnityEngine.UI;

// 1. The loader's scene, then the menu's part: Garden, level 0.
Screen.height = 1080;
GameObject loaderObject = new GameObject("Loader");
Loader loader = loaderObject.AddComponent<Loader>();
loader.FontBig = Glyphs();
loader.FontMedium = Glyphs();
loader.FontSmall = Glyphs();
loaderObject.SendMessage("Start");
Debug.Log("Opened " + Application.loadedLevelName + ": Garden progress " + Loader.GardenProgress + ", Dojo progress " + Loader.DojoProgress + ", costume " + GameState.CurrentCostume.Name + ", big glyph width " + loader.FontBig.characterInfo[0].width);
GameState.CurrentMapZone = 0;
GameState.CurrentMapLevel = 0;

// 2. The persistent UI.
GameObject uiObject = new GameObject("UI");
GameObject sfx = Child(uiObject, "sfx");
sfx.AddComponent<SFX>();
AudioSource sfxSource = sfx.AddComponent<AudioSource>();
GameObject music = Child(uiObject, "music");
music.AddComponent<MusicController>().MenuSong = new AudioClip { name = "MenuSong" };
AudioSource musicSource = music.AddComponent<AudioSource>();
GameUI ui = uiObject.AddComponent<GameUI>();
ui.InGameUI = Child(uiObject, "InGameUI").transform;
ui.EndGameUI = Child(uiObject, "EndGameUI").transform;
ui.EndGameUI.gameObject.AddComponent<Animator>();
ui.EndGameUILoss = Child(uiObject, "EndGameUILoss").transform;
ui.PregameUI = Child(uiObject, "PregameUI").transform;
ui.TimeText = Child(uiObject, "Time").AddComponent<Text>();
ui.ScrollText = Child(uiObject, "Scrolls").AddComponent<Text>();
ui.EnemyText = Child(uiObject, "Enemies").AddComponent<Text>();
ui.StarText = Child(uiObject, "Stars").AddComponent<Text>();
ui.BestTimeText = Child(uiObject, "BestTime").AddComponent<Text>();
ui.UnlockedText = Child(uiObject, "Unlocked").AddComponent<Text>();
ui.BtnNext = Child(uiObject, "Next").AddComponent<Button>();
ui.BtnZoneComplete = Child(uiObject, "ZoneComplete").AddComponent<Button>();
ui.TutorialButton = Child(uiObject, "Tutorial");
uiObject.SendMessage("Start");
GameState.LoadBestTime();
Debug.Log("Best time shown: \"" + ui.BestTimeText.text + "\"");

// 3. The level: camera, player, enemy, flame.
Application.LoadLevel(GameState.Zones[0].Levels[0]);
GameObject starButton = new GameObject("btnStar");
starButton.AddComponent<Animator>();
GameObject star = new GameObject("Star");
star.AddComponent<Projectile>();

GameObject player = new GameObject("Player");
player.AddComponent<CharacterController>().isGrounded = true;
Controller ninja = player.AddComponent<Controller>();
ninja.NinjaAnimator = player.AddComponent<Animator>();
ninja.Projectile = star.transform;
ninja.btnStar = starButton.transform;

GameObject cameraObject = new GameObject("Main Camera");
cameraObject.AddComponent<Camera>();
CameraFollow follow = cameraObject.AddComponent<CameraFollow>();
follow.target = player.transform;
follow.offsets = new[] { new Vector3(0, 2, -10), new Vector3(0, 5, -20) };

GameObject enemyObject = new GameObject("Enemy");
enemyObject.transform.position = new Vector3(30, 0, 0);
CharacterController enemyBody = enemyObject.AddComponent<CharacterController>();
enemyBody.isGrounded = true;
enemyBody.collisionFlags = CollisionFlags.Below;
EnemyController enemy = enemyObject.AddComponent<EnemyController>();
enemy.NinjaModel = Child(enemyObject, "Model").transform;
enemy.NinjaAnimator = enemyObject.AddComponent<Animator>();
enemy.smoke = enemyObject.AddComponent<ParticleSystem>();
enemy.Projectile = star.transform;
enemy.btnStar = starButton.transform;
GameState.ObjectiveCountCurrent = GameState.ObjectiveCount = 1;

GameObject flameObject = new GameObject("Flame");
flameObject.AddComponent<ParticleSystem>();
flameObject.AddComponent<BoxCollider>();
Flame flame = flameObject.AddComponent<Flame>();

foreach (GameObject o in new[] { cameraObject, player, enemyObject, flameObject }) o.SendMessage("Start");

ui.ShowPregameUI();
ui.btnStart_click();
Debug.Log("Start pressed: sfx played " + sfxSource.played.name + ", pregame shown " + ui.PregameUI.gameObject.activeSelf);
Frames(6);
Debug.Log("Player after Start and 6 frames: " + player.transform.position + "; enemy at " + enemyObject.transform.position + ", " + enemy.NinjaAnimator.state);
ui.PressBlock();
string blocking = ninja.NinjaAnimator.state;
ui.ReleaseBlock();
Debug.Log("Block: " + blocking + ", released: " + ninja.NinjaAnimator.state);
ui.SetCamera(1);
cameraObject.SendMessage("LateUpdate");
Debug.Log("Camera view 1 at " + cameraObject.transform.position);

enemyObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = Vector3.left });
Debug.Log("Enemy met a wall: direction " + enemy.GetDirection() + ", model turned " + enemy.NinjaModel.rotation.eulerAngles.y);
GameObject jumper = new GameObject("Jumper") { tag = "Jumper" };
Random.InitState(0);
enemyBody.isGrounded = false;
enemyObject.SendMessage("OnTriggerEnter", jumper.AddComponent<BoxCollider>());
Debug.Log("Enemy met a Jumper: " + enemy.NinjaAnimator.state);

Frames(6);
ui.btnStar_Click();
GameObject thrown = GameObject.scene[GameObject.scene.Count - 1];
Frames(2);
Debug.Log("Star thrown at " + Time.timeSinceLevelLoad + " s, flying at " + thrown.transform.position);
thrown.SendMessage("OnTriggerEnter", enemyBody);
Debug.Log("Star reached the enemy: enemy in scene " + GameObject.scene.Contains(enemyObject) + ", objectives left " + GameState.ObjectiveCountCurrent);

flame.Triggered();
Debug.Log("Flame triggered: collider " + flameObject.GetComponent<BoxCollider>().enabled + ", emission " + flameObject.GetComponent<ParticleSystem>().enableEmission);

// 4. The level's end, as the level's goal calls it.
ui.SetLevelTime(12.34567f);
Debug.Log("Level time: " + ui.TimeText.text);
GameState.EndLevel();
Debug.Log("Garden progress saved: " + EncryptedPlayerPrefs.GetInt("GardenProgress", 0) + ", leaderboard score " + Social.scores[Social.scores.Count - 1].value);
ui.ShowEndGameUI();
Debug.Log("End screen: Next shown " + ui.BtnNext.gameObject.activeSelf);
ui.btnNextRound_Click();
Debug.Log("Next: " + Application.loadedLevelName + ", best time \"" + ui.BestTimeText.text + "\"");
ui.btnBack_Click();
Debug.Log("Back: " + Application.loadedLevelName + ", music " + musicSource.played.name);

static Font Glyphs() => new Font { characterInfo = new CharacterInfo[3] };

static GameObject Child(GameObject parent, string name)
{
    GameObject child = new GameObject(name);
    child.transform.parent = parent.transform;
    return child;
}

static void Frames(int count)
{
    Time.deltaTime = 0.1f;
    for (int i = 0; i < count; i++)
    {
        Time.timeSinceLevelLoad += Time.deltaTime;
        foreach (GameObject o in GameObject.scene.ToArray()) o.SendMessage("Update");
    }
}
