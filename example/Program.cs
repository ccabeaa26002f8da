// The start: plays the engine's and the scenes' part for the game's scripts, on the stand-in of
// Unity in stubs/, and prints what each step shows.
using UnityEngine;

// 1 and 2. The loader's scene, then the persistent UI; the menu's part: Garden, level 0.
GameUI ui = Scene.Start();
// Scene.Start names the loader's object "Loader", so Find returns it.
Loader loader = GameObject.Find("Loader").GetComponent<Loader>();
Debug.Log("Opened " + Application.loadedLevelName + ": Garden progress " + Loader.GardenProgress + ", Dojo progress " + Loader.DojoProgress + ", costume " + GameState.CurrentCostume.Name + ", big glyph width " + loader.FontBig.characterInfo[0].width);
GameState.LoadBestTime();
Debug.Log("Best time shown: \"" + ui.BestTimeText.text + "\"");

// 3. The level: player, camera, enemy, flame.
Application.LoadLevel(GameState.Zones[0].Levels[0]);
Controller ninja = Scene.Player();
// Contacts are not computed; the host sets them, so the player stands.
ninja.GetComponent<CharacterController>().isGrounded = true;
CameraFollow follow = Scene.Camera(ninja.transform);
EnemyController enemy = Scene.Enemy();
enemy.transform.position = new Vector3(30, 0, 0);
CharacterController enemyBody = enemy.GetComponent<CharacterController>();
enemyBody.isGrounded = true;
// With Below set, each 0.1 s Update runs the enemy 2 units, as the tests show.
enemyBody.collisionFlags = CollisionFlags.Below;
// One objective, so the kill below leaves 0.
GameState.ObjectiveCountCurrent = 1;
Flame flame = Scene.Flame(true);

ui.ShowPregameUI();
ui.btnStart_click();
Debug.Log("Start pressed: sfx played " + GameObject.Find("UI/sfx").GetComponent<AudioSource>().played.name + ", pregame shown " + ui.PregameUI.gameObject.activeSelf);
// Six 0.1 s frames: time since the level load goes from 0 to 0.6 s.
Scene.Frames(6);
Debug.Log("Player after Start and 6 frames: " + ninja.transform.position + "; enemy at " + enemy.transform.position + ", " + enemy.NinjaAnimator.state);
ui.PressBlock();
// Read before release, which sets the state back to run.
string blocking = ninja.NinjaAnimator.state;
ui.ReleaseBlock();
Debug.Log("Block: " + blocking + ", released: " + ninja.NinjaAnimator.state);
ui.SetCamera(1);
// Frames sends only Update, so LateUpdate is sent by hand.
follow.gameObject.SendMessage("LateUpdate");
Debug.Log("Camera view 1 at " + follow.transform.position);

enemy.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = Vector3.left });
Debug.Log("Enemy met a wall: direction " + enemy.GetDirection() + ", model turned " + enemy.NinjaModel.rotation.eulerAngles.y);
GameObject jumper = new GameObject("Jumper") { tag = "Jumper" };
// With seed 0 the tests see a Jumper start a jump; seed 1 gives none.
Random.InitState(0);
enemyBody.isGrounded = false;
enemy.gameObject.SendMessage("OnTriggerEnter", jumper.AddComponent<BoxCollider>());
Debug.Log("Enemy met a Jumper: " + enemy.NinjaAnimator.state);

// Time reaches about 1.2 s; before 1 s the star button throws nothing.
Scene.Frames(6);
ui.btnStar_Click();
GameObject thrown = GameObject.scene[GameObject.scene.Count - 1];
Scene.Frames(2);
Debug.Log("Star thrown at " + Time.timeSinceLevelLoad + " s, flying at " + thrown.transform.position);
// Triggers are not detected, so the hit is sent by hand.
thrown.SendMessage("OnTriggerEnter", enemyBody);
Debug.Log("Star reached the enemy: enemy in scene " + GameObject.scene.Contains(enemy.gameObject) + ", objectives left " + GameState.ObjectiveCountCurrent);

BoxCollider flameCollider = flame.GetComponent<BoxCollider>();
bool lit = flameCollider.enabled;
flame.Triggered();
Debug.Log("Flame lit " + lit + ", triggered: collider " + flameCollider.enabled + ", emission " + flame.GetComponent<ParticleSystem>().enableEmission);

// 4. The level's end, as the level's goal calls it.
ui.SetLevelTime(12.34567f);
Debug.Log("Level time: " + ui.TimeText.text);
GameState.EndLevel();
Debug.Log("Garden progress saved: " + EncryptedPlayerPrefs.GetInt("GardenProgress", 0) + ", leaderboard score " + Social.scores[Social.scores.Count - 1].value);
ui.ShowEndGameUI();
Debug.Log("End screen: Next shown " + ui.BtnNext.gameObject.activeSelf);
ui.btnNextRound_Click();
Debug.Log("Next: " + Application.loadedLevelName + ", best time \"" + ui.BestTimeText.text + "\"");
ui.ShowEndGameUILoss();
ui.btnReplayRound_Click();
ui.btnReset_Click();
Debug.Log("Lost, replayed and reset: " + Application.loadedLevelName + ", loss screen shown " + ui.EndGameUILoss.gameObject.activeSelf);
GameState.Tutorial = new GameObject("Tutorial screen");
GameState.Tutorial.SetActive(false);
ui.ShowTutorialButton();
ui.btnTutorial_Click();
ui.HideTutorialButton();
Debug.Log("Tutorial opened " + GameState.Tutorial.activeSelf + ", its button shown " + ui.TutorialButton.activeSelf);
ui.ShowInGameUI();
ui.SetScrollCount(2);
// GetEnemyCount parses this text; anything but a number throws FormatException.
ui.EnemyText.text = GameState.ObjectiveCountCurrent.ToString();
Debug.Log("HUD: scrolls " + ui.GetScrollCount() + ", enemies " + ui.GetEnemyCount());
ui.Hide();
ui.btnBack_Click();
Debug.Log("Back: " + Application.loadedLevelName + ", music " + GameObject.Find("UI/music").GetComponent<AudioSource>().played.name);
