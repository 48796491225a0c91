/*
 * Runs the whole game from one MonoBehaviour: Awake picks the screen layout and loads saved
 * progress, then Update plays queued sounds and dispatches on currentScene to the menu, gameplay,
 * pause, game-over or credits routine. Each routine is a small state machine keyed by a string
 * counter such as menuCounter or gameOverCounter. Its "0" state loads that screen's textures from
 * byte assets and its later states animate it. Many counters and the score fields are public
 * static, so other scripts drive transitions and request sounds by writing them, and this class
 * reacts on the next frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using PathologicalGames;

/// <summary>
/// Every method dereferences its inspector references, Camera.main's tk2dCamera and the PoolManager
/// pool named "Spawner" without null checks, so all of them must be present in the scene before
/// Awake runs.
/// </summary>
public class GameManager : MonoBehaviour {

	//Current Scene;
	public static CurrentScene currentScene;

	//Common Variable;
	private float spawnTimer;
	/// <summary>
	/// Paired with spawnTimer to drive the first enemy spawner. The timer grows by deltaTime times
	/// slowSpeed, a spawn fires once it reaches spawnTime, and spawnTime is then redrawn between 1
	/// and 3.5 seconds.
	/// </summary>
	private float spawnTime;
	/// <summary>
	/// Second, independent spawner with its own countdown, redrawn between 0.5 and 3 seconds.
	/// Because the two channels run side by side, two enemies can arrive close together.
	/// </summary>
	private float spawnTimer2;
	private float spawnTime2;
	/// <summary>
	/// Set to 0 on reset and after each power-up spawn. SpawnEnemies sets it to 20 once 15 enemies
	/// have spawned, which passes its 10-second threshold on the same frame, so in this class a
	/// power-up appears right after every fifteenth enemy.
	/// </summary>
	private float powerUpSpawnTimer;
	private float powerUpSpawnTime;

	/// <summary>
	/// Horizontal spawn range in world units, set by ResolutionCheck: plus or minus 2.5 on wide
	/// screens, and plus or minus 3.57 times the horizontal root scale on regular screens.
	/// </summary>
	private float spawnMaxX;
	private float spawnMinX;
	/// <summary>
	/// Each _Start/_End pair holds the off-screen and resting positions of one menu element.
	/// ResolutionCheck fills them for the current layout, MenuAnimationStart eases each element
	/// toward _End, and MenuAnimationEnd eases it back toward _Start.
	/// </summary>
	private Vector2 achievementButton_Start;
	private Vector2 achievementButton_End;
	private Vector2 creditButton_Start;
	private Vector2 creditButton_End;
	private Vector2 leaderboardButton_Start;
	private Vector2 leaderboardButton_End;
	private Vector2 ninja_Start;
	private Vector2 ninja_End;
	private Vector2 soundButton_Start;
	private Vector2 soundButton_End;
	private Vector2 startButton_Start;
	private Vector2 startButton_End;
	private Vector2 title_Start;
	private Vector2 title_End;
	public Transform achievementButton_Transform;
	public Transform creditButton_Transform;
	public Transform leaderboardButton_Transform;
	public Transform ninja_Transform;
	/// <summary>
	/// "0" asks MenuAnimationStart to play the ninja's entry clip and moves to "1". "1" waits for
	/// that clip to end before looping the idle clip. MenuReset sets it back to "0" on every menu
	/// visit.
	/// </summary>
	private string ninjaAnimationCounter;
	public Transform soundButton_Transform;
	public Transform startButton_Transform;
	public Transform title_Transform;
	public Transform menu_Transform;
	public GameObject mainMenuGameobject;
	public GameObject muteGameobject;
	/// <summary>
	/// "0" and "1" are requests to unmute or mute all five audio sources. Handling them turns them
	/// into "2" and "3", so the sources are not touched again every frame. Awake seeds it from the
	/// saved "Mute" preference, which defaults to "0".
	/// </summary>
	public static string muteCounter;
	/// <summary>
	/// "0" rebuilds the menu, "1" plays its entry animation and "2" plays its exit animation. This
	/// class itself writes only "0" and "1", so the move to "2" arrives through this public static
	/// field.
	/// </summary>
	public static string menuCounter;
	/// <summary>
	/// "0" runs GameplayReset once, "1" shows the tutorial while the character rises, and "2" is
	/// active play. GameplayReset chooses between "1" and "2", and OnApplicationPause pauses the
	/// game only in "2".
	/// </summary>
	public static string gameplayCounter;
	/// <summary>
	/// "0" builds the pause screen with its opening clip. "2" builds it straight into the idle loop
	/// after the app was backgrounded. "1" marks it as shown, and GameplayStart frees the pause
	/// texture when it sees "1".
	/// </summary>
	private string pauseCounter;
	/// <summary>
	/// Steps of GameOver from "0" to "4". Resets put it back to "0", so every run ends with a
	/// freshly built game-over panel.
	/// </summary>
	private string gameOverCounter;
	/// <summary>
	/// "0" loads the credits image, "1" shows it, and "2" leaves it displayed. MenuAnimationStart
	/// treats any value other than "0" as a sign that credits were open and frees the image.
	/// </summary>
	private string creditsCounter;
	/// <summary>
	/// Read by MenuAnimationEnd once the exit fade finishes. Only the value "Gameplay" is acted on;
	/// any other value leaves currentScene at Menu with the menu object hidden.
	/// </summary>
	public static string sceneDestination;

	public Transform mainCharacterTransform;
	public tk2dSprite shadow_1;
	public tk2dSprite shadow_2;
	public tk2dSprite lighting_1;
	public tk2dSprite lighting_2;
	public GameObject ground;
	public GameObject bodyPartDetection;
	public GameObject pausedButton_Gameobject;
	public GameObject scoreUI_Gameobject;
	public GameObject tutorial_Gameobject;
	public GameObject attackDetection;
	public GameObject animTrigger;
	
	/// <summary>
	/// Only cleared in this class, so its entries come from other code. ComboSpawner treats the
	/// list as the current batch of hits, reads its count and last entry, and empties it after each
	/// judgement.
	/// </summary>
	public static List<Transform> enemyTransform;
	/// <summary>
	/// Cleared together with enemyTransform on every menu or gameplay reset, so no stale transforms
	/// from despawned pool objects survive into a new run.
	/// </summary>
	public static List<Transform> aliveTransform;
	/// <summary>
	/// Time since the last combo batch was closed. ComboSpawner closes a batch once this reaches
	/// 0.1 s and the list is not empty.
	/// </summary>
	public static float comboListTimer;
	/// <summary>
	/// Multiplier on the spawn and difficulty timers. It is 1 normally and 0.5 during the
	/// five-second slow power-up, which halves how fast enemies arrive and how fast difficulty
	/// rises.
	/// </summary>
	public static float slowSpeed;
	/// <summary>
	/// "1" is a request written from outside this class. PowerUp moves it to "2" while a
	/// five-second timer runs, then back to "0".
	/// </summary>
	public static string powerUpSlowCounter;
	public static string powerUpSpeedUpCounter;
	/// <summary>
	/// Any value other than "0" suspends kill checks, score easing, spawning and combo handling in
	/// Update, while PowerUp and GameplayStart keep running.
	/// </summary>
	public static string powerUpUltimateCounter;
	private float powerUpSlowTimer;
	private float powerUpSpeedUpTimer;
	private string tutorialCounter;
	/// <summary>
	/// "0" fades the background lights in, "1" fades them out, and "3" leaves them alone. Only
	/// backgrounds 1 and 3 start the cycle.
	/// </summary>
	private string lightingCounter;
	/// <summary>
	/// Set again by MenuReset and cleared once the tutorial loads. As a result, only the first run
	/// after visiting the menu shows the tutorial, and a restart from gameplay skips it.
	/// </summary>
	public static bool displayTutorial;
	/// <summary>
	/// When set, the next combo batch in ComboSpawner skips the precision-achievement check and
	/// clears the flag, so kills made by the ultimate do not count toward it.
	/// </summary>
	public static bool didUsedUltimate;

	public GameObject pause_Gameobject;
	public GameObject gameOver_Gameobject;
	public GameObject new_Gameobject;
	public GameObject newCombo_Gameobject;
	public GameObject medal_Gameobject;
	/// <summary>
	/// Star count from 1 to 5 within the medal tier chosen by score in GameOver. It stays 0 when
	/// the score is 0, and it also selects the medal clip name.
	/// </summary>
	private int animationIndex;
	/// <summary>
	/// Index into atlases for the medal sprites: 8, 10, 12 and 14 for bronze to platinum on regular
	/// screens, and 9, 11, 13 and 15 on wide screens.
	/// </summary>
	private int medalAtlasIndex;
	/// <summary>
	/// Medal tier name, used as a prefix in medal sprite names. The value "0" means no medal was
	/// earned.
	/// </summary>
	private string animationType;
	public GameObject star_1;
	public GameObject star_2;
	public GameObject star_3;
	public GameObject star_4;
	public GameObject star_5;
	public GameObject credits_Gameobject;

	/// <summary>
	/// Sort value passed to each spawned enemy. It steps down by 10 per spawn and wraps below -70,
	/// giving 16 values: 80, 70 and so on to -70, then 80 again.
	/// </summary>
	private int layerOrder;
	/// <summary>
	/// Set to "UHD" when Screen.height is at least 1500 pixels and to "HD" otherwise. It is
	/// appended to every texture resource path.
	/// </summary>
	private string textureType;
	/// <summary>
	/// Either "WideScreen" or "NormalScreen". It forms part of resource paths, sprite names and
	/// animation clip names, so assets must exist under both spellings.
	/// </summary>
	public static string screenType;
	/// <summary>
	/// 200 for UHD and 100 for HD. A UHD image with twice the pixel width of its HD counterpart
	/// therefore becomes a sprite of the same world size.
	/// </summary>
	private float pixelToUnit;
	/// <summary>
	/// Sprite collections addressed by fixed index. 0 holds small ninjas and power-ups, 1 holds
	/// monsters and background lights, 2/3 the menu, 4/5 digits, combo text and the pause button,
	/// 6/7 game-over text, and 8 to 15 the medals. From 2 on, even indices serve regular screens
	/// and odd ones wide screens.
	/// </summary>
	public tk2dSpriteCollectionData[] atlases;

	/// <summary>
	/// Its alpha is the fade value. The menu and gameplay fade it in, and MenuAnimationEnd treats
	/// an alpha of 0.05 as the end of the exit fade.
	/// </summary>
	public SpriteRenderer background;
	/// <summary>
	/// Materials and renderers are emptied before new textures are loaded and before
	/// Resources.UnloadUnusedAssets is called. That removes the last reference to each replaced
	/// texture so the unload can release it.
	/// </summary>
	public Material backgroundMaterial;
	public Material menuWideScreenMaterial;
	public Material menuNormalScreenMaterial;
	public Material enemies_1Material;
	public Material enemies_2Material;
	public Material ninja_Material;
	public Material particles_Material;

	public SpriteRenderer pauseSprite;
	public SpriteRenderer resumeButtonSprite;
	public SpriteRenderer restartButtonSprite;
	public SpriteRenderer menuButtonSprite;

	public SpriteRenderer tutorialSprite;
	public SpriteRenderer tutorialTextSprite;

	public SpriteRenderer creditsSprite;

	public Material pause_Material;
	public Material resumeButton_Material;
	public Material restartButton_Material;
	public Material menuButton_Material;

	public Material tutorial_Material;
	public Material tutorialText_Material;

	public Material credits_Material;
	
	public SpriteRenderer gameOverTop;
	public SpriteRenderer gameOverBottom;
	public SpriteRenderer gameOverPaper;

	public Material gameOverTopMaterial;
	public Material gameOverBottomMaterial;
	public Material gameOverPaperMaterial;

	public Material gameOverWideScreenMaterial;
	public Material gameOverNormalScreenMaterial;

	/// <summary>
	/// One material per medal tier and layout. GameOver first empties all eight, then gives a
	/// texture only to the one matching the earned tier and the current screen type.
	/// </summary>
	public Material bronzeMedalsWideScreenMaterial;
	public Material bronzeMedalsNormalScreenMaterial;
	public Material silverMedalsWideScreenMaterial;
	public Material silverMedalsNormalScreenMaterial;
	public Material goldMedalsWideScreenMaterial;
	public Material goldMedalsNormalScreenMaterial;
	public Material platMedalsWideScreenMaterial;
	public Material platMedalsNormalScreenMaterial;

	public Material uiWideScreenMaterial;
	public Material uiNormalScreenMaterial;

	/// <summary>
	/// Raised by other code. AddingScore eases scoreToDisplay toward it, and GameOver turns it into
	/// a medal tier and compares it with bestScore.
	/// </summary>
	public static int score;
	public static float scoreToDisplay;
	public static int bestScore;
	/// <summary>
	/// Starts at -1 on every reset. ComboSpawner shows a popup only when it is at least 1, and
	/// KillCounts unlocks combo achievements at 50, 100 and 200.
	/// </summary>
	public static int combo;
	public static int bestCombo;
	/// <summary>
	/// Highest combo reached in the current run. GameOver compares it with the saved bestCombo and
	/// persists it if it is higher.
	/// </summary>
	public static int currentBestCombo;
	/// <summary>
	/// Horizontal stretch applied to the root on regular screens, also used to narrow the spawn
	/// range. ResolutionCheck assigns it only in the regular-screen branch.
	/// </summary>
	public static float scale;

	/// <summary>
	/// Three one-shot sources, each fed by its own request counter in Update, so sounds from
	/// different channels can overlap without cutting each other off.
	/// </summary>
	public AudioSource audioPlayer_1;
	public AudioSource audioPlayer_2;
	public AudioSource audioPlayer_3;
	public AudioSource backgroundPlayer;
	/// <summary>
	/// Mirrors the saved "HasTutorial" preference. It decides whether the tutorial image is fixed
	/// to 1 or picked at random.
	/// </summary>
	private bool hasTutorial;

	/// <summary>
	/// Lifetime kill total, loaded in Awake and saved when a run ends in GameOver. KillCounts
	/// checks it against 100, 1000 and 10000.
	/// </summary>
	public static int killCounts;
	/// <summary>
	/// These flags mirror the saved unlock state of each achievement, so Achievement and KillCounts
	/// can skip service calls for achievements already earned.
	/// </summary>
	public static bool precisionCounter;
	public static bool barelySurvivedCounter;
	public static bool noviceCounter;
	public static bool amateurCounter;
	public static bool proCounter;
	public static bool kills100Counter;
	public static bool kills1000Counter;
	public static bool kills10000Counter;
	public static bool bronzeCounter;
	public static bool silverCounter;
	public static bool goldCounter;
	public static bool platCounter;

	/// <summary>
	/// "1" makes MenuReset show the banner ad. Awake starts it at "0", so any other value has to
	/// come from outside this class.
	/// </summary>
	public static string adsCounter;
	/// <summary>
	/// Request slots: other code writes a number, and Update plays the matching clip on the next
	/// frame and writes "0" back.
	/// </summary>
	public static string audioCounter;
	public static string audioCounter_2;
	public static string audioCounter_3;
	public AudioSource playerAudio;
	/// <summary>
	/// Must hold at least ten clips, because Update reads indices up to 9.
	/// </summary>
	public AudioClip[] soundEffects;

	//Gameplay Variable;
	private float difficultyTimer;
	/// <summary>
	/// Cumulative percentage bounds for enemy types. A roll below basicNinja picks a small ninja,
	/// below mediumNinja the second ninja pair, below bigNinja a large monster, and up to 99 the
	/// tiny monster.
	/// </summary>
	private int basicNinja;
	private int mediumNinja;
	private int bigNinja;
	private int tinyNinja;
	/// <summary>
	/// Enemies spawned since the last forced power-up. Reaching 15 triggers one and resets the
	/// count.
	/// </summary>
	private int enemyCount;
	
	//Initialization;
	private void Awake () {
		//Prevent cheating of data;
		ObscuredPrefs.lockToDevice = DeviceLockLevel.None;

		//Check for device resolution;
		ResolutionCheck ();

		//Reset common variable;
		menuCounter = "0";
		// All screen state machines start at "0", so each screen runs its build or reset branch
		// the first time it is entered.
		gameplayCounter = "0";
		gameOverCounter = "0";
		pauseCounter = "0";
		creditsCounter = "0";

		//Reset admob counter;
		adsCounter = "0";

		//Reset score;
		score = 0;
		// combo starts at -1 rather than 0, so the first counted hit raises it to 0 and no combo
		// popup shows until a second one.
		scoreToDisplay = 0;
		combo = -1;
		currentBestCombo = 0;

		//Reset audio counter;
		audioCounter = "0";
		audioCounter_2 = "0";
		audioCounter_3 = "0";

		//Get mute counter;
		muteCounter = ObscuredPrefs.GetString ("Mute", "0");
		// Applies the saved mute choice to all five audio sources at once. A stored value other
		// than "0" or "1" leaves the sources as configured in the scene.
		switch (muteCounter) {
		case "0":
			muteGameobject.SetActive (false);
			audioPlayer_1.mute = false;
			audioPlayer_2.mute = false;
			audioPlayer_3.mute = false;
			backgroundPlayer.mute = false;
			playerAudio.mute = false;
			// Moving to "2" marks the setting as applied, so the identical switch in
			// MenuAnimationStart does not repeat the work every frame.
			muteCounter = "2";
			break;
		case "1":
			muteGameobject.SetActive (true);
			audioPlayer_1.mute = true;
			audioPlayer_2.mute = true;
			audioPlayer_3.mute = true;
			backgroundPlayer.mute = true;
			playerAudio.mute = true;
			muteCounter = "3";
			break;
		}

		//Reset variable;
		didUsedUltimate = false;

		//Get if player has played the game before;
		hasTutorial = ObscuredPrefs.GetBool ("HasTutorial", false);

		//Reset score;
		bestScore = ObscuredPrefs.GetInt ("BestScore", 0);
		// Every persisted record and achievement flag is loaded here, before any scene routine
		// reads it, so the first game-over comparison and the first achievement check see saved
		// values.
		bestCombo = ObscuredPrefs.GetInt ("BestCombo", 0);
		killCounts = ObscuredPrefs.GetInt ("KillCounts", 0);
		precisionCounter = ObscuredPrefs.GetBool ("Precision", false);
		barelySurvivedCounter = ObscuredPrefs.GetBool ("BarelySurvived", false);
		noviceCounter = ObscuredPrefs.GetBool ("NoviceNinja", false);
		amateurCounter = ObscuredPrefs.GetBool ("AmateurNinja", false);
		proCounter = ObscuredPrefs.GetBool ("ProNinja", false);
		kills100Counter = ObscuredPrefs.GetBool ("100Kills", false);
		kills1000Counter = ObscuredPrefs.GetBool ("1000Kills", false);
		kills10000Counter = ObscuredPrefs.GetBool ("10000Kills", false);
		bronzeCounter = ObscuredPrefs.GetBool ("BronzeMedal", false);
		silverCounter = ObscuredPrefs.GetBool ("SilverMedal", false);
		goldCounter = ObscuredPrefs.GetBool ("GoldMedal", false);
		platCounter = ObscuredPrefs.GetBool ("PlatMedal", false);

		//Reset combo timer & lighting counter;
		comboListTimer = 0f;
		// "3" keeps the light cycle idle until GameplayReset picks a background that has lights.
		lightingCounter = "3";

		//Spawner;
		enemyTransform = new List<Transform>();
		// Fresh lists on each Awake. The static fields otherwise keep their contents between scene
		// loads.
		aliveTransform = new List<Transform>();

		//Default scene is menu;
		currentScene = CurrentScene.Menu;

		//Login Play Game Services;
		PlayGameServices.authenticate ();
	}
	
	//Sets after initialization;
	private void Start () {
		spawnTimer = 0f;
		// The first spawn waits between 1 and 3 seconds. GameplayReset and GameplayStart draw from
		// the same ranges again before each run.
		spawnTime = Random.Range (1f, 3f);

		spawnTimer2 = 0f;
		spawnTime2 = Random.Range (0.5f, 3f);

		powerUpSpawnTimer = 0f;
		powerUpSpawnTime = Random.Range (20, 60);

		// Top of the 80 to -70 sort-order cycle handed to enemies.
		layerOrder = 80;

		// Requests an interstitial ad early, during start-up, rather than when one is needed.
		ChartboostAd.Instance().LoadInterstitialAd();
	}

	//Called once every frame;
	private void Update () {
		
		//Play audio;
		switch (audioCounter) {
		// Each audio channel is a one-shot request: a non-"0" value selects a clip, starts it and
		// is cleared in the same frame. A request written twice before the next frame therefore
		// plays once.
		case "0":
			
			break;
		case "1":
			audioPlayer_1.clip = soundEffects [0];
			audioPlayer_1.Play ();
			audioCounter = "0";
			break;
		case "2":
			audioPlayer_1.clip = soundEffects [4];
			audioPlayer_1.Play ();
			audioCounter = "0";
			break;
		case "3":
			audioPlayer_1.clip = soundEffects [5];
			audioPlayer_1.Play ();
			audioCounter = "0";
			break;
		}

		// Channel 2 picks between clips 1 to 3 for its two request values.
		switch (audioCounter_2) {
		case "0":
			
			break;
		case "1":
			// Random.Range with int bounds excludes the upper bound, so this plays clip 1 or clip
			// 2 at random.
			audioPlayer_2.clip = soundEffects[Random.Range(1, 3)];
			audioPlayer_2.Play ();
			audioCounter_2 = "0";
			break;
		case "2":
			audioPlayer_2.clip = soundEffects[3];
			audioPlayer_2.Play ();
			audioCounter_2 = "0";
			break;
		}

		// Channel 3 maps requests "1" to "4" onto clips 6 to 9. GameOver writes "4" to play the
		// last of them.
		switch (audioCounter_3) {
		case "0":
			
			break;
		case "1":
			audioPlayer_3.clip = soundEffects[6];
			audioPlayer_3.Play ();
			audioCounter_3 = "0";
			break;
		case "2":
			audioPlayer_3.clip = soundEffects[7];
			audioPlayer_3.Play ();
			audioCounter_3 = "0";
			break;
		case "3":
			audioPlayer_3.clip = soundEffects[8];
			audioPlayer_3.Play ();
			audioCounter_3 = "0";
			break;
		case "4":
			audioPlayer_3.clip = soundEffects[9];
			audioPlayer_3.Play ();
			audioCounter_3 = "0";
			break;
		}
		
		//Runs current scene;
		switch (currentScene) {
		// Menu states: "0" rebuilds the menu once and moves to "1", "1" runs the entry animation
		// every frame, and "2" runs the exit animation.
		case CurrentScene.Menu:
			
			switch (menuCounter) {
			case "0":
				MenuReset ();
				break;
			case "1":
				MenuAnimationStart ();
				break;
			case "2":
				MenuAnimationEnd ();
				break;
			}
			
			break;
		case CurrentScene.Gameplay:
			
			switch (gameplayCounter) {
			// "0" resets the run and moves straight to "1" or "2" depending on displayTutorial.
			// "1" runs the tutorial and the character entry together.
			case "0":
				GameplayReset ();
				break;
			case "1":
				GameplayTutorial ();
				GameplayStart ();
				break;
			// During play the music is started whenever it is not playing, for example after the
			// pause screen or the menu stopped it.
			case "2":
				if (!backgroundPlayer.isPlaying) {
					backgroundPlayer.Play ();
				}

				GameplayStart ();
				PowerUp ();

				// Scoring, spawning, kill checks and combo batches run only while no ultimate is
				// active. PowerUp and GameplayStart above keep running either way.
				switch (powerUpUltimateCounter) {
				case "0":
					KillCounts ();
					AddingScore ();
					SpawnEnemies ();
					ComboSpawner ();
					break;
				}

				break;
			}
			
			break;
		// Pause, game over and credits each run their own routine every frame. The game-over case
		// also keeps easing the shown score.
		case CurrentScene.Pause:
			
			Paused ();
			
			break;
		case CurrentScene.GameOver:
			
			GameOver ();
			AddingScore ();
			
			break;
		case CurrentScene.Credits:
			
			Credits ();
			
			break;
		}
	}

	//Animating;
	private void MenuAnimationStart () {
		// Starts the menu music that MenuReset loaded and stopped.
		if (!backgroundPlayer.isPlaying) {
			backgroundPlayer.Play ();
		}

		// Lerp with Time.deltaTime times a rate eases the title toward title_End, covering a fixed
		// share of the remaining distance each frame. At 60 fps and rate 2 that share is about 3.3
		// %, so the title approaches its target without ever landing exactly.
		title_Transform.localPosition = Vector2.Lerp (title_Transform.localPosition, title_End, Time.deltaTime * 2f);

		//Check for ninja animation path;
		switch (ninjaAnimationCounter) {
		case "0":
			// Clip names are built from screenType, so both "Menu_Ninja_WideScreen_Start" and
			// "Menu_Ninja_NormalScreen_Start" must exist on the ninja's Animation.
			ninja_Transform.animation.Play ("Menu_Ninja_" + screenType + "_Start");
			ninjaAnimationCounter = "1";
			break;
		case "1":
			if (!ninja_Transform.animation.IsPlaying("Menu_Ninja_" + screenType + "_Start")) {
				// The idle clip starts only after the entry clip has ended and the ninja is within
				// 0.5 units of its rest height.
				if (ninja_Transform.position.y >= ninja_End.y - 0.5f) {
					ninja_Transform.animation.Play ("Menu_Ninja_" + screenType + "_Idle");
				}
			}
			break;
		}

		// The rest of the menu waits until the title is within 1 unit of its rest height. With
		// title_End.y at 3 on wide screens, that happens once the title has dropped to y 4 or
		// below.
		if (title_Transform.localPosition.y <= title_End.y + 1f) {
			startButton_Transform.localPosition = Vector2.Lerp (startButton_Transform.localPosition, startButton_End, Time.deltaTime * 10f);
			ninja_Transform.localPosition = Vector2.Lerp (ninja_Transform.localPosition, ninja_End, Time.deltaTime * 10f);
			// The background fades in at rate 1 alongside the start button, so it is mostly
			// visible within a few seconds of the title settling.
			background.color = Color.Lerp (background.color, new Color(background.color.r, background.color.g, background.color.b, 1f), Time.deltaTime);
		}

		//Start button finished moving;
		if (startButton_Transform.localPosition.x >= startButton_End.x - 0.5f) {
			// Buttons enter in a chain, each waiting until the one before it is within 0.5 units
			// of its end on x. The start and credits buttons slide in from the left and test >=,
			// while the sound and leaderboard buttons come from the right and test <=.
			creditButton_Transform.localPosition = Vector2.Lerp (creditButton_Transform.localPosition, creditButton_End, Time.deltaTime * 10f);
		}

		//Credits button finished moving;
		if (creditButton_Transform.localPosition.x >= creditButton_End.x - 0.5f) {
			soundButton_Transform.localPosition = Vector2.Lerp (soundButton_Transform.localPosition, soundButton_End, Time.deltaTime * 10f);
		}

		//Sound button finished moving;
		if (soundButton_Transform.localPosition.x <= soundButton_End.x + 0.5f) {
			leaderboardButton_Transform.localPosition = Vector2.Lerp (leaderboardButton_Transform.localPosition, leaderboardButton_End, Time.deltaTime * 10f);
		}

		//Leaderboard button finished moving;
		if (leaderboardButton_Transform.localPosition.x <= leaderboardButton_End.x + 0.5f) {
			achievementButton_Transform.localPosition = Vector2.Lerp (achievementButton_Transform.localPosition, achievementButton_End, Time.deltaTime * 10f);
		}

		// Hides the medal once its reset clip is no longer playing, so a medal left over from game
		// over disappears on the menu.
		if (!medal_Gameobject.animation.IsPlaying ("Medal_Reset")) {
			medal_Gameobject.animation.Stop();
			medal_Gameobject.SetActive (false);
		}

		//Credits is end;
		if (creditsCounter != "0") {
			// A non-"0" credits counter means the credits screen was opened and the menu is
			// showing again. The credits texture is released, and the counter is cleared so this
			// runs once.
			attackDetection.SetActive (false);
			creditsSprite.sprite = null;
			credits_Material.mainTexture = null;
			Resources.UnloadUnusedAssets();
			credits_Gameobject.SetActive (false);
			creditsCounter = "0";
		}
		
		// Same mute handling as in Awake, repeated here so a "0" or "1" written while the menu is
		// open takes effect on the next frame.
		switch (muteCounter) {
		case "0":
			muteGameobject.SetActive (false);
			audioPlayer_1.mute = false;
			audioPlayer_2.mute = false;
			audioPlayer_3.mute = false;
			backgroundPlayer.mute = false;
			playerAudio.mute = false;
			muteCounter = "2";
			break;
		case "1":
			muteGameobject.SetActive (true);
			audioPlayer_1.mute = true;
			audioPlayer_2.mute = true;
			audioPlayer_3.mute = true;
			backgroundPlayer.mute = true;
			playerAudio.mute = true;
			muteCounter = "3";
			break;
		}
	}

	/// <summary>
	/// Reverses the menu entry: every element eases back to its _Start position while the
	/// background fades out, and the scene changes once the fade is nearly complete. Alpha follows
	/// roughly e^(-3t), so from 1 it reaches the 0.05 threshold after about one second, whatever
	/// the frame rate.
	/// </summary>
	private void MenuAnimationEnd () {
		//Animating ui;
		background.color = Color.Lerp (background.color, new Color(background.color.r, background.color.g, background.color.b, 0f), Time.deltaTime * 3f);

		title_Transform.localPosition = Vector2.Lerp (title_Transform.localPosition, title_Start, Time.deltaTime * 5f);
		
		ninja_Transform.localPosition = Vector2.Lerp (ninja_Transform.localPosition, ninja_Start, Time.deltaTime * 5f);

		startButton_Transform.localPosition = Vector2.Lerp(startButton_Transform.localPosition, startButton_Start, Time.deltaTime * 10f);

		creditButton_Transform.localPosition = Vector2.Lerp (creditButton_Transform.localPosition, creditButton_Start, Time.deltaTime * 10f);

		soundButton_Transform.localPosition = Vector2.Lerp (soundButton_Transform.localPosition, soundButton_Start, Time.deltaTime * 10f);

		leaderboardButton_Transform.localPosition = Vector2.Lerp (leaderboardButton_Transform.localPosition, leaderboardButton_Start, Time.deltaTime * 10f);

		achievementButton_Transform.localPosition = Vector2.Lerp (achievementButton_Transform.localPosition, achievementButton_Start, Time.deltaTime * 10f);

		//Animating finished, changing to other scene;
		if (background.color.a <= 0.05f) {
			// The menu atlas and background are released before leaving, because gameplay loads
			// its own background into the same renderer and material.
			background.sprite = null;
			backgroundMaterial.mainTexture = null;
			menuWideScreenMaterial.mainTexture = null;
			menuNormalScreenMaterial.mainTexture = null;
			Resources.UnloadUnusedAssets ();

			mainMenuGameobject.SetActive (false);
			
			//Sets destination scene;
			switch (sceneDestination) {
			case "Gameplay":
				currentScene = CurrentScene.Gameplay;
				// Clearing the clip tells GameplayReset to load the gameplay track. On a restart
				// from within gameplay the clip is still set and is reused.
				backgroundPlayer.clip = null;
				break;
			}
		}
	}

	/// <summary>
	/// Runs once per menu visit. It empties the enemy pool and lists, hides every gameplay and
	/// overlay object, drops all textures, loads the menu atlas and background for the current
	/// layout, places each menu element at its start position, resets power-ups and flags, and
	/// moves to "1".
	/// </summary>
	private void MenuReset () {
		//Despawn all;
		if (PoolManager.Pools["Spawner"].Count > 0) {
			// Pooled enemies, power-ups and combo popups all come from the same "Spawner" pool, so
			// one DespawnAll clears them together.
			PoolManager.Pools["Spawner"].DespawnAll ();
		}
		
		//Clear list;
		enemyTransform.Clear ();
		aliveTransform.Clear ();
		
		//Check for admobs;
		switch (adsCounter) {
		// The banner appears only when other code has set adsCounter to "1".
		case "1":
			//Show admob;
			AdmobAd.Instance().ShowBannerAd();
			break;
		}

		//Reset main player;
		backgroundPlayer.clip = null;
		// The menu clip is loaded but stopped here. MenuAnimationStart starts it on the next
		// frame.
		backgroundPlayer.clip = Resources.Load ("Music/Menu") as AudioClip;
		backgroundPlayer.Stop ();

		//Activating neccessary gameobject;
		mainMenuGameobject.SetActive (true);

		// Playing the reset clip keeps the medal object visible only until that clip ends, after
		// which MenuAnimationStart hides it.
		medal_Gameobject.animation.Play ("Medal_Reset");
		lighting_1.gameObject.SetActive (false);
		lighting_2.gameObject.SetActive (false);
		credits_Gameobject.SetActive (false);

		//Resetting ui; 
		gameOver_Gameobject.transform.localScale = new Vector3 (0f, 0f, 1f);
		gameOver_Gameobject.SetActive (false);
		scoreUI_Gameobject.SetActive (false);
		attackDetection.gameObject.SetActive (false);
		pausedButton_Gameobject.SetActive (false);
		tutorial_Gameobject.SetActive (false);

		pause_Gameobject.SetActive (false);

		//Removing all sprites;
		enemies_1Material.mainTexture = null;
		// Every gameplay, pause, game-over, medal, tutorial and credits texture is dropped so the
		// Resources.UnloadUnusedAssets call at the end can free them while the menu is shown.
		enemies_2Material.mainTexture = null;
		ninja_Material.mainTexture = null;
		particles_Material.mainTexture = null;
		background.sprite = null;
		backgroundMaterial.mainTexture = null;

		pauseSprite.sprite = null;
		resumeButtonSprite.sprite = null;
		restartButtonSprite.sprite = null;
		menuButtonSprite.sprite = null;
		pause_Material.mainTexture = null;
		resumeButton_Material.mainTexture = null;
		restartButton_Material.mainTexture = null;
		menuButton_Material.mainTexture = null;

		pauseSprite.sprite = null;
		pause_Material.mainTexture = null;
		uiWideScreenMaterial.mainTexture = null;
		uiNormalScreenMaterial.mainTexture = null;

		gameOverTop.sprite = null;
		gameOverBottom.sprite = null;
		gameOverPaper.sprite = null;
		gameOverTopMaterial.mainTexture = null;
		gameOverBottomMaterial.mainTexture = null;
		gameOverPaperMaterial.mainTexture = null;
		gameOverWideScreenMaterial.mainTexture = null;
		gameOverNormalScreenMaterial.mainTexture = null;

		bronzeMedalsWideScreenMaterial.mainTexture = null;
		bronzeMedalsNormalScreenMaterial.mainTexture = null;
		silverMedalsWideScreenMaterial.mainTexture = null;
		silverMedalsNormalScreenMaterial.mainTexture = null;
		goldMedalsWideScreenMaterial.mainTexture = null;
		goldMedalsNormalScreenMaterial.mainTexture = null;
		platMedalsWideScreenMaterial.mainTexture = null;
		platMedalsNormalScreenMaterial.mainTexture = null;

		tutorialSprite.sprite = null;
		tutorial_Material.mainTexture = null;
		tutorialTextSprite.sprite = null;
		tutorialText_Material.mainTexture = null;

		creditsSprite.sprite = null;
		credits_Material.mainTexture = null;

		//Animating ui;
		ninjaAnimationCounter = "0";

		//Set texture for ui;
		switch (screenType) {
		// Each texture is stored as a TextAsset of encoded image bytes. A 0x0 Texture2D is resized
		// by LoadImage to the image's size, and Apply(false, true) uploads it without mipmaps and
		// discards the CPU-side copy.
		case "NormalScreen":
			//Resetting textures;
			menuWideScreenMaterial.mainTexture = null;
			menuNormalScreenMaterial.mainTexture = null;

			//Loading texture from internal storage;
			TextAsset menuNormalScreenTextAsset = Resources.Load ("Menu/Menu_NormalScreen_Atlas_" + textureType) as TextAsset;
			Texture2D menuNormalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			menuNormalScreenTexture.LoadImage (menuNormalScreenTextAsset.bytes);
			menuNormalScreenTexture.Apply (false, true);
			menuNormalScreenMaterial.mainTexture = menuNormalScreenTexture;
			break;
		case "WideScreen":
			//Resetting textures;
			menuWideScreenMaterial.mainTexture = null;
			menuNormalScreenMaterial.mainTexture = null;

			//Loading texture from internal storage;
			TextAsset menuWideScreenTextAsset = Resources.Load ("Menu/Menu_WideScreen_Atlas_" + textureType) as TextAsset;
			Texture2D menuWideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			menuWideScreenTexture.LoadImage (menuWideScreenTextAsset.bytes);
			menuWideScreenTexture.Apply (false, true);
			menuWideScreenMaterial.mainTexture = menuWideScreenTexture;
			break;
		}

		//Deactivate neccessary gameobjects;
		mainCharacterTransform.gameObject.SetActive (false);
		ground.SetActive (false);
		bodyPartDetection.SetActive (false);
		animTrigger.SetActive (false);

		shadow_1.color = new Color (shadow_1.color.r, shadow_1.color.g, shadow_1.color.b, 0f);
		shadow_2.color = new Color (shadow_2.color.r, shadow_2.color.g, shadow_2.color.b, 0f);

		shadow_1.gameObject.SetActive (false);
		shadow_2.gameObject.SetActive (false);

		//Loading backgrounds;
		TextAsset backgroundTextAsset = Resources.Load ("Menu/Backgrounds/MenuBackground_" + screenType + "_" + textureType) as TextAsset;
		// The background is rebuilt on every menu visit, and its path combines layout and
		// resolution, for example MenuBackground_WideScreen_HD.
		Texture2D backgroundTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
		backgroundTexture.LoadImage (backgroundTextAsset.bytes);
		backgroundTexture.Apply (false, true);

		//Converting texture into sprite;
		Sprite backgroundSprite = Sprite.Create (backgroundTexture, new Rect (0, 0, backgroundTexture.width, backgroundTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);

		//Sets texture and sprite;
		background.sprite = backgroundSprite;
		backgroundMaterial.mainTexture = backgroundTexture;
		// Starting fully transparent lets MenuAnimationStart fade the background in once the title
		// has arrived.
		background.color = new Color (background.color.r, background.color.g, background.color.b, 0f);

		//Resetting ui position;
		achievementButton_Transform.position = achievementButton_Start;
		// Elements are snapped to their start positions so every menu visit replays the full entry
		// animation, whatever state the previous visit left them in.
		creditButton_Transform.position = creditButton_Start;
		leaderboardButton_Transform.position = leaderboardButton_Start;
		ninja_Transform.position = ninja_Start;
		soundButton_Transform.position = soundButton_Start;
		startButton_Transform.position = startButton_Start;
		title_Transform.position = title_Start;

		//Resetting common variable;
		pauseCounter = "0";
		gameplayCounter = "0";
		gameOverCounter = "0";
		// Moving to "1" makes this reset run only once per menu visit.
		menuCounter = "1";

		//Resetting powerup;
		powerUpSlowCounter = "0";
		powerUpSpeedUpCounter = "0";
		powerUpUltimateCounter = "0";
		// slowSpeed returns to 1 so spawn timers are not left halved when a run is abandoned
		// mid-power-up.
		slowSpeed = 1f;

		//Resetting tutorial;
		tutorialCounter = "0";

		//Resetting credits;
		creditsCounter = "0";

		//Resetting lighting;
		lightingCounter = "3";

		//Resetting tutorial;
		displayTutorial = true;

		//Resetting ultimate;
		didUsedUltimate = false;

		//Resetting list;
		enemyTransform.Clear ();
		aliveTransform.Clear ();

		//Resetting unity;
		Resources.UnloadUnusedAssets();
	}

	//Credits;
	private void Credits () {
		// "0" loads the credits image and moves to "1", "1" shows it and plays its opening clip,
		// and "2" leaves it on screen. The menu frees the image later, when it sees a non-"0"
		// value.
		switch (creditsCounter) {
		case "0":
			//Load credits texture;
			credits_Material.mainTexture = null;
			TextAsset creditsTextAsset = Resources.Load ("Credits/Credits_" + screenType + "_" + textureType) as TextAsset;
			Texture2D creditsTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			creditsTexture.LoadImage (creditsTextAsset.bytes);
			creditsTexture.Apply (false, true);

			//Converting texture into sprite;
			Sprite creditsSpriteTexture = Sprite.Create (creditsTexture, new Rect (0, 0, creditsTexture.width, creditsTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);

			//Sets credits texture;
			creditsSprite.sprite = creditsSpriteTexture;
			credits_Material.mainTexture = creditsTexture;
			Resources.UnloadUnusedAssets();

			creditsCounter = "1";
			break;
		case "1":
			attackDetection.SetActive (true);
			credits_Gameobject.SetActive (true);
			credits_Gameobject.animation.Play ("Credit_Start");
			creditsCounter = "2";
			break;
		}
	}

	//Start Initialization;
	private void GameplayStart () {
		// Ground, body-part detection and animation triggers switch on only once the character has
		// risen to y 0 or above. GameplayReset places it at -6.5, so they stay off during its
		// entry.
		if (mainCharacterTransform.position.y >= 0f) {
			ground.SetActive (true);
			bodyPartDetection.SetActive (true);
			animTrigger.SetActive (true);
		}

		// attackDetection is off after a reset, the pause screen or game over, so its first active
		// frame restarts both spawn countdowns and the layer order. Resuming from pause therefore
		// delays the next enemies by fresh 1–3 and 0.5–3 second waits.
		if (!attackDetection.gameObject.activeSelf) {
			spawnTimer = 0f;
			spawnTime = Random.Range (1f, 3f);

			spawnTimer2 = 0f;
			spawnTime2 = Random.Range (0.5f, 3f);

			layerOrder = 80;

			attackDetection.gameObject.SetActive (true);
		}

		//Checking pause menu;
		if (pauseCounter == "1") {
			// After returning from the pause screen, its background texture is released here and
			// the counter cleared, so the release happens once.
			pauseSprite.sprite = null;
			pause_Material.mainTexture = null;
			pauseCounter = "0";
			Resources.UnloadUnusedAssets ();
		}

		if (!medal_Gameobject.animation.IsPlaying ("Medal_Reset")) {
			medal_Gameobject.animation.Stop();
			medal_Gameobject.SetActive (false);
		}
		
		pause_Gameobject.SetActive (false);
		
		// Once active play begins, the tutorial textures are freed. The material check ensures the
		// unload runs only on the first frame, while the objects are hidden every frame.
		switch (gameplayCounter) {
		case "2":
			//Deactivate tutorial;
			if (tutorial_Material.mainTexture != null) {
				tutorialSprite.sprite = null;
				tutorial_Material.mainTexture = null;
				tutorialTextSprite.sprite = null;
				tutorialText_Material.mainTexture = null;
				Resources.UnloadUnusedAssets();
			}

			tutorial_Gameobject.SetActive (false);
			pausedButton_Gameobject.SetActive (true);
			break;
		}
		
		//Finish moving;
		background.color = Color.Lerp (background.color, new Color(background.color.r, background.color.g, background.color.b, 1f), Time.deltaTime * 1f);
		// Shadows fade in at rate 3 from the alpha 0 set by GameplayReset.
		shadow_1.color = Color.Lerp (shadow_1.color, new Color (shadow_1.color.r, shadow_1.color.g, shadow_1.color.b, 1f), Time.deltaTime * 3f);
		shadow_2.color = Color.Lerp (shadow_2.color, new Color (shadow_2.color.r, shadow_2.color.g, shadow_2.color.b, 1f), Time.deltaTime * 3f);

		//Animating lighting;
		switch (lightingCounter) {
		// The lights ping-pong between fading in until alpha 0.9 and fading out until 0.1. At rate
		// 0.5 the gap shrinks by about 39 % per second, so each half takes roughly 4.5 seconds.
		case "0":

			lighting_1.color = Color.Lerp (lighting_1.color, new Color (lighting_1.color.r, lighting_1.color.g, lighting_1.color.b, 1f), Time.deltaTime * 0.5f);
			lighting_2.color = Color.Lerp (lighting_2.color, new Color (lighting_2.color.r, lighting_2.color.g, lighting_2.color.b, 1f), Time.deltaTime * 0.5f);

			if (lighting_1.color.a >= 0.9f) {
				lightingCounter = "1";
			}

			break;
		case "1":

			lighting_1.color = Color.Lerp (lighting_1.color, new Color (lighting_1.color.r, lighting_1.color.g, lighting_1.color.b, 0f), Time.deltaTime * 0.5f);
			lighting_2.color = Color.Lerp (lighting_2.color, new Color (lighting_2.color.r, lighting_2.color.g, lighting_2.color.b, 0f), Time.deltaTime * 0.5f);

			if (lighting_1.color.a <= 0.1f) {
				lightingCounter = "0";
			}

			break;
		}
	}

	/// <summary>
	/// "0" loads the tutorial images and moves to "1", "1" shows the tutorial and plays its opening
	/// clip, and "2" loops the idle clip once the opening has finished. It is called only while
	/// gameplay is in state "1".
	/// </summary>
	private void GameplayTutorial () {
		switch (tutorialCounter) {
		case "0":
			//Hide admob;
			AdmobAd.Instance().HideBannerAd();

			//Loading tutorial of the game according;
			if (hasTutorial) {
				// Returning players get tutorial image 1 or 2 at random, since Random.Range(1, 3)
				// never returns 3.
				TextAsset tutorialTextAsset = Resources.Load ("Tutorial/Tutorial_" + Random.Range (1, 3) + "_" + screenType + "_" + textureType) as TextAsset;
				Texture2D tutorialTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				tutorialTexture.LoadImage (tutorialTextAsset.bytes);
				tutorialTexture.Apply (false, true);
				
				//Converting texture into sprite;
				Sprite tutorialSpriteTexture = Sprite.Create (tutorialTexture, new Rect (0, 0, tutorialTexture.width, tutorialTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
				
				//Sets tutorial texture;
				tutorialSprite.sprite = tutorialSpriteTexture;
				tutorial_Material.mainTexture = tutorialTexture;
			} else {
				//Loading tutorial_1;
				TextAsset tutorialTextAsset = Resources.Load ("Tutorial/Tutorial_1_" + screenType + "_" + textureType) as TextAsset;
				Texture2D tutorialTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				tutorialTexture.LoadImage (tutorialTextAsset.bytes);
				tutorialTexture.Apply (false, true);
				
				//Converting texture into sprite;
				Sprite tutorialSpriteTexture = Sprite.Create (tutorialTexture, new Rect (0, 0, tutorialTexture.width, tutorialTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
				
				//Sets tutorial texture;
				tutorialSprite.sprite = tutorialSpriteTexture;
				tutorial_Material.mainTexture = tutorialTexture;
				// The very first play always shows image 1 and records HasTutorial, so later
				// sessions take the random branch.
				hasTutorial = true;

				//Sets player has played;
				ObscuredPrefs.SetBool ("HasTutorial", true);
			}

			//Loading tutorial texture text;
			TextAsset tutorialTextTextAsset = Resources.Load ("Tutorial/TutorialText_" + screenType + "_" + textureType) as TextAsset;
			// The text overlay is the same for both tutorial images and is loaded on every
			// tutorial showing.
			Texture2D tutorialTextTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			tutorialTextTexture.LoadImage (tutorialTextTextAsset.bytes);
			tutorialTextTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite tutorialTextSpriteTexture = Sprite.Create (tutorialTextTexture, new Rect (0, 0, tutorialTextTexture.width, tutorialTextTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);

			//Sets tutorial texture;
			tutorialTextSprite.sprite = tutorialTextSpriteTexture;
			tutorialText_Material.mainTexture = tutorialTextTexture;
			tutorialCounter = "1";

			// Clearing displayTutorial means a restart without visiting the menu skips the
			// tutorial. MenuReset sets it again.
			displayTutorial = false;
			break;
		case "1":
			tutorial_Gameobject.SetActive (true);
			tutorial_Gameobject.animation.Play ("Tutorial_Start");
			tutorialCounter = "2";
			break;
		case "2":
			if (!tutorial_Gameobject.animation.IsPlaying ("Tutorial_Start")) {
				// Idle is started on any frame where the opening clip is not playing, which keeps
				// the tutorial looping until gameplay moves to "2".
				tutorial_Gameobject.animation.Play ("Tutorial_Idle");
			}
			break;
		}
	}

	//Called after menu is exit;
	private void GameplayReset () {
		//Reset backgroundplayer;
		backgroundPlayer.Stop ();
		// MenuAnimationEnd clears the clip when leaving the menu, so the gameplay track is loaded
		// then. On a restart the clip is still set and is reused.
		if (backgroundPlayer.clip == null) {
			backgroundPlayer.clip = Resources.Load ("Music/Gameplay") as AudioClip;
		}

		//Hide admob;
		AdmobAd.Instance().HideBannerAd();
		
		//Resetting UI;
		gameOver_Gameobject.transform.localScale = new Vector3 (0f, 0f, 1f);
		// The game-over panel is shrunk and hidden so a restart from game over starts with a clean
		// screen.
		gameOver_Gameobject.SetActive (false);

		//Disable main player;
		mainCharacterTransform.gameObject.SetActive (false);
		
		//Despawn all;
		if (PoolManager.Pools["Spawner"].Count > 0) {
			// Removes enemies, power-ups and popups left from the previous run before the lists
			// are cleared.
			PoolManager.Pools["Spawner"].DespawnAll ();
		}
		
		//Clear List;
		enemyTransform.Clear ();
		aliveTransform.Clear ();

		lightingCounter = "3";

		//Resetting score;
		combo = -1;
		// Score and combo return to their starting values. combo goes to -1 as in Awake.
		currentBestCombo = 0;
		score = 0;
		scoreToDisplay = 0;

		//Reset counter;
		pauseCounter = "0";
		gameOverCounter = "0";
		// menuCounter goes back to "0", so the next visit to the menu rebuilds it.
		menuCounter = "0";

		//Resetting powerup;
		powerUpSlowCounter = "0";
		powerUpSpeedUpCounter = "0";
		powerUpUltimateCounter = "0";
		slowSpeed = 1f;
		powerUpSlowTimer = 0f;
		powerUpSpeedUpTimer = 0f;

		//Resetting tutorial;
		tutorialCounter = "0";

		//Resetting variable;
		didUsedUltimate = false;

		//Resetting difficulty;
		enemyCount = 0;
		difficultyTimer = 0f;
		// Initial spawn weights: rolls 0–79 give small ninjas and 80–99 the second ninja pair.
		// bigNinja and tinyNinja at 101 lie beyond any roll from 0–99, so no monsters appear at
		// first.
		basicNinja = 80;
		mediumNinja = 100;
		bigNinja = 101;
		tinyNinja = 101;

		//Resetting enemy spawner;
		spawnTimer = 0f;
		spawnTime = Random.Range (1f, 3f);

		spawnTimer2 = 0f;
		spawnTime2 = Random.Range (0.5f, 3f);

		// With the timer at 0 and enemyCount at 0, the first power-up comes after the fifteenth
		// enemy.
		powerUpSpawnTimer = 0f;

		layerOrder = 80;

		//Deactivating neccessary gameobjects;
		medal_Gameobject.animation.Play ("Medal_Reset");
		lighting_1.gameObject.SetActive (false);
		lighting_2.gameObject.SetActive (false);

		// The score display is turned on here, while pause and tutorial overlays stay hidden until
		// their own states show them.
		scoreUI_Gameobject.SetActive (true);

		pause_Gameobject.SetActive (false);
		tutorial_Gameobject.SetActive (false);
		ground.SetActive (false);
		bodyPartDetection.SetActive (false);
		animTrigger.SetActive (false);

		//Reset main character and shadow;
		mainCharacterTransform.localPosition = new Vector3 (0f, -6.5f, 0f);
		// The character starts below the screen at y -6.5. GameplayStart waits for it to pass y 0.
		mainCharacterTransform.gameObject.SetActive (true);
		shadow_1.color = new Color (shadow_1.color.r, shadow_1.color.g, shadow_1.color.b, 0f);
		shadow_2.color = new Color (shadow_2.color.r, shadow_2.color.g, shadow_2.color.b, 0f);
		lighting_1.color = new Color (lighting_1.color.r, lighting_1.color.g, lighting_1.color.b, 0f);
		lighting_2.color = new Color (lighting_2.color.r, lighting_2.color.g, lighting_2.color.b, 0f);
		shadow_1.gameObject.SetActive (false);
		// Only shadow_2 is activated here, and both shadows start transparent so GameplayStart can
		// fade them in.
		shadow_2.gameObject.SetActive (true);

		//Removing all sprites;
		pauseSprite.sprite = null;
		resumeButtonSprite.sprite = null;
		restartButtonSprite.sprite = null;
		menuButtonSprite.sprite = null;
		pause_Material.mainTexture = null;
		resumeButton_Material.mainTexture = null;
		restartButton_Material.mainTexture = null;
		menuButton_Material.mainTexture = null;

		menuWideScreenMaterial.mainTexture = null;
		menuNormalScreenMaterial.mainTexture = null;

		gameOverTop.sprite = null;
		gameOverBottom.sprite = null;
		gameOverPaper.sprite = null;
		gameOverTopMaterial.mainTexture = null;
		gameOverBottomMaterial.mainTexture = null;
		gameOverPaperMaterial.mainTexture = null;
		gameOverWideScreenMaterial.mainTexture = null;
		gameOverNormalScreenMaterial.mainTexture = null;

		bronzeMedalsWideScreenMaterial.mainTexture = null;
		bronzeMedalsNormalScreenMaterial.mainTexture = null;
		silverMedalsWideScreenMaterial.mainTexture = null;
		silverMedalsNormalScreenMaterial.mainTexture = null;
		goldMedalsWideScreenMaterial.mainTexture = null;
		goldMedalsNormalScreenMaterial.mainTexture = null;
		platMedalsWideScreenMaterial.mainTexture = null;
		platMedalsNormalScreenMaterial.mainTexture = null;

		tutorialSprite.sprite = null;
		tutorial_Material.mainTexture = null;
		tutorialTextSprite.sprite = null;
		tutorialText_Material.mainTexture = null;

		//Check for enemies texture;
		if (enemies_1Material.mainTexture == null) {
			// Enemy, ninja and particle atlases are kept across restarts and loaded only when
			// missing. MenuReset and ResolutionCheck empty them.
			TextAsset enemies_1_TextAsset = Resources.Load ("Gameplay/Enemies_1_Atlas_" + textureType) as TextAsset;
			Texture2D enemies_1_Texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			enemies_1_Texture.LoadImage (enemies_1_TextAsset.bytes);
			enemies_1_Texture.Apply (false, true);
			enemies_1Material.mainTexture = enemies_1_Texture;
		}

		if (enemies_2Material.mainTexture == null) {
			TextAsset enemies_2_TextAsset = Resources.Load ("Gameplay/Enemies_2_Atlas_" + textureType) as TextAsset;
			Texture2D enemies_2_Texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			enemies_2_Texture.LoadImage (enemies_2_TextAsset.bytes);
			enemies_2_Texture.Apply (false, true);
			enemies_2Material.mainTexture = enemies_2_Texture;
		}

		//Checking main player texture and particle texture;
		if (ninja_Material.mainTexture == null) {
			// Ninja and particle atlases are loaded together, both guarded by the ninja material
			// alone.
			TextAsset ninja_TextAsset = Resources.Load ("Gameplay/Ninja_Atlas_" + textureType) as TextAsset;
			Texture2D ninja_Texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			ninja_Texture.LoadImage (ninja_TextAsset.bytes);
			ninja_Texture.Apply (false, true);
			ninja_Material.mainTexture = ninja_Texture;

			TextAsset particles_TextAsset = Resources.Load ("Gameplay/Particles_Atlas_" + textureType) as TextAsset;
			Texture2D particles_Texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			particles_Texture.LoadImage (particles_TextAsset.bytes);
			particles_Texture.Apply (false, true);
			particles_Material.mainTexture = particles_Texture;
		}

		//Randomize backgrounds;
		int backgroundRandom = Random.Range (1, 4);

		//Set texture for ui;
		switch (screenType) {
		// The background is picked from 1 to 3. Only 1 and 3 have lighting overlays, so on
		// background 2 the lights stay inactive and lightingCounter stays at "3".
		case "NormalScreen":
			//Resetting texture;
			uiWideScreenMaterial.mainTexture = null;
			// The other layout's UI atlas is emptied, and this layout's is loaded only if it is
			// not already present.
			if (uiNormalScreenMaterial.mainTexture == null) {
				TextAsset normalScreenTextAsset = Resources.Load ("Gameplay/UI_NormalScreen_Atlas_" + textureType) as TextAsset;
				Texture2D normalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				normalScreenTexture.LoadImage (normalScreenTextAsset.bytes);
				normalScreenTexture.Apply (false, true);
				uiNormalScreenMaterial.mainTexture = normalScreenTexture;
			}

			//Sets proper lighting;
			switch (backgroundRandom.ToString ()) {
			case "1":
				lighting_1.SetSprite (atlases [1], "Background_1_Lighting_NormalScreen");
				lighting_2.SetSprite (atlases [1], "Background_1_Lighting_NormalScreen");

				lighting_1.gameObject.SetActive (true);
				lighting_2.gameObject.SetActive (true);

				lighting_1.transform.localPosition = new Vector2 (-1.92f, -4.07f);
				lighting_2.transform.localPosition = new Vector2 (2.15f, -4.07f);

				// Setting "0" starts the fade-in half of the light cycle in GameplayStart.
				lightingCounter = "0";
				break;
			case "3":
				lighting_1.SetSprite (atlases [1], "Background_3_Lighting_NormalScreen");
				lighting_2.SetSprite (atlases [1], "Background_3_Lighting_NormalScreen");

				lighting_1.gameObject.SetActive (true);
				lighting_2.gameObject.SetActive (true);

				lighting_1.transform.localPosition = new Vector2 (-2.81f, -3.47f);
				lighting_2.transform.localPosition = new Vector2 (2.9f, -3.55f);

				lightingCounter = "0";
				break;
			}

			break;
		case "WideScreen":
			//Resetting texture;
			uiNormalScreenMaterial.mainTexture = null;
			if (uiWideScreenMaterial.mainTexture == null) {
				TextAsset wideScreenTextAsset = Resources.Load ("Gameplay/UI_WideScreen_Atlas_" + textureType) as TextAsset;
				Texture2D wideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				wideScreenTexture.LoadImage (wideScreenTextAsset.bytes);
				wideScreenTexture.Apply (false, true);
				uiWideScreenMaterial.mainTexture = wideScreenTexture;
			}

			//Sets proper lighting;
			switch (backgroundRandom.ToString ()) {
			case "1":
				lighting_1.SetSprite (atlases [1], "Background_1_Lighting_WideScreen");
				lighting_2.SetSprite (atlases [1], "Background_1_Lighting_WideScreen");

				lighting_1.gameObject.SetActive (true);
				lighting_2.gameObject.SetActive (true);

				lighting_1.transform.localPosition = new Vector2 (-1.922f, -4.035f);
				lighting_2.transform.localPosition = new Vector2 (1.83f, -4.035f);

				lightingCounter = "0";
				break;
			case "3":
				lighting_1.SetSprite (atlases [1], "Background_3_Lighting_WideScreen");
				lighting_2.SetSprite (atlases [1], "Background_3_Lighting_WideScreen");

				lighting_1.gameObject.SetActive (true);
				lighting_2.gameObject.SetActive (true);

				lighting_1.transform.localPosition = new Vector2 (-2.08f, -3.57f);
				lighting_2.transform.localPosition = new Vector2 (2.15f, -3.635f);

				lightingCounter = "0";
				break;
			}

			break;
		}

		//Loading background and creating into texture / sprite;
		background.sprite = null;
		backgroundMaterial.mainTexture = null;
		// The path combines background number, layout and resolution, for example
		// Background_2_WideScreen_HD.
		TextAsset backgroundTextAsset = Resources.Load ("Gameplay/Backgrounds/Background_" + backgroundRandom + "_" + screenType + "_" + textureType) as TextAsset;
		Texture2D backgroundTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
		backgroundTexture.LoadImage (backgroundTextAsset.bytes);
		backgroundTexture.Apply (false, true);
		Sprite backgroundSprite = Sprite.Create (backgroundTexture, new Rect (0, 0, backgroundTexture.width, backgroundTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
		background.sprite = backgroundSprite;
		backgroundMaterial.mainTexture = backgroundTexture;
		background.color = new Color (background.color.r, background.color.g, background.color.b, 0f);

		// Unloads the previous run's background and anything else released above.
		Resources.UnloadUnusedAssets ();

		//Check for tutorial;
		if (displayTutorial) {
			// The tutorial step runs only when displayTutorial is set. Otherwise play starts at
			// once in "2".
			gameplayCounter = "1";
		} else {
			gameplayCounter = "2";
		}
	}

	//Spawner;
	private void ComboSpawner () {
		// Tracks the best combo of the current run for the game-over comparison.
		if (combo > currentBestCombo) {
			currentBestCombo = combo;
		}

		comboListTimer += Time.deltaTime;
		// Hits are grouped into batches: once 0.1 s has passed and enemyTransform holds something,
		// the batch is judged and cleared. The timer keeps running while the list is empty, so a
		// new batch can close on the first frame it has an entry.
		if (comboListTimer >= 0.1f && enemyTransform.Count > 0) {
			if (!didUsedUltimate) {
				// Five or more enemies in one batch unlocks achievement "1". A batch that follows
				// the ultimate consumes the flag instead.
				if (enemyTransform.Count >= 5) {
					Achievement ("1");
				}
			} else {
				didUsedUltimate = false;
			}
			
			if (combo >= 1) {
				// The popup spawns at the most recently added enemy, tilted by a random angle
				// between -15 and 15 degrees.
				Transform comboTransform = PoolManager.Pools["Spawner"].Spawn ("Combo", enemyTransform[enemyTransform.Count - 1].position, Quaternion.Euler (new Vector3 (0f, 0f, Random.Range (-15f, 15f))));
				// Child sprites are re-skinned for the current layout only while the pooled popup
				// root is still tagged Untagged. Each child is then tagged with screenType.
				if (comboTransform.tag == "Untagged") {
					tk2dSprite[] comboSprites = comboTransform.GetComponentsInChildren<tk2dSprite>();
					
					switch (screenType) {
					case "WideScreen":
						foreach (tk2dSprite comboSprite in comboSprites) {
							switch (comboSprite.name) {
							case "Base":
								comboSprite.SetSprite (atlases[5], "ComboBase_" + screenType);
								break;
							// "OO" and "O" share the same letter sprite. Any other child name,
							// such as a digit, maps to name_Combo_layout.
							case "OO":
								comboSprite.SetSprite (atlases[5], "O_" + screenType);
								break;
							case "B":
								comboSprite.SetSprite (atlases[5], "B_" + screenType);
								break;
							case "C":
								comboSprite.SetSprite (atlases[5], "C_" + screenType);
								break;
							case "M":
								comboSprite.SetSprite (atlases[5], "M_" + screenType);
								break;
							case "O":
								comboSprite.SetSprite (atlases[5], "O_" + screenType);
								break;
							case "X":
								comboSprite.SetSprite (atlases[5], "X_" + screenType);
								break;
							default:
								comboSprite.SetSprite (atlases[5], comboSprite.name + "_Combo_" + screenType);
								break;
							}
							comboSprite.tag = screenType;
						}
						break;
					case "NormalScreen":
						foreach (tk2dSprite comboSprite in comboSprites) {
							switch (comboSprite.name) {
							case "Base":
								comboSprite.SetSprite (atlases[4], "ComboBase_" + screenType);
								break;
							case "OO":
								comboSprite.SetSprite (atlases[4], "O_" + screenType);
								break;
							case "B":
								comboSprite.SetSprite (atlases[4], "B_" + screenType);
								break;
							case "C":
								comboSprite.SetSprite (atlases[4], "C_" + screenType);
								break;
							case "M":
								comboSprite.SetSprite (atlases[4], "M_" + screenType);
								break;
							case "O":
								comboSprite.SetSprite (atlases[4], "O_" + screenType);
								break;
							case "X":
								comboSprite.SetSprite (atlases[4], "X_" + screenType);
								break;
							default:
								comboSprite.SetSprite (atlases[4], comboSprite.name + "_Combo_" + screenType);
								break;
							}
							comboSprite.tag = screenType;
						}
						break;
					}
				}
				// The popup clip is chosen by layout, so each pooled popup needs both
				// Combo_WideScreen and Combo_NormalScreen.
				comboTransform.animation.Play ("Combo_" + screenType);
			}

			// Clearing the batch and the timer together starts the next 0.1 s window.
			enemyTransform.Clear ();
			comboListTimer = 0f;
		}
	}

	//Score calculator in gameplay scene;
	private void AddingScore () {
		// Eases toward score + 1 rather than score, so the shown value actually crosses score and
		// is then snapped to it. Lerping toward score alone would only approach it. Example: score
		// 100, shown 0 and deltaTime 0.02 give t = 0.1 and a new shown value of 10.1.
		if (scoreToDisplay <= score) {
			scoreToDisplay = Mathf.Lerp (scoreToDisplay, score + 1, Time.deltaTime * 5);
		}

		// Also covers a score that drops below the shown value, which is snapped down at once.
		if (scoreToDisplay >= score) {
			scoreToDisplay = score;
		}
	}

	//Paused menu;
	private void Paused () {
		// "0" is entered from play and "2" from OnApplicationPause. Both free leftover pause and
		// game-over sprites, load the four pause textures, disable attack input, show the panel
		// and move to "1". "0" plays the opening clip first, while "2" goes straight to the idle
		// loop.
		switch (pauseCounter) {
		case "0":
			//Pause music and display ads;
			backgroundPlayer.Pause ();
			// A banner ad is shown and refreshed each time the pause screen is built.
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().RefreshBannerAd();

			//Check for previous textures;
			pauseSprite.sprite = null;
			resumeButtonSprite.sprite = null;
			restartButtonSprite.sprite = null;
			menuButtonSprite.sprite = null;
			pause_Material.mainTexture = null;
			resumeButton_Material.mainTexture = null;
			restartButton_Material.mainTexture = null;
			menuButton_Material.mainTexture = null;
			gameOverTop.sprite = null;
			gameOverBottom.sprite = null;
			gameOverPaper.sprite = null;
			gameOverTopMaterial.mainTexture = null;
			gameOverBottomMaterial.mainTexture = null;
			gameOverPaperMaterial.mainTexture = null;

			//Load pause texture;
			TextAsset pauseBackTextAsset = Resources.Load ("Pause/Pause_" + screenType + "_" + textureType) as TextAsset;
			Texture2D pauseBackTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			pauseBackTexture.LoadImage (pauseBackTextAsset.bytes);
			pauseBackTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite pauseBackSprite = Sprite.Create (pauseBackTexture, new Rect (0, 0, pauseBackTexture.width, pauseBackTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets pause texture;
			pauseSprite.sprite = pauseBackSprite;
			pause_Material.mainTexture = pauseBackTexture;
			
			//Load resume button texture;
			TextAsset resumeTextAsset = Resources.Load ("Pause/ResumeButton_" + screenType + "_" + textureType) as TextAsset;
			Texture2D resumeTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			resumeTexture.LoadImage (resumeTextAsset.bytes);
			resumeTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite resumeSprite = Sprite.Create (resumeTexture, new Rect (0, 0, resumeTexture.width, resumeTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets resume texture;
			resumeButtonSprite.sprite = resumeSprite;
			resumeButton_Material.mainTexture = resumeTexture;
			
			//Load restart button texture;
			TextAsset restartTextAsset = Resources.Load ("Pause/RestartButton_" + screenType + "_" + textureType) as TextAsset;
			Texture2D restartTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			restartTexture.LoadImage (restartTextAsset.bytes);
			restartTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite restartSprite = Sprite.Create (restartTexture, new Rect (0, 0, restartTexture.width, restartTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets restart texture;
			restartButtonSprite.sprite = restartSprite;
			restartButton_Material.mainTexture = restartTexture;
			
			//Load menu button texture;
			TextAsset menuTextAsset = Resources.Load ("Pause/MenuButton_" + screenType + "_" + textureType) as TextAsset;
			Texture2D menuTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			menuTexture.LoadImage (menuTextAsset.bytes);
			menuTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite menuSprite = Sprite.Create (menuTexture, new Rect (0, 0, menuTexture.width, menuTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets menu texture;
			menuButtonSprite.sprite = menuSprite;
			menuButton_Material.mainTexture = menuTexture;

			//Deactivate neccessary gameobjects;
			attackDetection.gameObject.SetActive (false);
			pausedButton_Gameobject.SetActive (false);
			// The pause panel is activated only after all four textures are in place, so it never
			// shows blank sprites.
			pause_Gameobject.SetActive (true);

			//Resetting unity;
			Resources.UnloadUnusedAssets();
			
			//Animating pause;
			StartCoroutine (pause_Gameobject.animation.Play ("Pause_Start", false, WrapMode.Once));
			
			pauseCounter = "1";
			break;
		// While the pause screen is up, the music is paused again every frame, and the idle loop
		// starts once the opening clip has ended.
		case "1":
			//Check if pause animation is done;
			if (!AnimationExtensions.isPlaying) {
				// Waits on AnimationExtensions.isPlaying, a static flag, to know when the opening
				// clip has finished before starting the looping idle clip.
				StartCoroutine (pause_Gameobject.animation.Play ("Pause_Idle", false, WrapMode.Loop));
			}

			//Pause music;
			backgroundPlayer.Pause ();
			break;
		case "2":
			//Pause music and display ads;
			backgroundPlayer.Pause ();
			// Same build as "0", used after the app returns from the background with
			// Time.timeScale at 0.
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().RefreshBannerAd();
			
			//Check for previous textures;
			pauseSprite.sprite = null;
			resumeButtonSprite.sprite = null;
			restartButtonSprite.sprite = null;
			menuButtonSprite.sprite = null;
			pause_Material.mainTexture = null;
			resumeButton_Material.mainTexture = null;
			restartButton_Material.mainTexture = null;
			menuButton_Material.mainTexture = null;
			gameOverTop.sprite = null;
			gameOverBottom.sprite = null;
			gameOverPaper.sprite = null;
			gameOverTopMaterial.mainTexture = null;
			gameOverBottomMaterial.mainTexture = null;
			gameOverPaperMaterial.mainTexture = null;
			
			//Load pause texture;
			TextAsset pauseBackTextAsset_2 = Resources.Load ("Pause/Pause_" + screenType + "_" + textureType) as TextAsset;
			Texture2D pauseBackTexture_2 = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			pauseBackTexture_2.LoadImage (pauseBackTextAsset_2.bytes);
			pauseBackTexture_2.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite pauseBackSprite_2 = Sprite.Create (pauseBackTexture_2, new Rect (0, 0, pauseBackTexture_2.width, pauseBackTexture_2.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets pause texture;
			pauseSprite.sprite = pauseBackSprite_2;
			pause_Material.mainTexture = pauseBackTexture_2;
			
			//Load resume button texture;
			TextAsset resumeTextAsset_2 = Resources.Load ("Pause/ResumeButton_" + screenType + "_" + textureType) as TextAsset;
			Texture2D resumeTexture_2 = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			resumeTexture_2.LoadImage (resumeTextAsset_2.bytes);
			resumeTexture_2.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite resumeSprite_2 = Sprite.Create (resumeTexture_2, new Rect (0, 0, resumeTexture_2.width, resumeTexture_2.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets resume texture;
			resumeButtonSprite.sprite = resumeSprite_2;
			resumeButton_Material.mainTexture = resumeTexture_2;
			
			//Load restart button texture;
			TextAsset restartTextAsset_2 = Resources.Load ("Pause/RestartButton_" + screenType + "_" + textureType) as TextAsset;
			Texture2D restartTexture_2 = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			restartTexture_2.LoadImage (restartTextAsset_2.bytes);
			restartTexture_2.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite restartSprite_2 = Sprite.Create (restartTexture_2, new Rect (0, 0, restartTexture_2.width, restartTexture_2.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets restart texture;
			restartButtonSprite.sprite = restartSprite_2;
			restartButton_Material.mainTexture = restartTexture_2;
			
			//Load menu button texture;
			TextAsset menuTextAsset_2 = Resources.Load ("Pause/MenuButton_" + screenType + "_" + textureType) as TextAsset;
			Texture2D menuTexture_2 = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			menuTexture_2.LoadImage (menuTextAsset_2.bytes);
			menuTexture_2.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite menuSprite_2 = Sprite.Create (menuTexture_2, new Rect (0, 0, menuTexture_2.width, menuTexture_2.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets menu texture;
			menuButtonSprite.sprite = menuSprite_2;
			menuButton_Material.mainTexture = menuTexture_2;
			
			//Deactivate neccessary gameobjects;
			attackDetection.gameObject.SetActive (false);
			pausedButton_Gameobject.SetActive (false);
			pause_Gameobject.SetActive (true);
			
			//Resetting unity;
			Resources.UnloadUnusedAssets();
			
			//Animating pause;
			StartCoroutine (pause_Gameobject.animation.Play ("Pause_Idle", false, WrapMode.Loop));
			pauseCounter = "1";
			break;
		}
	}

	//Gameover menu;
	private void GameOver () {
		// Steps: "0" builds the whole panel in one frame. "1" waits for any running panel clip to
		// end, then starts the opening clip and the delayed medal. "2" starts the medal clip. "3"
		// plays a sound once the medal clip is halfway and moves to "4", which has no case here.
		switch (gameOverCounter) {
		case "0":
			//Display ads;
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().RefreshBannerAd();

			//Resetting variable;
			animationIndex = 0;
			medalAtlasIndex = 0;
			animationType = "0";

			//Stop music;
			backgroundPlayer.Stop ();

			// Requests soundEffects[9] on the third channel.
			audioCounter_3 = "4";

			// The medal object is shown only for a positive score. A score of 0 leaves
			// animationType at "0" and skips all medal loading below.
			if (score > 0) {
				medal_Gameobject.SetActive (true);
				medal_Gameobject.animation.Play ("Medal_Reset");
			}

			gameOverTop.sprite = null;
			gameOverBottom.sprite = null;
			gameOverPaper.sprite = null;
			gameOverTopMaterial.mainTexture = null;
			gameOverBottomMaterial.mainTexture = null;
			gameOverPaperMaterial.mainTexture = null;
			gameOverWideScreenMaterial.mainTexture = null;
			gameOverNormalScreenMaterial.mainTexture = null;
			bronzeMedalsWideScreenMaterial.mainTexture = null;
			bronzeMedalsNormalScreenMaterial.mainTexture = null;
			silverMedalsWideScreenMaterial.mainTexture = null;
			silverMedalsNormalScreenMaterial.mainTexture = null;
			goldMedalsWideScreenMaterial.mainTexture = null;
			goldMedalsNormalScreenMaterial.mainTexture = null;
			platMedalsWideScreenMaterial.mainTexture = null;
			platMedalsNormalScreenMaterial.mainTexture = null;
			
			//Check gameover animation index;
			if (score >= 1 && score < 200) {
				animationIndex = 1;
				animationType = "Bronze";
			}

			// Score bands are half-open ranges checked in turn, so exactly one matches a positive
			// score. Each tier has five star steps: widths are 200 for bronze, 600 for silver,
			// 1200 for gold and 2400 for platinum. Example: 2500 falls in 2200–2799, giving silver
			// with three stars.
			if (score >= 200 && score < 400) {
				animationIndex = 2;
				animationType = "Bronze";
			}

			if (score >= 400 && score < 600) {
				animationIndex = 3;
				animationType = "Bronze";
			}

			if (score >= 600 && score < 800) {
				animationIndex = 4;
				animationType = "Bronze";
			}

			if (score >= 800 && score < 1000) {
				animationIndex = 5;
				animationType = "Bronze";
				// Achievement "9" is requested from 800 upward, "10" from 3400, "11" from 8800 and
				// "12" from 19600. Achievement ignores ids already unlocked, so repeated requests
				// have no further effect.
				Achievement ("9");
			}

			if (score >= 1000 && score < 1600) {
				animationIndex = 1;
				animationType = "Silver";
				Achievement ("9");
			}

			if (score >= 1600 && score < 2200) {
				animationIndex = 2;
				animationType = "Silver";
				Achievement ("9");
			}

			if (score >= 2200 && score < 2800) {
				animationIndex = 3;
				animationType = "Silver";
				Achievement ("9");
			}

			if (score >= 2800 && score < 3400) {
				animationIndex = 4;
				animationType = "Silver";
				Achievement ("9");
			}

			if (score >= 3400 && score < 4000) {
				animationIndex = 5;
				animationType = "Silver";
				Achievement ("10");
				Achievement ("9");
			}

			if (score >= 4000 && score < 5200) {
				animationIndex = 1;
				animationType = "Gold";
				Achievement ("10");
				Achievement ("9");
			}

			if (score >= 5200 && score < 6400) {
				animationIndex = 2;
				animationType = "Gold";
				Achievement ("10");
				Achievement ("9");
			}

			if (score >= 6400 && score < 7600) {
				animationIndex = 3;
				animationType = "Gold";
				Achievement ("10");
				Achievement ("9");
			}

			if (score >= 7600 && score < 8800) {
				animationIndex = 4;
				animationType = "Gold";
				Achievement ("10");
				Achievement ("9");
			}

			if (score >= 8800 && score < 10000) {
				animationIndex = 5;
				animationType = "Gold";
				Achievement ("10");
				Achievement ("11");
				Achievement ("9");
			}

			if (score >= 10000 && score < 12400) {
				animationIndex = 1;
				animationType = "Plat";
				Achievement ("10");
				Achievement ("11");
				Achievement ("9");
			}

			if (score >= 12400 && score < 14800) {
				animationIndex = 2;
				animationType = "Plat";
				Achievement ("10");
				Achievement ("11");
				Achievement ("9");
			}

			if (score >= 14800 && score < 17200) {
				animationIndex = 3;
				animationType = "Plat";
				Achievement ("10");
				Achievement ("11");
				Achievement ("9");
			}

			if (score >= 17200 && score < 19600) {
				animationIndex = 4;
				animationType = "Plat";
				Achievement ("10");
				Achievement ("11");
				Achievement ("9");
			}

			// The top band is open-ended, so any score of 19600 or more shows five platinum stars.
			if (score >= 19600) {
				animationIndex = 5;
				animationType = "Plat";
				Achievement ("10");
				Achievement ("11");
				Achievement ("12");
				Achievement ("9");
			}
			
			switch (screenType) {
			case "NormalScreen":
				
				//Load normalscreen texture;
				TextAsset gameOverNormalScreenBackTextAsset = Resources.Load ("GameOver/GameOver_" + screenType + "_Atlas_" + textureType) as TextAsset;
				// The game-over atlas for the current layout is loaded fresh on every game over,
				// after all game-over materials were emptied above.
				Texture2D gameOverNormalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				gameOverNormalScreenTexture.LoadImage (gameOverNormalScreenBackTextAsset.bytes);
				gameOverNormalScreenTexture.Apply (false, true);
				
				//Sets gameover normalscreen texture;
				gameOverNormalScreenMaterial.mainTexture = gameOverNormalScreenTexture;
				
				// Only the medal atlas for the earned tier is loaded, and its index into atlases
				// is recorded for the sprite swap below.
				if (score > 0) {
					switch (animationType) {
					case "Bronze":
						medalAtlasIndex = 8;
						TextAsset bronzeMedalNormalScreenBackTextAsset = Resources.Load ("Medal/BronzeMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D bronzeMedalNormalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						bronzeMedalNormalScreenTexture.LoadImage (bronzeMedalNormalScreenBackTextAsset.bytes);
						bronzeMedalNormalScreenTexture.Apply (false, true);
						
						//Sets bronze medal normalscreen texture;
						bronzeMedalsNormalScreenMaterial.mainTexture = bronzeMedalNormalScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						// Star children are switched on from star_1 upward to match animationIndex
						// and placed at offsets specific to each tier and layout.
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (0f, -0.05f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.33f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.33f, -0.05f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.33f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.33f, -0.05f);
							star_3.transform.localPosition = new Vector2 (0f, -0.08f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.33f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.33f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.15f, -0.3f);
							star_4.transform.localPosition = new Vector2 (0.15f, -0.3f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);

							star_1.transform.localPosition = new Vector2 (-0.33f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.33f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.15f, -0.3f);
							star_4.transform.localPosition = new Vector2 (0.15f, -0.3f);
							star_5.transform.localPosition = new Vector2 (0f, -0.08f);
							break;
						}
						break;
					case "Silver":
						medalAtlasIndex = 10;
						TextAsset silverMedalNormalScreenBackTextAsset = Resources.Load ("Medal/SilverMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D silverMedalNormalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						silverMedalNormalScreenTexture.LoadImage (silverMedalNormalScreenBackTextAsset.bytes);
						silverMedalNormalScreenTexture.Apply (false, true);
						
						//Sets silver medal normalscreen texture;
						silverMedalsNormalScreenMaterial.mainTexture = silverMedalNormalScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.25f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.05f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.25f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.25f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							star_4.transform.localPosition = new Vector2 (-0.005f, -0.3f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);

							star_1.transform.localPosition = new Vector2 (-0.25f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.08f, 0.25f);
							star_4.transform.localPosition = new Vector2 (-0.005f, -0.3f);
							star_5.transform.localPosition = new Vector2 (0.08f, 0.25f);
							break;
						}
						break;
					case "Gold":
						medalAtlasIndex = 12;
						TextAsset goldMedalNormalScreenBackTextAsset = Resources.Load ("Medal/GoldMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D goldMedalNormalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						goldMedalNormalScreenTexture.LoadImage (goldMedalNormalScreenBackTextAsset.bytes);
						goldMedalNormalScreenTexture.Apply (false, true);
						
						//Sets gold medal normalscreen texture;
						goldMedalsNormalScreenMaterial.mainTexture = goldMedalNormalScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.2f, 0.18f);
							star_2.transform.localPosition = new Vector2 (0.2f, 0.18f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.2f, 0.18f);
							star_2.transform.localPosition = new Vector2 (0.2f, 0.18f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.2f, 0.18f);
							star_2.transform.localPosition = new Vector2 (0.2f, 0.18f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							star_4.transform.localPosition = new Vector2 (-0.005f, -0.32f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);

							star_1.transform.localPosition = new Vector2 (-0.2f, 0.18f);
							star_2.transform.localPosition = new Vector2 (0.2f, 0.18f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.25f);
							star_4.transform.localPosition = new Vector2 (-0.1f, -0.3f);
							star_5.transform.localPosition = new Vector2 (0.1f, -0.3f);
							break;
						}
						break;
						
					case "Plat":
						medalAtlasIndex = 14;
						TextAsset platMedalNormalScreenBackTextAsset = Resources.Load ("Medal/PlatMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D platMedalNormalScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						platMedalNormalScreenTexture.LoadImage (platMedalNormalScreenBackTextAsset.bytes);
						platMedalNormalScreenTexture.Apply (false, true);
						
						//Sets plat medal normalscreen texture;
						platMedalsNormalScreenMaterial.mainTexture = platMedalNormalScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.005f, -0.15f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.3f, -0.15f);
							star_2.transform.localPosition = new Vector2 (0.3f, -0.15f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.3f, -0.15f);
							star_2.transform.localPosition = new Vector2 (0.3f, -0.15f);
							star_3.transform.localPosition = new Vector2 (-0.005f, -0.2f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.3f, -0.15f);
							star_2.transform.localPosition = new Vector2 (0.3f, -0.15f);
							star_3.transform.localPosition = new Vector2 (-0.005f, -0.2f);
							star_4.transform.localPosition = new Vector2 (-0.005f, 0.23f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);

							star_1.transform.localPosition = new Vector2 (-0.3f, -0.15f);
							star_2.transform.localPosition = new Vector2 (0.3f, -0.15f);
							star_3.transform.localPosition = new Vector2 (-0.005f, -0.2f);
							star_4.transform.localPosition = new Vector2 (-0.15f, 0.23f);
							star_5.transform.localPosition = new Vector2 (0.15f, 0.23f);
							break;
						}
						break;
					}

					// Each medal child takes its sprite from the tier atlas. Untagged children use
					// their own name and tagged ones use their tag; for example, an untagged child
					// named Base in bronze looks up Bronze_Base_NormalScreen.
					tk2dSprite[] normalScreenSprites = medal_Gameobject.GetComponentsInChildren<tk2dSprite>();
					foreach (tk2dSprite sprite in normalScreenSprites) {
						switch (sprite.tag) {
						case "Untagged":
							sprite.SetSprite (atlases[medalAtlasIndex], animationType + "_" + sprite.name + "_" + screenType);
							break;
						default:
							sprite.SetSprite (atlases[medalAtlasIndex], animationType + "_" + sprite.tag + "_" + screenType);
							break;
						}
					}
				}

				break;
			case "WideScreen":
				
				//Load widescreen texture;
				TextAsset gameOverWideScreenBackTextAsset = Resources.Load ("GameOver/GameOver_" + screenType + "_Atlas_" + textureType) as TextAsset;
				Texture2D gameOverWideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				gameOverWideScreenTexture.LoadImage (gameOverWideScreenBackTextAsset.bytes);
				gameOverWideScreenTexture.Apply (false, true);
				
				//Sets gameover widescreen texture;
				gameOverWideScreenMaterial.mainTexture = gameOverWideScreenTexture;
				
				if (score > 0) {
					switch (animationType) {
					case "Bronze":
						// Wide-screen medal atlases sit at the odd indices 9 to 15.
						medalAtlasIndex = 9;
						TextAsset bronzeMedalWideScreenBackTextAsset = Resources.Load ("Medal/BronzeMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D bronzeMedalWideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						bronzeMedalWideScreenTexture.LoadImage (bronzeMedalWideScreenBackTextAsset.bytes);
						bronzeMedalWideScreenTexture.Apply (false, true);
						
						//Sets bronze medal widescreen texture;
						bronzeMedalsWideScreenMaterial.mainTexture = bronzeMedalWideScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (0f, -0.05f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.23f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.23f, -0.05f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.23f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.23f, -0.05f);
							star_3.transform.localPosition = new Vector2 (0f, -0.08f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);

							star_1.transform.localPosition = new Vector2 (-0.23f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.23f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.15f, -0.23f);
							star_4.transform.localPosition = new Vector2 (0.15f, -0.23f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);

							star_1.transform.localPosition = new Vector2 (-0.23f, -0.05f);
							star_2.transform.localPosition = new Vector2 (0.23f, -0.05f);
							star_3.transform.localPosition = new Vector2 (-0.15f, -0.23f);
							star_4.transform.localPosition = new Vector2 (0.15f, -0.23f);
							star_5.transform.localPosition = new Vector2 (0f, -0.08f);
							break;
						}
						break;
					case "Silver":
						medalAtlasIndex = 11;
						TextAsset silverMedalWideScreenBackTextAsset = Resources.Load ("Medal/SilverMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D silverMedalWideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						silverMedalWideScreenTexture.LoadImage (silverMedalWideScreenBackTextAsset.bytes);
						silverMedalWideScreenTexture.Apply (false, true);
						
						//Sets silver medal widescreen texture;
						silverMedalsWideScreenMaterial.mainTexture = silverMedalWideScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.2f, -0.03f);
							star_2.transform.localPosition = new Vector2 (0.2f, -0.03f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.2f, -0.03f);
							star_2.transform.localPosition = new Vector2 (0.2f, -0.03f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.2f, -0.03f);
							star_2.transform.localPosition = new Vector2 (0.2f, -0.03f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							star_4.transform.localPosition = new Vector2 (-0.005f, -0.23f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);
							
							star_1.transform.localPosition = new Vector2 (-0.2f, -0.03f);
							star_2.transform.localPosition = new Vector2 (0.2f, -0.03f);
							star_3.transform.localPosition = new Vector2 (-0.07f, 0.2f);
							star_4.transform.localPosition = new Vector2 (-0.005f, -0.23f);
							star_5.transform.localPosition = new Vector2 (0.07f, 0.2f);
							break;
						}
						break;
					case "Gold":
						medalAtlasIndex = 13;
						TextAsset goldMedalWideScreenBackTextAsset = Resources.Load ("Medal/GoldMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D goldMedalWideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						goldMedalWideScreenTexture.LoadImage (goldMedalWideScreenBackTextAsset.bytes);
						goldMedalWideScreenTexture.Apply (false, true);
						
						//Sets gold medal widescreen texture;
						goldMedalsWideScreenMaterial.mainTexture = goldMedalWideScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.15f, 0.15f);
							star_2.transform.localPosition = new Vector2 (0.15f, 0.15f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.15f, 0.15f);
							star_2.transform.localPosition = new Vector2 (0.15f, 0.15f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.15f, 0.15f);
							star_2.transform.localPosition = new Vector2 (0.15f, 0.15f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							star_4.transform.localPosition = new Vector2 (-0.005f, -0.23f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);
							
							star_1.transform.localPosition = new Vector2 (-0.15f, 0.15f);
							star_2.transform.localPosition = new Vector2 (0.15f, 0.15f);
							star_3.transform.localPosition = new Vector2 (-0.005f, 0.2f);
							star_4.transform.localPosition = new Vector2 (-0.08f, -0.23f);
							star_5.transform.localPosition = new Vector2 (0.08f, -0.23f);
							break;
						}
						break;
						
					case "Plat":
						medalAtlasIndex = 15;
						TextAsset platMedalWideScreenBackTextAsset = Resources.Load ("Medal/PlatMedals_" + screenType + "_Atlas_" + textureType) as TextAsset;
						Texture2D platMedalWideScreenTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						platMedalWideScreenTexture.LoadImage (platMedalWideScreenBackTextAsset.bytes);
						platMedalWideScreenTexture.Apply (false, true);
						
						//Sets plat medal widescreen texture;
						platMedalsWideScreenMaterial.mainTexture = platMedalWideScreenTexture;
						
						//Activates neccessary stars;
						switch (animationIndex.ToString ()) {
						case "1":
							star_1.SetActive (true);
							star_2.SetActive (false);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.005f, -0.12f);
							break;
						case "2":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (false);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.25f, -0.1f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.1f);
							break;
						case "3":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (false);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.25f, -0.1f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.1f);
							star_3.transform.localPosition = new Vector2 (-0.005f, -0.12f);
							break;
						case "4":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (false);
							
							star_1.transform.localPosition = new Vector2 (-0.25f, -0.1f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.1f);
							star_3.transform.localPosition = new Vector2 (-0.005f, -0.12f);
							star_4.transform.localPosition = new Vector2 (-0.005f, 0.18f);
							break;
						case "5":
							star_1.SetActive (true);
							star_2.SetActive (true);
							star_3.SetActive (true);
							star_4.SetActive (true);
							star_5.SetActive (true);
							
							star_1.transform.localPosition = new Vector2 (-0.25f, -0.1f);
							star_2.transform.localPosition = new Vector2 (0.25f, -0.1f);
							star_3.transform.localPosition = new Vector2 (-0.005f, -0.12f);
							star_4.transform.localPosition = new Vector2 (-0.12f, 0.18f);
							star_5.transform.localPosition = new Vector2 (0.12f, 0.18f);
							break;
						}
						break;
					}

					tk2dSprite[] wideScreenSprites = medal_Gameobject.GetComponentsInChildren<tk2dSprite>();
					foreach (tk2dSprite sprite in wideScreenSprites) {
						switch (sprite.tag) {
						case "Untagged":
							sprite.SetSprite (atlases[medalAtlasIndex], animationType + "_" + sprite.name + "_" + screenType);
							break;
						default:
							sprite.SetSprite (atlases[medalAtlasIndex], animationType + "_" + sprite.tag + "_" + screenType);
							break;
						}
					}
				}
				break;
			}
			
			//Load gameover sprites;
			TextAsset gameOverTopBackTextAsset = Resources.Load ("GameOver/GameOver_Top_" + screenType + "_" + textureType) as TextAsset;
			Texture2D gameOverTopTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			gameOverTopTexture.LoadImage (gameOverTopBackTextAsset.bytes);
			gameOverTopTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite gameOverTopSprite = Sprite.Create (gameOverTopTexture, new Rect (0, 0, gameOverTopTexture.width, gameOverTopTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets gameover top texture;
			gameOverTop.sprite = gameOverTopSprite;
			gameOverTopMaterial.mainTexture = gameOverTopTexture;
			
			//Load gameover sprites;
			TextAsset gameOverBottomBackTextAsset = Resources.Load ("GameOver/GameOver_Bottom_" + screenType + "_" + textureType) as TextAsset;
			Texture2D gameOverBottomTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			gameOverBottomTexture.LoadImage (gameOverBottomBackTextAsset.bytes);
			gameOverBottomTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite gameOverBottomSprite = Sprite.Create (gameOverBottomTexture, new Rect (0, 0, gameOverBottomTexture.width, gameOverBottomTexture.height), new Vector2 (0.5f, 0.5f), pixelToUnit);
			
			//Sets gameover bottom texture;
			gameOverBottom.sprite = gameOverBottomSprite;
			gameOverBottomMaterial.mainTexture = gameOverBottomTexture;
			
			//Load gameover sprites;
			TextAsset gameOverPaperBackTextAsset = Resources.Load ("GameOver/GameOver_Paper_" + screenType + "_" + textureType) as TextAsset;
			Texture2D gameOverPaperTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			gameOverPaperTexture.LoadImage (gameOverPaperBackTextAsset.bytes);
			// The paper sprite below is created with its pivot at top centre (0.5, 1) rather than
			// the centre used elsewhere, so it is positioned from its top edge.
			gameOverPaperTexture.Apply (false, true);
			
			//Converting texture into sprite;
			Sprite gameOverPaperSprite = Sprite.Create (gameOverPaperTexture, new Rect (0, 0, gameOverPaperTexture.width, gameOverPaperTexture.height), new Vector2 (0.5f, 1f), pixelToUnit);
			
			//Sets gameover paper texture;
			gameOverPaper.sprite = gameOverPaperSprite;
			gameOverPaperMaterial.mainTexture = gameOverPaperTexture;

			//Deactivate neccessary gameobjects;
			pausedButton_Gameobject.SetActive (false);
			// Pause button and attack input are disabled so no input reaches gameplay behind the
			// panel.
			attackDetection.gameObject.SetActive (false);

			//Update ui;
			scoreToDisplay = score;

			//Save killcount;
			ObscuredPrefs.SetInt ("KillCounts", killCounts);

			// A new best is saved, sent to the leaderboard when signed in, and flagged with the
			// "new" marker. A score equal to the old best does not count.
			if (score > bestScore) {
				bestScore = score;
				ObscuredPrefs.SetInt ("BestScore", bestScore);

				if (PlayGameServices.isSignedIn ()) {
					PlayGameServices.submitScore ("LEADERBOARD_ID_BEST_SCORE", bestScore);
				}

				new_Gameobject.SetActive (true);
			} else {
				new_Gameobject.SetActive (false);
			}

			// The best combo follows the same rule as the best score, using currentBestCombo
			// collected by ComboSpawner.
			if (currentBestCombo > bestCombo) {
				bestCombo = currentBestCombo;
				ObscuredPrefs.SetInt ("BestCombo", bestCombo);

				if (PlayGameServices.isSignedIn ()) {
					PlayGameServices.submitScore ("LEADERBOARD_ID_BEST_COMBO", bestCombo);
				}

				newCombo_Gameobject.SetActive (true);
			} else {
				newCombo_Gameobject.SetActive (false);
			}

			// Playing the idle clip here sets a resting pose. State "1" then waits until neither
			// the idle nor the opening clip is running before starting the opening.
			gameOver_Gameobject.SetActive (true);
			//Resets animation;
			gameOver_Gameobject.animation.Play ("GameOver_" + screenType + "_Idle");
			Resources.UnloadUnusedAssets();
			
			gameOverCounter = "1";
			break;
		case "1":
			// Both clips must be stopped before the opening starts, so the panel never restarts
			// mid-animation.
			if (!gameOver_Gameobject.animation.IsPlaying ("GameOver_" + screenType + "_Idle") && !gameOver_Gameobject.animation.IsPlaying ("GameOver_" + screenType + "_Start")) {
				//Animating gameover ui;
				gameOver_Gameobject.animation.Play ("GameOver_" + screenType + "_Start");
				// GameOverDelay starts the medal clip half a second after the panel opening
				// begins.
				StartCoroutine (GameOverDelay ());
				gameOverCounter = "2";
			}
			break;
		case "2":
			// Starts the medal clip on the frame after the opening began. GameOverDelay starts it
			// again 0.5 s later when the score is positive.
			medal_Gameobject.animation.Play ("Medal_" + animationIndex + "_" + screenType);
			gameOverCounter = "3";
			break;
		case "3":
			// The score test comes first, so with no medal the clip lookup by index 0 is never
			// made. For a positive score this fires once the clip time reaches half its length,
			// for example 0.6 s into a 1.2 s clip.
			if (score > 0 && medal_Gameobject.animation["Medal_" + animationIndex + "_" + screenType].time >= medal_Gameobject.animation["Medal_" + animationIndex + "_" + screenType].length / 2f) {
				audioCounter = "2";
				gameOverCounter = "4";
			}
			break;
		}
	}

	/// <summary>
	/// Polled each frame of active play. Each check is skipped once its flag is set, and
	/// Achievement sets the flag on unlock, so each achievement fires at most once. Kill thresholds
	/// are 100, 1000 and 10000; combo thresholds are 50, 100 and 200.
	/// </summary>
	private void KillCounts () {
		if (!kills100Counter && killCounts >= 100) {
			Achievement ("6");
		}

		if (!kills1000Counter && killCounts >= 1000) {
			Achievement ("7");
		}

		if (!kills10000Counter && killCounts >= 10000) {
			Achievement ("8");
		}

		if (!noviceCounter && combo >= 50) {
			Achievement ("3");
		}

		if (!amateurCounter && combo >= 100) {
			Achievement ("4");
		}

		if (!proCounter && combo >= 200) {
			Achievement ("5");
		}
	}

	//Gameover delay;
	private IEnumerator GameOverDelay () {
		// Runs as a coroutine. WaitForSeconds uses scaled time, so it does not finish while
		// Time.timeScale is 0.
		yield return new WaitForSeconds (0.5f);
		
		if (score > 0) {
			medal_Gameobject.animation.Play ("Medal_" + animationIndex + "_" + screenType);
		}
	}
	
	//Checks for current screen type;
	private void ResolutionCheck () {
		// Exactly one branch runs, because both tests split at the same height-to-width ratio of
		// 1.72. Each branch empties shared textures, records screenType, sets one camera override,
		// picks the texture resolution, fills the menu positions and re-skins the menu, score and
		// game-over sprites from that layout's atlases.
		if (RunningWideScreen ()) {
			background.sprite = null;
			backgroundMaterial.mainTexture = null;
			menuWideScreenMaterial.mainTexture = null;
			menuNormalScreenMaterial.mainTexture = null;
			enemies_1Material.mainTexture = null;
			enemies_2Material.mainTexture = null;
			ninja_Material.mainTexture = null;
			particles_Material.mainTexture = null;

			pauseSprite.sprite = null;
			pause_Material.mainTexture = null;
			uiWideScreenMaterial.mainTexture = null;
			uiNormalScreenMaterial.mainTexture = null;

			screenType = "WideScreen";
			// A single override with Wildcard matching applies to every resolution. Wide screens
			// use StretchToFit.
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride = new tk2dCameraResolutionOverride[1];
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride [0] = new tk2dCameraResolutionOverride ();
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride [0].matchBy = tk2dCameraResolutionOverride.MatchByType.Wildcard;
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride [0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.StretchToFit;

			//Check texture type;
			if (Screen.height >= 1500) {
				// Example: a 1080x1920 portrait screen has height 1920, at least 1500, and gets
				// UHD at 200 pixels per unit. A 720x1280 screen gets HD at 100.
				textureType = "UHD";
				pixelToUnit = 200f;
			} else {
				textureType = "HD";
				pixelToUnit = 100f;
			}
			
			//Sets movement variable;
			spawnMaxX = 2.5f;
			spawnMinX = -2.5f;
			achievementButton_Start = new Vector2 (4f, -5.1f);
			achievementButton_End = new Vector2 (2.15f, -5.1f);
			creditButton_Start = new Vector2 (-5f, -4.7f);
			creditButton_End = new Vector2 (-1f, -4.7f);
			leaderboardButton_Start = new Vector2 (4f, -4.3f);
			leaderboardButton_End = new Vector2 (2.6f, -4.3f);
			ninja_Start = new Vector2 (0f, -10f);
			ninja_End = new Vector2 (0f, -1f);
			soundButton_Start = new Vector2 (4f, -3.3f);
			soundButton_End = new Vector2 (2.45f, -3.3f);
			startButton_Start = new Vector2 (-6f, -3.5f);
			startButton_End = new Vector2 (-0.5f, -3.5f);
			title_Start = new Vector2 (-0.3f, 8f);
			title_End = new Vector2 (-0.3f, 3f);
			pausedButton_Gameobject.transform.localPosition = new Vector2 (2.65f, 5.15f);
			scoreUI_Gameobject.transform.localPosition = Vector2.zero;

			//Find sprites attached to gameobject and change texture and size set by manual;
			tk2dSprite[] menuSprites = menu_Transform.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in menuSprites) {
				sprite.SetSprite (atlases[3], "Menu" + sprite.name + "_" + screenType);
			}

			tk2dSprite[] scoreUISprites = scoreUI_Gameobject.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in scoreUISprites) {
				// A child named "10" shows the "0" glyph. Every other child uses its own name as
				// the glyph.
				if (sprite.name == "10") {
					sprite.SetSprite (atlases[5], "0_" + screenType);
				} else {
					sprite.SetSprite (atlases[5], sprite.name + "_" + screenType);
				}
			}
			
			tk2dSprite[] gameOverSprites = gameOver_Gameobject.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in gameOverSprites) {
				// Only children tagged Number or Text are re-skinned. Numbers come from the digit
				// atlas and text from the game-over atlas.
				if (sprite.tag == "Number") {
					if (sprite.name == "10") {
						sprite.SetSprite (atlases[5], "0_" + screenType);
					} else {
						sprite.SetSprite (atlases[5], sprite.name + "_" + screenType);
					}
				}
				
				if (sprite.tag == "Text") {
					if (sprite.name == "CrownSprite") {
						// The child named CrownSprite uses the Best_ sprite instead of its own
						// name.
						sprite.SetSprite (atlases[7], "Best_" + screenType);
					} else {
						sprite.SetSprite (atlases[7], sprite.name + "_" + screenType);
					}
				}
			}

			pausedButton_Gameobject.GetComponent<tk2dSprite>().SetSprite(atlases[5], "PauseButton_" + screenType);
			Resources.UnloadUnusedAssets();
		}

		// The regular-screen branch widens the view to match a shorter screen and uses the
		// even-indexed atlases.
		if (RunningRegularScreen ()) {
			//Making the camera view bigger;
			float aspect = (4f / 3f) / ((float) Screen.height / Screen.width);
			// The root is scaled horizontally by 4/3 divided by the screen's height-to-width
			// ratio. For example, 800x1280 gives a ratio of 1.6 and a scale of about 0.833, while
			// 768x1024 gives exactly 1.
			transform.root.localScale = new Vector3 (aspect, 1f, 1f);
			scale = aspect;

			//Syncing with background;
			background.sprite = null;
			backgroundMaterial.mainTexture = null;
			menuWideScreenMaterial.mainTexture = null;
			menuNormalScreenMaterial.mainTexture = null;
			enemies_1Material.mainTexture = null;
			enemies_2Material.mainTexture = null;
			ninja_Material.mainTexture = null;
			particles_Material.mainTexture = null;

			pauseSprite.sprite = null;
			pause_Material.mainTexture = null;
			uiWideScreenMaterial.mainTexture = null;
			uiNormalScreenMaterial.mainTexture = null;
			
			screenType = "NormalScreen";
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride = new tk2dCameraResolutionOverride[1];
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride [0] = new tk2dCameraResolutionOverride ();
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride [0].matchBy = tk2dCameraResolutionOverride.MatchByType.Wildcard;
			// Regular screens fit the camera to height, and the root scale set above handles the
			// horizontal stretch.
			Camera.main.GetComponent<tk2dCamera>().resolutionOverride [0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitHeight;

			//Check texture type;
			if (Screen.height >= 1500) {
				textureType = "UHD";
				pixelToUnit = 200f;
			} else {
				textureType = "HD";
				pixelToUnit = 100f;
			}

			//Sets movement variable;
			spawnMaxX = 3.57f * scale;
			spawnMinX = -3.57f * scale;
			achievementButton_Start = new Vector2 (5f, -5.1f);
			achievementButton_End = new Vector2 (3f, -5.1f);
			creditButton_Start = new Vector2 (-7f, -4.5f);
			creditButton_End = new Vector2 (-1.3f, -4.7f);
			leaderboardButton_Start = new Vector2 (5f, -4.05f);
			leaderboardButton_End = new Vector2 (3.6f, -4.05f);
			ninja_Start = new Vector2 (0.4f, -10f);
			ninja_End = new Vector2 (0.4f, -0.5f);
			soundButton_Start = new Vector2 (5f, -2.75f);
			soundButton_End = new Vector2 (3.2f, -2.75f);
			startButton_Start = new Vector2 (-10f, -2.9f);
			startButton_End = new Vector2 (-0.5f, -2.9f);
			title_Start = new Vector2 (-0.3f, 8f);
			title_End = new Vector2 (-0.3f, 2.75f);
			pausedButton_Gameobject.transform.localPosition = new Vector2 (3.57f, 5f);
			scoreUI_Gameobject.transform.localPosition = new Vector2 (-0.5f, -0.2f);
			
			//Find sprites attached to gameobject and change texture and size set by manual;
			tk2dSprite[] menuSprites = menu_Transform.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in menuSprites) {
				sprite.SetSprite (atlases[2], "Menu" + sprite.name + "_" + screenType);
			}
			
			tk2dSprite[] scoreUISprites = scoreUI_Gameobject.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in scoreUISprites) {
				if (sprite.name == "10") {
					sprite.SetSprite (atlases[4], "0_" + screenType);
				} else {
					sprite.SetSprite (atlases[4], sprite.name + "_" + screenType);
				}
			}
			
			tk2dSprite[] gameOverSprites = gameOver_Gameobject.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in gameOverSprites) {
				if (sprite.tag == "Number") {
					if (sprite.name == "10") {
						sprite.SetSprite (atlases[4], "0_" + screenType);
					} else {
						sprite.SetSprite (atlases[4], sprite.name + "_" + screenType);
					}
				}
				
				if (sprite.tag == "Text") {
					if (sprite.name == "CrownSprite") {
						sprite.SetSprite (atlases[6], "Best_" + screenType);
					} else {
						sprite.SetSprite (atlases[6], sprite.name + "_" + screenType);
					}
				}
			}
			
			pausedButton_Gameobject.GetComponent<tk2dSprite>().SetSprite(atlases[4], "PauseButton_" + screenType);
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// Runs every frame of active play, including while the ultimate is active. A slow request "1"
	/// resets the timer and moves to "2", which holds slowSpeed at 0.5 for five seconds of plain
	/// deltaTime, then restores 1 and returns to "0". Speed-up runs only its own five-second timer
	/// here.
	/// </summary>
	private void PowerUp () {
		switch (powerUpSlowCounter) {
		case "0":
			// State "0" also restores slowSpeed to 1 if anything left it at another value.
			if (slowSpeed != 1f) {
				slowSpeed = 1f;
				powerUpSlowTimer = 0f;
			}
			break;
		case "1":
			powerUpSlowTimer = 0f;
			powerUpSlowCounter = "2";
			break;
		case "2":
			powerUpSlowTimer += Time.deltaTime;
			if (powerUpSlowTimer < 5f) {
				if (slowSpeed != 0.5f) {
					slowSpeed = 0.5f;
				}
			} else {
				slowSpeed = 1f;
				powerUpSlowTimer = 0f;
				powerUpSlowCounter = "0";
			}
			break;
		}

		switch (powerUpSpeedUpCounter) {
		case "0":
			
			break;
		case "1":
			powerUpSpeedUpTimer = 0f;
			powerUpSpeedUpCounter = "2";
			break;
		case "2":
			powerUpSpeedUpTimer += Time.deltaTime;
			if (powerUpSpeedUpTimer >= 5f) {
				powerUpSpeedUpTimer = 0f;
				powerUpSpeedUpCounter = "0";
			}
			break;
		}
	}

	/// <summary>
	/// Advances both spawn timers and the difficulty timer by deltaTime times slowSpeed, so the
	/// slow power-up halves the spawn rate; a 2-second spawnTime takes 4 real seconds while slowed.
	/// Difficulty bands are then applied, each due timer spawns one pooled enemy, and the power-up
	/// check runs last.
	/// </summary>
	private void SpawnEnemies () {
		spawnTimer += Time.deltaTime * slowSpeed;
		spawnTimer2 += Time.deltaTime * slowSpeed;
		difficultyTimer += Time.deltaTime * slowSpeed;

		// Every fifteenth enemy forces the power-up timer past its threshold below, so a power-up
		// spawns on this same frame.
		if (enemyCount >= 15) {
			powerUpSpawnTimer = 20f;
			enemyCount = 0;
		}
		
		// Difficulty rises every 15 seconds of slowed time. From 75 s on the split is 20 % small
		// ninjas, 40 % the second ninja pair, 20 % large monsters and 20 % the tiny monster.
		if (difficultyTimer < 15f) {
			basicNinja = 80;
			mediumNinja = 100;
			bigNinja = 101;
			tinyNinja = 101;
		}
		
		if (difficultyTimer >= 15f && difficultyTimer < 30f) {
			basicNinja = 55;
			mediumNinja = 95;
			bigNinja = 100;
			tinyNinja = 101;
		}
		
		if (difficultyTimer >= 30f && difficultyTimer < 45f) {
			basicNinja = 40;
			mediumNinja = 85;
			bigNinja = 95;
			tinyNinja = 100;
		}
		
		if (difficultyTimer >= 45f && difficultyTimer < 60f) {
			basicNinja = 30;
			mediumNinja = 85;
			bigNinja = 95;
			tinyNinja = 100;
		}
		
		if (difficultyTimer >= 60f && difficultyTimer < 75f) {
			basicNinja = 30;
			mediumNinja = 75;
			bigNinja = 90;
			tinyNinja = 100;
		}
		
		if (difficultyTimer >= 75f) {
			basicNinja = 20;
			mediumNinja = 60;
			bigNinja = 80;
			tinyNinja = 100;
		}

		if (spawnTimer >= spawnTime) {
			int spawnRandomizer = Random.Range (0, 100);
			string ninjaTypeRandomizer = null;
			// The roll from 0 to 99 is checked against the cumulative bounds. Example at 30–45 s
			// with bounds 40, 85 and 95: a roll of 90 is at least 85 and below 95, so it gives a
			// large monster of type 5 or 6.
			if (spawnRandomizer >= 0 && spawnRandomizer < basicNinja) {
				ninjaTypeRandomizer = Random.Range (1, 3).ToString ();
			}
			
			if (spawnRandomizer >= basicNinja && spawnRandomizer < mediumNinja) {
				ninjaTypeRandomizer = Random.Range (3, 5).ToString ();
			}
			
			if (spawnRandomizer >= mediumNinja && spawnRandomizer < bigNinja) {
				ninjaTypeRandomizer = Random.Range (5, 7).ToString ();
			}

			if (spawnRandomizer >= bigNinja && spawnRandomizer < 100) {
				// Random.Range(7, 8) always returns 7, the tiny monster.
				ninjaTypeRandomizer = Random.Range (7, 8).ToString ();
			}
			
			float xRandomizer = Random.Range (spawnMinX, spawnMaxX);
			// Enemies spawn above the screen at y 6.3, at a random x inside the layout's spawn
			// range.
			Transform newInstantiatedTransform = PoolManager.Pools["Spawner"].Spawn ("Enemy", new Vector3 (xRandomizer, 6.3f, 0f), Quaternion.Euler (Vector3.zero));
			newInstantiatedTransform.GetComponent<Enemy_AI>().layerOrder = layerOrder;
			enemyCount++;
			
			// Re-enables every part listed by Enemy_AI, because the skinning below switches
			// LegBack or BodyBack off and a pooled instance may be reused as a different type.
			foreach (Transform child in newInstantiatedTransform.GetComponent<Enemy_AI>().allTransform) {
				child.gameObject.SetActive (true);
			}
			
			tk2dSprite[] spritesInGameobject = newInstantiatedTransform.GetComponentsInChildren<tk2dSprite>();
			
			switch (ninjaTypeRandomizer) {
			case "1":
				// Each type sets a tag, a movement clip and its sprite-name prefix. Small ninjas
				// hide LegBack, and Shadow keeps its own sprite.
				newInstantiatedTransform.tag = "GreenNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "GreenNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "2":
				newInstantiatedTransform.tag = "BrownNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "BrownNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "3":
				newInstantiatedTransform.tag = "PinkNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "PinkNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "4":
				newInstantiatedTransform.tag = "PurpleNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "PurpleNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "5":
				newInstantiatedTransform.tag = "BlueMonster";
				newInstantiatedTransform.animation.Play ("Enemy_Big_2");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					
					// Both legs of the blue monster share one BlueMonster_Leg sprite.
					if (sprite.name == "RightLeg" || sprite.name == "LeftLeg") {
						sprite.SetSprite (atlases[1], "BlueMonster_Leg");
					} else if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[1], "BlueMonster_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "6":
				newInstantiatedTransform.tag = "RedMonster";
				newInstantiatedTransform.animation.Play ("Enemy_Big");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					// The red monster hides BodyBack instead of LegBack and gives LegBack a
					// RedMonster_ sprite.
					if (sprite.name == "RightLeg" || sprite.name == "LeftLeg") {
						sprite.SetSprite (atlases[1], "RedMonster_Leg");
					} else if (sprite.name != "BodyBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[1], "RedMonster_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "7":
				newInstantiatedTransform.tag = "YellowMonster";
				newInstantiatedTransform.animation.Play ("Enemy_Tiny");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[1], "YellowMonster_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			}

			spawnTimer = 0f;
			// The next spawn from this channel comes in 1 to 3.5 seconds.
			spawnTime = Random.Range (1f, 3.5f);
			// Each spawn moves the sort order down by 10, wrapping from below -70 back to 80.
			layerOrder -= 10;
			if (layerOrder < -70) {
				layerOrder = 80;
			}
		}

		// The second channel repeats the same selection and skinning. Only its timer range
		// differs, at 0.5 to 3 seconds.
		if (spawnTimer2 >= spawnTime2) {
			int spawnRandomizer = Random.Range (0, 100);
			string ninjaTypeRandomizer = null;
			if (spawnRandomizer >= 0 && spawnRandomizer < basicNinja) {
				ninjaTypeRandomizer = Random.Range (1, 3).ToString ();
			}
			
			if (spawnRandomizer >= basicNinja && spawnRandomizer < mediumNinja) {
				ninjaTypeRandomizer = Random.Range (3, 5).ToString ();
			}
			
			if (spawnRandomizer >= mediumNinja && spawnRandomizer < bigNinja) {
				ninjaTypeRandomizer = Random.Range (5, 7).ToString ();
			}
			
			if (spawnRandomizer >= bigNinja && spawnRandomizer < 100) {
				ninjaTypeRandomizer = Random.Range (7, 8).ToString ();
			}
			
			float xRandomizer = Random.Range (spawnMinX, spawnMaxX);
			Transform newInstantiatedTransform = PoolManager.Pools["Spawner"].Spawn ("Enemy", new Vector3 (xRandomizer, 6.3f, 0f), Quaternion.Euler (Vector3.zero));
			newInstantiatedTransform.GetComponent<Enemy_AI>().layerOrder = layerOrder;
			enemyCount++;
			
			foreach (Transform child in newInstantiatedTransform.GetComponent<Enemy_AI>().allTransform) {
				child.gameObject.SetActive (true);
			}
			
			tk2dSprite[] spritesInGameobject = newInstantiatedTransform.GetComponentsInChildren<tk2dSprite>();
			
			switch (ninjaTypeRandomizer) {
			case "1":
				newInstantiatedTransform.tag = "GreenNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "GreenNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "2":
				newInstantiatedTransform.tag = "BrownNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "BrownNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "3":
				newInstantiatedTransform.tag = "PinkNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "PinkNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "4":
				newInstantiatedTransform.tag = "PurpleNinja";
				newInstantiatedTransform.animation.Play ("Enemy_Small");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[0], "PurpleNinja_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "5":
				newInstantiatedTransform.tag = "BlueMonster";
				newInstantiatedTransform.animation.Play ("Enemy_Big_2");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					
					if (sprite.name == "RightLeg" || sprite.name == "LeftLeg") {
						sprite.SetSprite (atlases[1], "BlueMonster_Leg");
					} else if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[1], "BlueMonster_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "6":
				newInstantiatedTransform.tag = "RedMonster";
				newInstantiatedTransform.animation.Play ("Enemy_Big");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "RightLeg" || sprite.name == "LeftLeg") {
						sprite.SetSprite (atlases[1], "RedMonster_Leg");
					} else if (sprite.name != "BodyBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[1], "RedMonster_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			case "7":
				newInstantiatedTransform.tag = "YellowMonster";
				newInstantiatedTransform.animation.Play ("Enemy_Tiny");
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name == "BodyBack") {
						sprite.gameObject.SetActive (true);
					}
					if (sprite.name != "LegBack") {
						if (sprite.name != "Shadow") {
							sprite.SetSprite (atlases[1], "YellowMonster_" + sprite.name);
						}
					} else {
						sprite.gameObject.SetActive (false);
					}
				}
				break;
			}

			spawnTimer2 = 0f;
			spawnTime2 = Random.Range (0.5f, 3f);
			layerOrder -= 10;
			if (layerOrder < -70) {
				layerOrder = 80;
			}
		}
		
		//Power Ups;
		if (powerUpSpawnTimer >= 10f) {
			// Random.Range(7, 11) returns 7 to 10, one of four power-up kinds. The number only
			// selects the tag, and the tag doubles as the sprite name in atlas 0.
			string powerUpType = Random.Range (7, 11).ToString ();
			float xRandomizer = Random.Range (spawnMinX, spawnMaxX);
			Transform newInstantiatedTransform = PoolManager.Pools["Spawner"].Spawn ("PowerUp", new Vector3 (xRandomizer, 6.3f, 0f), Quaternion.Euler (Vector3.zero));
			// Sort order 90 draws power-ups above every enemy, whose orders stay between -70 and
			// 80.
			newInstantiatedTransform.GetComponent<Enemy_AI>().layerOrder = 90;

			tk2dSprite[] spritesInGameobject = newInstantiatedTransform.GetComponentsInChildren<tk2dSprite>();

			switch (powerUpType) {
			case "7":
				newInstantiatedTransform.tag = "PowerUp_Shuriken";
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name != "Shadow") {
						sprite.SetSprite (atlases[0], newInstantiatedTransform.tag);
					}
				}
				break;
				
			case "8":
				newInstantiatedTransform.tag = "PowerUp_Slow";
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name != "Shadow") {
						sprite.SetSprite (atlases[0], newInstantiatedTransform.tag);
					}
				}
				break;
				
			case "9":
				newInstantiatedTransform.tag = "PowerUp_SpeedUp";
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name != "Shadow") {
						sprite.SetSprite (atlases[0], newInstantiatedTransform.tag);
					}
				}
				break;
				
			case "10":
				newInstantiatedTransform.tag = "PowerUp_Ultimate";
				foreach (tk2dSprite sprite in spritesInGameobject) {
					if (sprite.name != "Shadow") {
						sprite.SetSprite (atlases[0], newInstantiatedTransform.tag);
					}
				}
				break;
			}
			powerUpSpawnTimer = 0f;
			powerUpSpawnTime = Random.Range (15, 40);
		}
	}

	//Unlock achievement;
	public static void Achievement (string counter) {
		// Static so other scripts can report achievements. Each id unlocks once: its flag is
		// checked, the service is told, and the flag is set and saved under its preference key.
		// Ids outside "1" to "12" do nothing.
		switch (counter) {
		case "1":
			if (!precisionCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_PRECISION", true);
				precisionCounter = true;
				ObscuredPrefs.SetBool ("Precision", true);
				counter = "0";
			}
			break;
		case "2":
			if (!barelySurvivedCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_BARELY_SURVIVED", true);
				barelySurvivedCounter = true;
				ObscuredPrefs.SetBool ("BarelySurvived", true);
				counter = "0";
			}
			break;
		case "3":
			if (!noviceCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_NOVICE_NINJA", true);
				noviceCounter = true;
				ObscuredPrefs.SetBool ("NoviceNinja", true);
				counter = "0";
			}
			break;
		case "4":
			if (!amateurCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_AMATEUR_NINJA", true);
				amateurCounter = true;
				ObscuredPrefs.SetBool ("AmateurNinja", true);
				counter = "0";
			}
			break;
		case "5":
			if (!proCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_PRO_NINJA", true);
				proCounter = true;
				ObscuredPrefs.SetBool ("ProNinja", true);
				counter = "0";
			}
			break;
		case "6":
			if (!kills100Counter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_100_KILLS", true);
				kills100Counter = true;
				ObscuredPrefs.SetBool ("100Kills", true);
				counter = "0";
			}
			break;
		case "7":
			if (!kills1000Counter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_1000_KILLS", true);
				kills1000Counter = true;
				ObscuredPrefs.SetBool ("1000Kills", true);
				counter = "0";
			}
			break;
		case "8":
			if (!kills10000Counter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_10000_KILLS", true);
				kills10000Counter = true;
				ObscuredPrefs.SetBool ("10000Kills", true);
				counter = "0";
			}
			break;
		case "9":
			if (!bronzeCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_BRONZE_MEDAL", true);
				bronzeCounter = true;
				ObscuredPrefs.SetBool ("BronzeMedal", true);
				counter = "0";
			}
			break;
		case "10":
			if (!silverCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_SILVER_MEDAL", true);
				silverCounter = true;
				ObscuredPrefs.SetBool ("SilverMedal", true);
				counter = "0";
			}
			break;
		case "11":
			if (!goldCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_GOLD_MEDAL", true);
				goldCounter = true;
				ObscuredPrefs.SetBool ("GoldMedal", true);
				counter = "0";
			}
			break;
		case "12":
			if (!platCounter) {
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_PLAT_MEDAL", true);
				platCounter = true;
				ObscuredPrefs.SetBool ("PlatMedal", true);
				counter = "0";
			}
			break;
		}
	}
	
	//Called whenever game is paused/resumed;
	private void OnApplicationPause (bool pauseStatus) {
		//Game is paused when user put to background;
		if (pauseStatus) {
			// Only active play in state "2" is paused. Backgrounding during the tutorial or any
			// other scene changes nothing here.
			if (currentScene == CurrentScene.Gameplay) {
				if (gameplayCounter == "2") {
					//Changing scene destination to pause;
					currentScene = CurrentScene.Pause;
					pauseCounter = "2";
					// Setting Time.timeScale to 0 freezes deltaTime-driven movement and spawning.
					// Paused then builds the screen through pauseCounter "2".
					Time.timeScale = 0f;
					
					//Pausing music;
					backgroundPlayer.Pause ();
				}
			}
		} else if (currentScene != CurrentScene.Pause) {
			// On return, time resumes unless the pause screen is showing, which keeps the game
			// frozen until it is left.
			Time.timeScale = 1f;
		}
	}

	//Check screen type;
	private bool RunningRegularScreen () {
		// A height-to-width ratio of 1.72 or less counts as regular. 768x1024 gives 1.33 and
		// 800x1280 gives 1.6, while 1080x1920 gives 1.78 and is wide.
		if ((float)Screen.height / Screen.width <= 1.72f) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// The exact complement of RunningRegularScreen, so ResolutionCheck always takes exactly one
	/// branch.
	/// </summary>
	private bool RunningWideScreen () {
		if ((float)Screen.height / Screen.width > 1.72f) {
			return true;
		} else {
			return false;
		}
	}
}
