/*
 * Turns the first touch into gameplay, menu and pause actions by raycasting from the touch point
 * and reading the name of the object hit. The object this script sits on follows the finger in
 * world space and is parked far away on release. Actions work by writing shared GameManager fields
 * (scene, counters, mute) and Time.timeScale. A press on AttackDetection calls
 * mainController.TouchControl, and every named button acts on release.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class ButtonDetection : MonoBehaviour
{
	private Transform selfTransform;

	/// <summary>
	/// Kept between frames; only the Begin and Ended states lead to actions below, while inTouch
	/// just marks a held finger.
	/// </summary>
	private touchPhase touchState;

	public MainController mainController;

	private void Start()
	{
		selfTransform = transform;
	}

	private void Update()
	{
		FingerDetection();
	}

	/// <summary>
	/// Only touch 0 is read, and a touch has one phase per frame, so at most one of the three phase
	/// blocks below runs each frame.
	/// </summary>
	private void FingerDetection()
	{
		if (Input.touchCount != 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				touchState = touchPhase.Begin;
				selfTransform.position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				// Touch positions carry no depth, so the converted point is forced onto the z = 0
				// plane.
				selfTransform.position = new Vector3(selfTransform.position.x, selfTransform.position.y, 0f);
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				touchState = touchPhase.inTouch;
				selfTransform.position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				selfTransform.position = new Vector3(selfTransform.position.x, selfTransform.position.y, 0f);
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				touchState = touchPhase.Ended;
				// Moves the object far outside the view on release so it no longer overlaps any
				// button collider.
				selfTransform.position = new Vector3(1000f, 1000f, 0f);
			}
			RaycastHit hitInfo;
			// The ray uses this frame's touch position, so a release acts on whatever lies under
			// the finger where it lifted; touches over empty space do nothing.
			if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hitInfo))
			{
				return;
			}
			switch (touchState)
			{
			case touchPhase.Begin:
				// An attack fires on the press, only in gameplay, when gameplayCounter is not "1"
				// and powerUpUltimateCounter is "0".
				if (GameManager.currentScene == CurrentScene.Gameplay && GameManager.gameplayCounter != "1" && GameManager.powerUpUltimateCounter == "0" && hitInfo.transform.name == "AttackDetection")
				{
					mainController.TouchControl();
				}
				break;
			case touchPhase.Ended:
				// In gameplay with gameplayCounter "1", lifting the finger on AttackDetection
				// advances it to "2" rather than attacking.
				if (GameManager.currentScene == CurrentScene.Gameplay && GameManager.gameplayCounter == "1" && hitInfo.transform.name == "AttackDetection")
				{
					GameManager.gameplayCounter = "2";
				}
				// These checks run before the name switch; AttackDetection has no case there, so
				// nothing else fires for it.
				if (GameManager.currentScene == CurrentScene.Credits && hitInfo.transform.name == "AttackDetection")
				{
					GameManager.currentScene = CurrentScene.Menu;
				}
				switch (hitInfo.transform.name)
				{
				case "AchievementButton":
					// When not signed in, authentication is requested and the achievements view is
					// requested straight after, in the same frame.
					if (PlayGameServices.isSignedIn())
					{
						PlayGameServices.showAchievements();
					}
					else
					{
						PlayGameServices.authenticate();
						PlayGameServices.showAchievements();
					}
					break;
				case "CreditButton":
					GameManager.audioCounter = "3";
					GameManager.currentScene = CurrentScene.Credits;
					break;
				case "LeaderboardButton":
					if (PlayGameServices.isSignedIn())
					{
						PlayGameServices.showLeaderboards();
					}
					else
					{
						PlayGameServices.authenticate();
						PlayGameServices.showLeaderboards();
					}
					break;
				case "SoundButton":
					// Toggles between "0" and "1"; "2" maps to "1" and "3" to "0", and the new
					// value is stored under the Mute key through ObscuredPrefs.
					switch (GameManager.muteCounter)
					{
					case "0":
						GameManager.muteCounter = "1";
						ObscuredPrefs.SetString("Mute", "1");
						break;
					case "1":
						GameManager.muteCounter = "0";
						ObscuredPrefs.SetString("Mute", "0");
						break;
					case "2":
						GameManager.muteCounter = "1";
						ObscuredPrefs.SetString("Mute", "1");
						break;
					case "3":
						GameManager.muteCounter = "0";
						ObscuredPrefs.SetString("Mute", "0");
						break;
					}
					break;
				case "StartButton":
					GameManager.audioCounter = "3";
					// No scene change happens here; it only sets menuCounter to "2" and the
					// destination name "Gameplay".
					AdmobAd.Instance().HideBannerAd();
					GameManager.menuCounter = "2";
					GameManager.sceneDestination = "Gameplay";
					break;
				case "PauseButton":
					GameManager.audioCounter = "3";
					// Freezing timeScale stops time-scaled updates; Resume, Restart, Retry and
					// both menu buttons set it back to 1.
					Time.timeScale = 0f;
					GameManager.currentScene = CurrentScene.Pause;
					break;
				case "ResumeButton":
					GameManager.audioCounter = "3";
					AdmobAd.Instance().HideBannerAd();
					Time.timeScale = 1f;
					GameManager.currentScene = CurrentScene.Gameplay;
					break;
				case "RestartButton":
					GameManager.audioCounter = "3";
					Time.timeScale = 1f;
					// Resetting gameplayCounter to "0" is what separates a restart from Resume,
					// which keeps the current counter.
					GameManager.gameplayCounter = "0";
					GameManager.currentScene = CurrentScene.Gameplay;
					break;
				// Same effect as RestartButton.
				case "Retry":
					GameManager.audioCounter = "3";
					Time.timeScale = 1f;
					GameManager.gameplayCounter = "0";
					GameManager.currentScene = CurrentScene.Gameplay;
					break;
				case "MenuButton":
					GameManager.audioCounter = "3";
					Time.timeScale = 1f;
					GameManager.menuCounter = "0";
					GameManager.currentScene = CurrentScene.Menu;
					break;
				// Same effect as MenuButton.
				case "Menu":
					GameManager.audioCounter = "3";
					Time.timeScale = 1f;
					GameManager.menuCounter = "0";
					GameManager.currentScene = CurrentScene.Menu;
					break;
				// Same effect as LeaderboardButton.
				case "Leaderboard":
					if (PlayGameServices.isSignedIn())
					{
						PlayGameServices.showLeaderboards();
					}
					else
					{
						PlayGameServices.authenticate();
						PlayGameServices.showLeaderboards();
					}
					break;
				}
				break;
			}
		}
	}
}
