// The engine's part for Jack Sword: builds in code the objects of the two levels and the pool's
// prefabs that the scripts look up or are handed (../shared/SCENE.md), registers the levels and plays
// the finger. No art: sprites keep only their names.
using System;
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Builds and drives Jack Sword's two levels for the command loop. Start sets up the world that the
/// other methods act on, and the fields below give later commands direct access to what the level
/// builders made.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Set by BuildSplash each time level 0 is built.
	/// </summary>
	public static Splash splash;
	/// <summary>
	/// Set by BuildGame each time level 1 is built, as is player.
	/// </summary>
	public static GameManager gameManager;
	public static MainController player;

	// A new run of the program: screen, where PlayerPrefs are kept, level 0 loaded
	public static void Start (int width, int height, string prefs)
	{
		// Host.NewWorld runs before any level is registered or loaded.
		Host.NewWorld ();
		// The screen size and the PlayerPrefs path are set before LoadLevel, so the level's
		// scripts see them from their first read.
		Screen.width = width;
		Screen.height = height;
		PlayerPrefs.path = prefs;
		// Gives acceleration a flat-lying reading of (0, 0, -1) before any script can read it.
		Tilt (0f);
		// The level index maps to the function that builds that level: 0 is the splash and 1 is
		// the game.
		Host.RegisterLevel (0, BuildSplash);
		Host.RegisterLevel (1, BuildGame);
		Host.LoadLevel (0);
	}

	public static void Frames (int count)
	{
		// A count of zero or less runs no frame.
		for (int i = 0; i < count; i++)
			Host.Frame ();
	}

	// The phone lying flat, tilted by x
	public static void Tilt (float x) { Input.acceleration = new Vector3 (x, 0f, -1f); }

	// The finger on the screen over the active object named so, held for some frames, then lifted
	public static bool Hold (string name, int frames)
	{
		// The splash level builds no camera, so Camera.main may be null there; then nothing is
		// touched and false is returned.
		GameObject target = Host.Find (name);
		if (target == null || Camera.main == null)
			return false;
		// The finger stays at this one screen point for the whole hold, so it does not follow a
		// target that moves.
		Vector2 point = Camera.main.WorldToScreenPoint (target.transform.position);
		// One Began frame, then one Stationary frame per held frame, then one Ended frame:
		// Hold(name, 3) runs 5 frames.
		Host.SetTouch (point, TouchPhase.Began);
		Host.Frame ();
		for (int i = 0; i < frames; i++) {
			Host.SetTouch (point, TouchPhase.Stationary);
			Host.Frame ();
		}
		Host.SetTouch (point, TouchPhase.Ended);
		Host.Frame ();
		// Clears the touch after the Ended frame, so later frames see no finger.
		Host.SetTouch (null, TouchPhase.Ended);
		return true;
	}

	/// <summary>
	/// With no held frames, a tap runs two frames: Began, then Ended.
	/// </summary>
	public static bool Tap (string name) { return Hold (name, 0); }

	// The app sent to the background (true) or back
	public static void Background (bool paused) { Host.Broadcast ("OnApplicationPause", paused); }

	// The active object named so and its active descendants, one a line
	public static List<string> Show (string name)
	{
		List<string> lines = new List<string> ();
		// An unknown or inactive name gives an empty list.
		GameObject target = Host.Find (name);
		if (target != null)
			Describe (target.transform, "", lines);
		return lines;
	}

	static void Describe (Transform t, string indent, List<string> lines)
	{
		// Position is in world coordinates and scale is local.
		string line = indent + t.name + " pos " + t.position + " scale " + t.localScale;
		tk2dSprite sprite = t.GetComponent<tk2dSprite> ();
		SpriteRenderer renderer = t.GetComponent<SpriteRenderer> ();
		// A playing Animation clip takes precedence over the tk2d animator; clip is null when
		// neither component exists or neither is playing.
		string clip = t.GetComponent<Animation> ()?.Playing ?? t.GetComponent<tk2dSpriteAnimator> ()?.Playing;
		if (sprite != null)
			line += " sprite " + sprite.spriteName + (sprite.Collection != null ? " (" + sprite.Collection.name + ")" : "");
		if (renderer != null)
			line += renderer.sprite != null ? " texture " + renderer.sprite.texture.width + "x" + renderer.sprite.texture.height : " no texture";
		if (clip != null)
			line += " clip " + clip;
		lines.Add (line);
		// Only children that are active themselves are listed, each level indented by two more
		// spaces; an inactive child hides its whole subtree.
		foreach (Transform child in t)
			if (child.gameObject.activeSelf)
				Describe (child, indent + "  ", lines);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to it; with a null parent
	/// they are world coordinates. z is always 0.
	/// </summary>
	static GameObject Make (string name, Transform parent, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0f);
		return go;
	}

	static tk2dSprite Sprite (string name, Transform parent, float x = 0f, float y = 0f)
	{
		return Make (name, parent, x, y).AddComponent<tk2dSprite> ();
	}

	static SpriteRenderer Renderer (string name, Transform parent, float x = 0f, float y = 0f)
	{
		return Make (name, parent, x, y).AddComponent<SpriteRenderer> ();
	}

	/// <summary>
	/// The box is 0.1 deep. A negative z moves its centre toward the camera, which sits at z -10
	/// and looks along +z.
	/// </summary>
	static BoxCollider Box (GameObject go, float width, float height, bool trigger, float z = 0f)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, height, 0.1f);
		box.center = new Vector3 (0f, 0f, z);
		box.isTrigger = trigger;
		return box;
	}

	// A button: in front of the screen-wide AttackDetection, so the tap ray hits it first
	static GameObject Button (string name, Transform parent, float x, float y, bool anim)
	{
		// Every button gets the same 1.4 by 0.8 trigger box at z -2. Only buttons built with anim
		// get ButtonAnim.
		GameObject go = Sprite (name, parent, x, y).gameObject;
		Box (go, 1.4f, 0.8f, true, -2f);
		if (anim)
			go.AddComponent<ButtonAnim> ();
		return go;
	}

	static Animation Clips (GameObject go, WrapMode mode, float length, params string[] names)
	{
		// An existing Animation is reused, so repeated calls on one object add to the same clip
		// list. All names in one call share its length and wrap mode.
		Animation animation = go.GetComponent<Animation> () ?? go.AddComponent<Animation> ();
		foreach (string clip in names)
			animation.AddClip (clip, length, mode);
		return animation;
	}

	static void BuildSplash ()
	{
		// The object is built inactive so that sprite and splashMaterial are assigned before the
		// Splash component's Awake and OnEnable run at SetActive(true).
		GameObject go = new GameObject ("Splash");
		go.SetActive (false);
		splash = go.AddComponent<Splash> ();
		splash.sprite = go.AddComponent<SpriteRenderer> ();
		splash.splashMaterial = new Material { name = "Splash" };
		go.SetActive (true);
		new GameObject ("AdmobAdListener").AddComponent<AdmobAdListener> ();
		new GameObject ("ChartboostAdListener").AddComponent<ChartboostAdListener> ();
	}

	static void BuildGame ()
	{
		// The MainCamera tag makes this the Camera.main that Hold needs. An orthographic size of
		// 6.4 gives a view 12.8 units tall.
		GameObject cameraObject = new GameObject ("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3 (0f, 0f, -10f);
		cameraObject.AddComponent<Camera> ().orthographicSize = 6.4f;
		cameraObject.AddComponent<tk2dCamera> ();

		GameObject root = new GameObject ("Game");
		// The root stays inactive until all of GameManager's fields are wired, so its Awake runs
		// against a complete scene.
		root.SetActive (false);
		Transform r = root.transform;
		GameManager gm = gameManager = root.AddComponent<GameManager> ();
		// The order of this array matters: entries 0 and 1 go to each enemy and entries 4 and 5 go
		// to the player below.
		gm.atlases = Array.ConvertAll (new[] { "Enemies_1", "Enemies_2", "Menu_NormalScreen", "Menu_WideScreen", "UI_NormalScreen", "UI_WideScreen",
			"GameOver_NormalScreen", "GameOver_WideScreen", "BronzeMedals_NormalScreen", "BronzeMedals_WideScreen", "SilverMedals_NormalScreen",
			"SilverMedals_WideScreen", "GoldMedals_NormalScreen", "GoldMedals_WideScreen", "PlatMedals_NormalScreen", "PlatMedals_WideScreen" },
			n => new tk2dSpriteCollectionData (n));
		// The reflection loop fills every public Material field with a material named after the
		// field. It fills every public AudioSource field with a child object of that name that
		// carries an AudioSource. A new field of either type is filled here with no further code.
		foreach (FieldInfo field in typeof (GameManager).GetFields ())
			if (field.FieldType == typeof (Material))
				field.SetValue (gm, new Material { name = field.Name });
			else if (field.FieldType == typeof (AudioSource))
				field.SetValue (gm, Make (field.Name, r).AddComponent<AudioSource> ());
		gm.soundEffects = Array.ConvertAll (new[] { "Kill", "Hit_1", "Hit_2", "Shuriken", "Medal", "Button", "Slow", "SpeedUp", "Ultimate", "GameOver" },
			n => new AudioClip (n));
		// Clips with names only and no data.
		gm.background = Renderer ("Background", r);

		//Menu;
		GameObject menu = Make ("Menu", r);
		gm.menu_Transform = menu.transform;
		gm.mainMenuGameobject = menu;
		gm.title_Transform = Sprite ("Title", menu.transform).transform;
		// All menu buttons start at the menu's origin.
		gm.startButton_Transform = Button ("StartButton", menu.transform, 0f, 0f, true).transform;
		gm.creditButton_Transform = Button ("CreditButton", menu.transform, 0f, 0f, true).transform;
		GameObject sound = Button ("SoundButton", menu.transform, 0f, 0f, true);
		gm.soundButton_Transform = sound.transform;
		// Mute is a child of the sound button, so it moves with it.
		gm.muteGameobject = Sprite ("Mute", sound.transform).gameObject;
		gm.leaderboardButton_Transform = Button ("LeaderboardButton", menu.transform, 0f, 0f, true).transform;
		gm.achievementButton_Transform = Button ("AchievementButton", menu.transform, 0f, 0f, true).transform;
		GameObject ninja = Sprite ("Ninja", menu.transform).gameObject;
		// Each screen shape gets a one-shot Start clip and a looping Idle clip.
		Clips (ninja, WrapMode.Once, 1f, "Menu_Ninja_WideScreen_Start", "Menu_Ninja_NormalScreen_Start");
		Clips (ninja, WrapMode.Loop, 1f, "Menu_Ninja_WideScreen_Idle", "Menu_Ninja_NormalScreen_Idle");
		gm.ninja_Transform = ninja.transform;

		//Player;
		GameObject body = Make ("Player", r);
		gm.mainCharacterTransform = body.transform;
		// This capsule is the player's body for movement.
		CharacterController controller = body.AddComponent<CharacterController> ();
		controller.radius = 0.3f;
		controller.height = 1.2f;
		tk2dSpriteAnimator animator = body.AddComponent<tk2dSpriteAnimator> ();
		// With frames and fps, a one-shot clip ends once (int)(time * fps) reaches its frame
		// count: Jump ends after 8 / 16 = 0.5 s, Attack after 14 / 60 ≈ 0.23 s, and Reset after
		// about 0.27 s. Ultimate loops.
		animator.AddClip ("Jump", 8, 16f, false);
		animator.AddClip ("Attack", 14, 60f, false);
		animator.AddClip ("Ultimate", 4, 15f, true);
		animator.AddClip ("Reset", 4, 15f, false);
		// The mirror starts inactive and has only Jump and Attack.
		GameObject mirror = Make ("PlayerMirror", body.transform);
		mirror.SetActive (false);
		tk2dSpriteAnimator mirrorAnimator = mirror.AddComponent<tk2dSpriteAnimator> ();
		mirrorAnimator.AddClip ("Jump", 8, 16f, false);
		mirrorAnimator.AddClip ("Attack", 14, 60f, false);
		MainController mc = player = body.AddComponent<MainController> ();
		mc.childTransform = mirror.transform;
		GameObject[] boxes = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Indices 0 to 4 become hitBox_1 to hitBox_5 on the body, and 5 to 9 become hitBox_1_1
			// to hitBox_5_1 on the mirror. All sit at x -0.3, with y = 0.6 - 0.3 * (i % 5), giving
			// 0.6, 0.3, 0, -0.3 and -0.6.
			boxes[i] = Make (i < 5 ? "hitBox_" + (i + 1) : "hitBox_" + (i - 4) + "_1", i < 5 ? body.transform : mirror.transform, -0.3f, 0.6f - 0.3f * (i % 5));
			boxes[i].tag = "Player";
			Box (boxes[i], 1.4f, 0.8f, true);
			boxes[i].SetActive (false);
		}
		mc.hitBox_1 = boxes[0]; mc.hitBox_2 = boxes[1]; mc.hitBox_3 = boxes[2]; mc.hitBox_4 = boxes[3]; mc.hitBox_5 = boxes[4];
		mc.hitBox_1_1 = boxes[5]; mc.hitBox_2_1 = boxes[6]; mc.hitBox_3_1 = boxes[7]; mc.hitBox_4_1 = boxes[8]; mc.hitBox_5_1 = boxes[9];
		// The names cross: shadow_2 is the player's shadow and shadow_1 the mirror's. Both sit at
		// y -5.5, half a unit above the ground's centre.
		gm.shadow_2 = Sprite ("PlayerShadow", r, 0f, -5.5f);
		gm.shadow_1 = Sprite ("PlayerMirrorShadow", r, 0f, -5.5f);
		mc.shadowTransform = gm.shadow_2.transform;
		mc.shadowChildTransform = gm.shadow_1.transform;
		// The player uses the two UI atlases, entries 4 and 5.
		mc.atlases = new[] { gm.atlases[4], gm.atlases[5] };
		mc.soundEffects = new[] { new AudioClip ("Slash_1"), new AudioClip ("Slash_2") };
		mc.audioPlayer = gm.playerAudio;

		//Play field;
		gm.lighting_1 = Sprite ("Lighting_1", r);
		gm.lighting_2 = Sprite ("Lighting_2", r);
		// The ground is a solid 20 by 1 box at y -6, near the bottom of the 6.4 half-height view.
		gm.ground = Make ("Ground", r, 0f, -6f);
		Box (gm.ground, 20f, 1f, false);
		gm.bodyPartDetection = Make ("BodyPartDetection", r);
		// A trigger strip of the same size lies along the ground's top half.
		Box (Make ("BodyPartTrigger", gm.bodyPartDetection.transform, 0f, -5.5f), 20f, 1f, true);
		gm.animTrigger = Make ("AnimTrigger", r);
		gm.attackDetection = Make ("AttackDetection", r);
		// The 20 by 20 trigger at z -1 covers the whole view, with buttons at z -2 in front of it.
		Box (gm.attackDetection, 20f, 20f, true, -1f);
		gm.pausedButton_Gameobject = Button ("PauseButton", r, 0f, 0f, false);
		gm.scoreUI_Gameobject = Make ("ScoreUI", r);
		// Ten score digits, the first at x -2.7.
		Digits (Make ("ScoreText", gm.scoreUI_Gameobject.transform).AddComponent<ScoreText> ().gameObject, 10, typeof (ScoreDigit), "Untagged", -2.7f);

		//Tutorial, credits, pause;
		gm.tutorial_Gameobject = Make ("Tutorial", r);
		Clips (gm.tutorial_Gameobject, WrapMode.Once, 0.5f, "Tutorial_Start");
		Clips (gm.tutorial_Gameobject, WrapMode.Loop, 1f, "Tutorial_Idle");
		gm.tutorialSprite = Renderer ("TutorialImage", gm.tutorial_Gameobject.transform);
		gm.tutorialTextSprite = Renderer ("TutorialText", gm.tutorial_Gameobject.transform);
		gm.credits_Gameobject = Make ("Credits", r);
		Clips (gm.credits_Gameobject, WrapMode.Once, 0.5f, "Credit_Start");
		gm.creditsSprite = Renderer ("CreditsImage", gm.credits_Gameobject.transform);
		gm.pause_Gameobject = Make ("Pause", r);
		Clips (gm.pause_Gameobject, WrapMode.Once, 0.5f, "Pause_Start");
		Clips (gm.pause_Gameobject, WrapMode.Loop, 1f, "Pause_Idle");
		gm.pauseSprite = Renderer ("PauseBack", gm.pause_Gameobject.transform);
		// Each pause button also gets a SpriteRenderer next to its tk2d sprite. They are stacked
		// at y 1, 0 and -1.
		gm.resumeButtonSprite = Button ("ResumeButton", gm.pause_Gameobject.transform, 0f, 1f, false).AddComponent<SpriteRenderer> ();
		gm.restartButtonSprite = Button ("RestartButton", gm.pause_Gameobject.transform, 0f, 0f, false).AddComponent<SpriteRenderer> ();
		gm.menuButtonSprite = Button ("MenuButton", gm.pause_Gameobject.transform, 0f, -1f, false).AddComponent<SpriteRenderer> ();

		//Game over: the Start clip scales the panel in from 0;
		GameObject over = gm.gameOver_Gameobject = Make ("GameOver", r);
		Animation overAnimation = over.AddComponent<Animation> ();
		foreach (string screen in new[] { "WideScreen", "NormalScreen" }) {
			overAnimation.AddClip ("GameOver_" + screen + "_Idle", 0.3f, WrapMode.Once);
			// The sample function sets the scale to a lerp from (0, 0, 1) to one over the 0.5 s
			// clip. At t = 0.25 the scale is (0.5, 0.5, 1), and z stays 1 throughout.
			overAnimation.AddClip ("GameOver_" + screen + "_Start", 0.5f, WrapMode.Once, t => over.transform.localScale = Vector3.Lerp (new Vector3 (0f, 0f, 1f), Vector3.one, t / 0.5f));
		}
		gm.gameOverTop = Renderer ("GameOverTop", over.transform, 0f, 4f);
		gm.gameOverBottom = Renderer ("GameOverBottom", over.transform, 0f, -4f);
		gm.gameOverPaper = Renderer ("GameOverPaper", over.transform, 0f, 3f);
		// These labels are tagged Text, and the digits below are tagged Number.
		Sprite ("Score", over.transform, -1f, 2f).tag = "Text";
		Sprite ("Combo", over.transform, -1f, 1f).tag = "Text";
		//Each number under its own row, as the scripts place it at (0, 0) and move it along x only;
		Transform scoreRow = Make ("ScoreRow", over.transform, 1f, 2f).transform, comboRow = Make ("ComboRow", over.transform, 1f, 1f).transform;
		Transform bestScoreRow = Make ("BestScoreRow", over.transform, 1f, 0f).transform, bestComboRow = Make ("BestComboRow", over.transform, 1f, -1f).transform;
		Digits (Make ("GameOverScoreText", scoreRow).AddComponent<GameOverScoreText> ().gameObject, 10, typeof (GameOverScoreDigit), "Number");
		Digits (Make ("GameOverComboText", comboRow).AddComponent<GameOverComboText> ().gameObject, 10, typeof (GameOverComboDigit), "Number");
		GameOverBestScoreText bestScore = Make ("GameOverBestScoreText", bestScoreRow).AddComponent<GameOverBestScoreText> ();
		Digits (bestScore.gameObject, 10, typeof (GameOverBestScoreDigit), "Number");
		GameOverBestComboText bestCombo = Make ("GameOverBestComboText", bestComboRow).AddComponent<GameOverBestComboText> ();
		Digits (bestCombo.gameObject, 10, typeof (GameOverBestComboDigit), "Number");
		(bestScore.crown = Sprite ("CrownSprite", bestScoreRow, -2f).transform).tag = "Text";
		(bestCombo.crown = Sprite ("CrownSprite", bestComboRow, -2f).transform).tag = "Text";
		gm.new_Gameobject = Sprite ("New", over.transform, 2f, 2f).gameObject;
		gm.newCombo_Gameobject = Sprite ("NewCombo", over.transform, 2f, 1f).gameObject;
		// These three buttons are stored in no field; only their names identify them.
		Button ("Retry", over.transform, -1.5f, -3f, false);
		Button ("Menu", over.transform, 1.5f, -3f, false);
		Button ("Leaderboard", over.transform, 0f, -4.5f, false);

		//Medal;
		gm.medal_Gameobject = Make ("Medal", r, 0f, 2.5f);
		// Medal clips: a 0.3 s Reset and, for each of the five medals, a 1 s clip per screen
		// shape.
		Clips (gm.medal_Gameobject, WrapMode.Once, 0.3f, "Medal_Reset");
		for (int i = 1; i <= 5; i++)
			Clips (gm.medal_Gameobject, WrapMode.Once, 1f, "Medal_" + i + "_WideScreen", "Medal_" + i + "_NormalScreen");
		Sprite ("Medal", gm.medal_Gameobject.transform);
		GameObject[] stars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			stars[i] = Sprite ("star_" + (i + 1), gm.medal_Gameobject.transform).gameObject;
			// Each star is tagged Star.
			stars[i].tag = "Star";
		}
		gm.star_1 = stars[0]; gm.star_2 = stars[1]; gm.star_3 = stars[2]; gm.star_4 = stars[3]; gm.star_5 = stars[4];

		//The finger, past the tap ray;
		GameObject finger = new GameObject ("Finger");
		finger.SetActive (false);
		// Layer 2 is Unity's built-in Ignore Raycast layer. The finger starts far off at (1000,
		// 1000).
		finger.layer = 2;
		finger.transform.position = new Vector3 (1000f, 1000f, 0f);
		finger.AddComponent<SphereCollider> ().radius = 0.1f;
		finger.GetComponent<SphereCollider> ().isTrigger = true;
		// A trigger collider gets trigger events only when a Rigidbody is involved. Turning
		// gravity off keeps the finger from falling.
		finger.AddComponent<Rigidbody> ().useGravity = false;
		finger.AddComponent<ButtonDetection> ().mainController = mc;

		GameObject spawner = new GameObject ("Spawner");
		// The pool registers itself in PoolManager.Pools under "Spawner" only in its Awake, which
		// runs when the object is activated.
		spawner.SetActive (false);
		Prefabs (spawner.AddComponent<SpawnPool> (), gm);

		// Activation order: the pool is in PoolManager.Pools before GameManager wakes, and the
		// finger comes last.
		spawner.SetActive (true);
		root.SetActive (true);
		finger.SetActive (true);
	}

	// Digit children "1".."n", each a sprite with its digit script; "1" where the scene holds it (the scripts
	// leave it there on some screens)
	static void Digits (GameObject text, int count, Type digit, string tag, float first = 0f)
	{
		// Children are named "1" to count. Only "1" gets the x offset first; the others start at
		// 0.
		for (int i = 1; i <= count; i++) {
			GameObject go = Sprite (i.ToString (), text.transform, i == 1 ? first : 0f).gameObject;
			go.tag = tag;
			Add (go, digit);
		}
	}

	static void Prefabs (SpawnPool pool, GameManager gm)
	{
		// Each prefab function builds one fresh inactive instance, and Spawn activates it. Enemy
		// and PowerUp are built the same way.
		pool.prefabs["Enemy"] = () => Enemy ("Enemy", gm);
		pool.prefabs["PowerUp"] = () => Enemy ("PowerUp", gm);
		pool.prefabs["GreenNinja_Left"] = () => Part ("GreenNinja_Left", typeof (RipEffect));
		pool.prefabs["GreenNinja_Right"] = () => Part ("GreenNinja_Right", typeof (RipEffect));
		pool.prefabs["BodyPart"] = () => Inactive ("BodyPart", typeof (tk2dSprite));
		pool.prefabs["Blood"] = () => Inactive ("Blood", typeof (tk2dSprite));
		pool.prefabs["Parachute"] = () => Inactive ("Parachute", typeof (tk2dSprite), typeof (Rigidbody), typeof (Parachute));
		// The shuriken carries the Player tag and a trigger sphere of radius 0.3.
		pool.prefabs["Shuriken"] = () => {
			GameObject go = Part ("Shuriken", typeof (Shuriken));
			go.tag = "Player";
			go.AddComponent<SphereCollider> ().isTrigger = true;
			go.GetComponent<SphereCollider> ().radius = 0.3f;
			return go;
		};
		pool.prefabs["Combo"] = () => {
			GameObject go = Inactive ("Combo", typeof (ComboDespawn));
			foreach (string screen in new[] { "WideScreen", "NormalScreen" })
				Clips (go, WrapMode.Once, 0.8f, "Combo_" + screen, "ComboBroken_" + screen);
			foreach (string name in new[] { "Base", "OO", "B", "C", "M", "O", "X" })
				Sprite (name, go.transform);
			// Five combo digits, the first at x 0.3.
			Digits (Make ("ComboText", go.transform).AddComponent<ComboText> ().gameObject, 5, typeof (ComboDigit), "Untagged", 0.3f);
			return go;
		};
		pool.prefabs["EnemyStanding"] = () => {
			GameObject go = Inactive ("EnemyStanding", typeof (tk2dSprite), typeof (tk2dSpriteAnimator));
			foreach (string tag in new[] { "GreenNinja", "BrownNinja", "PinkNinja", "PurpleNinja", "BlueMonster", "RedMonster", "YellowMonster" })
				go.GetComponent<tk2dSpriteAnimator> ().AddClip (tag, 4, 8f, true);
			Sprite ("Shadow", go.transform, 0f, -0.5f);
			return go;
		};
	}

	// AddComponent for a type known only at run time
	static void Add (GameObject go, Type type)
	{
		// Calls the generic AddComponent, made for the given type by reflection.
		typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (go, null);
	}

	static GameObject Inactive (string name, params Type[] components)
	{
		GameObject go = new GameObject (name);
		// The object is deactivated before its components are added, so none of them wakes until
		// the pool activates the object.
		go.SetActive (false);
		foreach (Type type in components)
			Add (go, type);
		return go;
	}

	// A piece that moves on its own: the halves of a cut enemy, a shuriken
	static GameObject Part (string name, Type script)
	{
		// Sprite, a small 0.2 by 0.4 capsule for movement, and the piece's own script.
		GameObject go = Inactive (name, typeof (tk2dSprite), typeof (CharacterController), script);
		go.GetComponent<CharacterController> ().radius = 0.2f;
		go.GetComponent<CharacterController> ().height = 0.4f;
		return go;
	}

	static GameObject Enemy (string name, GameManager gm)
	{
		GameObject go = Inactive (name, typeof (CharacterController));
		go.GetComponent<CharacterController> ().radius = 0.3f;
		go.GetComponent<CharacterController> ().height = 1.1f;
		// Each of the four sizes gets a looping 1 s clip and a 0.3 s Hit clip, eight clips on one
		// Animation.
		foreach (string size in new[] { "Small", "Big", "Big_2", "Tiny" }) {
			Clips (go, WrapMode.Loop, 1f, "Enemy_" + size);
			Clips (go, WrapMode.Once, 0.3f, "Enemy_" + size + "_Hit");
		}
		foreach (string part in new[] { "Body", "BodyBack", "LegBack", "LeftLeg", "RightLeg" })
			Sprite (part, go.transform);
		Enemy_AI ai = go.AddComponent<Enemy_AI> ();
		ai.shadowTransform = Sprite ("Shadow", go.transform).transform;
		// Enemies use the two enemy atlases, entries 0 and 1.
		ai.atlases = new[] { gm.atlases[0], gm.atlases[1] };
		return go;
	}
}
