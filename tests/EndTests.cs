/*
 * Drives full rounds through the Game and Scene helpers and checks what happens when play stops:
 * pausing and resuming, the end of a round and its game-over panel, medal tiers, achievements, and
 * when the ad banner shows. Each test starts from Game.Menu or Game.Play, advances by taps and
 * frame counts, and then reads GameManager statics and the records kept by PlayGameServices,
 * AdmobAd and Resources. These records are static and shared between tests. Game.Menu clears the
 * Play Games scores and achievements each time, and parallel test runs are turned off for the
 * assembly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests
{
	/// <summary>
	/// Pausing sets the time scale to 0, yet the panel still moves from Pause_Start to Pause_Idle.
	/// The panel animation therefore has to run on unscaled time, while the player, which follows
	/// the time scale, must not move.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAndPlaysItsPanelInRealTime ()
	{
		Game.Play ();
		GameManager gm = Game.Manager;
		Scene.Tap ("PauseButton");
		Scene.Frames (1);
		Assert.Equal ((CurrentScene.Pause, 0f), (GameManager.currentScene, Time.timeScale));
		Assert.True (AdmobAd.Instance ().bannerShown);
		Assert.Contains ("Pause/ResumeButton_WideScreen_HD", Resources.loaded);
		Assert.NotNull (gm.pauseSprite.sprite);
		Assert.Equal ("Pause_Start", gm.pause_Gameobject.animation.Playing);
		// The position is read after the pause has taken hold, so 35 more frames must leave it
		// exactly equal.
		Vector3 position = Game.Player.position;
		Scene.Frames (35);
		Assert.Equal (position, Game.Player.position);
		Assert.Equal ("Pause_Idle", gm.pause_Gameobject.animation.Playing);

		Scene.Tap ("ResumeButton");
		Scene.Frames (2);
		Assert.Equal ((CurrentScene.Gameplay, 1f), (GameManager.currentScene, Time.timeScale));
		Assert.False (gm.pause_Gameobject.activeSelf || AdmobAd.Instance ().bannerShown);
		// Once the time scale is back to 1 the player moves again, so the saved position no longer
		// matches.
		Assert.NotEqual (position, Game.Player.position);

		// Sending the app to the background during play pauses it just as a tap on the button
		// does. Returning to the foreground must keep the game paused until Resume is tapped.
		Scene.Background (true);
		Scene.Frames (1);
		Assert.Equal ((CurrentScene.Pause, 0f), (GameManager.currentScene, Time.timeScale));
		Assert.Equal ("Pause_Idle", gm.pause_Gameobject.animation.Playing);
		Scene.Background (false);
		Scene.Frames (1);
		Assert.Equal ((CurrentScene.Pause, 0f), (GameManager.currentScene, Time.timeScale));
		Scene.Tap ("ResumeButton");
		Scene.Frames (2);
		// A fresh pause restarts the panel at Pause_Start rather than resuming from its idle loop.
		Scene.Tap ("PauseButton");
		Scene.Frames (1);
		Assert.Equal ("Pause_Start", gm.pause_Gameobject.animation.Playing);
		// MenuButton takes the game back to the menu with the time scale at 1, and hides both the
		// pause panel and the player's object. The 300 frames cover the whole move back.
		Scene.Tap ("MenuButton");
		Scene.Frames (300);
		Assert.Equal ((CurrentScene.Menu, 1f), (GameManager.currentScene, Time.timeScale));
		Assert.True (gm.mainMenuGameobject.activeSelf);
		Assert.False (gm.pause_Gameobject.activeSelf || gm.mainCharacterTransform.gameObject.activeSelf);
	}

	/// <summary>
	/// Uses its own prefs file, so the saved bests can be read back as tab-separated key and value
	/// lines.
	/// </summary>
	[Fact]
	public void GameOverShowsTheMedalAndNumbersSavesAndSubmitsTheBests ()
	{
		string prefs = Game.NewPrefs ();
		Game.Play (prefs);
		GameManager gm = Game.Manager;
		// Each enemy is worth its type value times max(1, combo), and combo starts a round at -1.
		// So the pink ninja scores 2 × 1 at combo 0 and the purple scores 2 × 1 at combo 1, for a
		// score of 4 and a combo of 1.
		Game.Slash (Game.Enemy ("PinkNinja"));
		Game.Slash (Game.Enemy ("PurpleNinja"));
		int score = GameManager.score;
		Assert.Equal ((4, 1), (score, GameManager.combo));
		// A green ninja placed at y -4.8 lands almost at once and ends the round. The loop waits
		// for as many frames as the landing takes, and 90 more let the panel finish.
		Game.Enemy ("GreenNinja", 2f, -4.8f);
		while (GameManager.currentScene == CurrentScene.Gameplay)
			Scene.Frames (1);
		Scene.Frames (90);
		// A score of 4 is in the bronze band below 200, so the test expects a bronze medal with
		// one star.
		Assert.True (gm.gameOver_Gameobject.activeSelf && gm.medal_Gameobject.activeSelf);
		Assert.Equal (Vector3.one, gm.gameOver_Gameobject.transform.localScale);
		Assert.Contains ("Medal/BronzeMedals_WideScreen_Atlas_HD", Resources.loaded);
		Assert.Contains ("GameOver/GameOver_Paper_WideScreen_HD", Resources.loaded);
		Assert.Equal ("Bronze_Medal_WideScreen", gm.medal_Gameobject.transform.FindChild ("Medal").GetComponent<tk2dSprite> ().spriteName);
		Assert.Equal ("Bronze_Star_WideScreen", gm.star_1.GetComponent<tk2dSprite> ().spriteName);
		Assert.False (gm.star_2.activeSelf);
		Assert.Equal (("Medal", "GameOver"), (gm.audioPlayer_1.clip.name, gm.audioPlayer_3.clip.name));
		// Both New markers show because 4 and 1 beat the bests of a fresh prefs file.
		Assert.True (gm.new_Gameobject.activeSelf && gm.newCombo_Gameobject.activeSelf);
		// The best score reaches the leaderboard as a long.
		Assert.Equal (4L, PlayGameServices.scores["LEADERBOARD_ID_BEST_SCORE"]);
		string[] saved = File.ReadAllLines (prefs);
		Assert.Contains ("BestScore\t4", saved);
		Assert.Contains ("BestCombo\t1", saved);
		Assert.Contains ("KillCounts\t2", saved);
		// The four number rows are expected one unit apart, from y 2 down to -1. The crown on the
		// best-combo row sits at that row's height.
		Transform[] numbers = new[] { "GameOverScoreText", "GameOverComboText", "GameOverBestScoreText", "GameOverBestComboText" }.Select (n => Host.Find (n).transform).ToArray ();
		Assert.Equal (new[] { 2f, 1f, 0f, -1f }, numbers.Select (t => t.position.y));
		Assert.Equal (numbers[3].position.y, numbers[3].GetComponent<GameOverBestComboText> ().crown.position.y);
		// Child "1" holds the lowest digit. The best score of 0 has a single digit, so child "2"
		// of its row stays hidden.
		Assert.Equal ("4_WideScreen", numbers[0].FindChild ("1").GetComponent<tk2dSprite> ().spriteName);
		Assert.Equal ("1_WideScreen", numbers[3].FindChild ("1").GetComponent<tk2dSprite> ().spriteName);
		Assert.False (numbers[2].FindChild ("2").gameObject.activeSelf);

		// Retry starts a new round at score 0 with the panel gone. A second landing ends it with
		// no new best, so neither the New marker nor the medal shows.
		Scene.Tap ("Retry");
		Scene.Frames (30);
		Assert.Equal ((CurrentScene.Gameplay, 0), (GameManager.currentScene, GameManager.score));
		Assert.False (gm.gameOver_Gameobject.activeSelf);
		Game.Enemy ("GreenNinja", 2f, -4.8f);
		Scene.Frames (90);
		Assert.Equal (CurrentScene.GameOver, GameManager.currentScene);
		Assert.False (gm.new_Gameobject.activeSelf || gm.medal_Gameobject.activeSelf);
		// No exception may have been recorded by the host across both rounds.
		Assert.Empty (Host.exceptions);
		Scene.Tap ("Menu");
		Scene.Frames (300);
		Assert.Equal (CurrentScene.Menu, GameManager.currentScene);
		Assert.False (gm.gameOver_Gameobject.activeSelf);
	}

	/// <summary>
	/// Each row is a score at the edge of a band. 199 and 200 are both bronze, but 200 earns a
	/// second star, and 1000, 4000 and 10000 each open a new tier at one star. Setting the score
	/// and scene directly skips play, 60 frames let the panel animate, and Retry clears it before
	/// the next row.
	/// </summary>
	[Fact]
	public void MedalTierAndStarsFollowTheScoreBands ()
	{
		Game.Play ();
		GameManager gm = Game.Manager;
		foreach ((int score, string tier, int stars) in new[] { (199, "Bronze", 1), (200, "Bronze", 2), (999, "Bronze", 5), (1000, "Silver", 1), (3999, "Silver", 5),
			(4000, "Gold", 1), (9999, "Gold", 5), (10000, "Plat", 1), (19600, "Plat", 5) }) {
			GameManager.score = score;
			GameManager.currentScene = CurrentScene.GameOver;
			Scene.Frames (60);
			Assert.Equal ((tier + "Medals_WideScreen", tier + "_Medal_WideScreen"),
				(gm.medal_Gameobject.transform.FindChild ("Medal").GetComponent<tk2dSprite> ().Collection.name, gm.medal_Gameobject.transform.FindChild ("Medal").GetComponent<tk2dSprite> ().spriteName));
			// The star count is taken over all five star objects, and it also names the medal
			// animation that should play.
			Assert.Equal (stars, new[] { gm.star_1, gm.star_2, gm.star_3, gm.star_4, gm.star_5 }.Count (star => star.activeSelf));
			Assert.Equal ("Medal_" + stars + "_WideScreen", gm.medal_Gameobject.animation.Playing);
			Scene.Tap ("Retry");
			Scene.Frames (2);
		}
		// Each medal achievement is expected once, in the order its tier was first reached in the
		// loop.
		Assert.Equal (new[] { "ACHIEVEMENT_ID_BRONZE_MEDAL", "ACHIEVEMENT_ID_SILVER_MEDAL", "ACHIEVEMENT_ID_GOLD_MEDAL", "ACHIEVEMENT_ID_PLAT_MEDAL" },
			PlayGameServices.achievements.Where (id => id.EndsWith ("_MEDAL")).ToArray ());
	}

	/// <summary>
	/// Calls achievements "1" to "12" twice each. Play Games must receive only 12 entries, all
	/// different, and each key must be saved with value 1.
	/// </summary>
	[Fact]
	public void EachAchievementUnlocksOnceIsReportedAndSaved ()
	{
		string prefs = Game.NewPrefs ();
		Game.Menu (prefs: prefs);
		for (int round = 0; round < 2; round++)
			for (int i = 1; i <= 12; i++)
				GameManager.Achievement (i.ToString ());
		Assert.Equal (12, PlayGameServices.achievements.Distinct ().Count ());
		Assert.Equal (12, PlayGameServices.achievements.Count);
		string[] saved = File.ReadAllLines (prefs);
		foreach (string key in new[] { "Precision", "BarelySurvived", "NoviceNinja", "AmateurNinja", "ProNinja", "100Kills", "1000Kills", "10000Kills",
			"BronzeMedal", "SilverMedal", "GoldMedal", "PlatMedal" })
			Assert.Contains (key + "\t1", saved);
		Game.Menu (prefs: prefs);
		// Loading the menu again from the same file must set the unlocked flags back from it, as
		// four of the counter statics show.
		Assert.True (GameManager.precisionCounter && GameManager.proCounter && GameManager.kills10000Counter && GameManager.platCounter);
	}

	/// <summary>
	/// Kill count 99 and combo 49 are one short of the thresholds, so a single kill brings them to
	/// 100 and 50. Held at y -4.5, just above the ground, the kill is also expected to report
	/// Barely Survived, in the order listed.
	/// </summary>
	[Fact]
	public void AchievementsComeFromKillsCombosPrecisionAndAKillNearTheGround ()
	{
		Game.Play ();
		GameManager.killCounts = 99;
		GameManager.combo = 49;
		Game.Slash (Game.Enemy ("GreenNinja"), 24, true, -4.5f);
		Scene.Frames (2);
		Assert.Equal (new[] { "ACHIEVEMENT_ID_BARELY_SURVIVED", "ACHIEVEMENT_ID_100_KILLS", "ACHIEVEMENT_ID_NOVICE_NINJA" }, PlayGameServices.achievements);

		// Five green ninjas spawned at the top are moved onto the player before each one-frame
		// tap, with clear set to false so none is despawned. This repeats for up to 40 taps or
		// until all five are gone, and Precision is expected afterwards.
		Transform[] five = new Transform[5];
		for (int i = 0; i < 5; i++) {
			five[i] = Game.Pool.Spawn ("Enemy", new Vector3 (0f, 3f, 0f), Quaternion.identity);
			five[i].tag = "GreenNinja";
		}
		Scene.Frames (7);
		for (int i = 0; i < 40 && five.Any (enemy => enemy.gameObject.activeSelf); i++) {
			foreach (Transform enemy in five)
				if (enemy.gameObject.activeSelf)
					enemy.position = Game.Player.position;
			Game.Slash (null, 1, false);
		}
		Scene.Frames (10);
		Assert.Contains ("ACHIEVEMENT_ID_PRECISION", PlayGameServices.achievements);
	}

	/// <summary>
	/// Game.Play loads the menu a second time after Game.Menu, so a single listener of each kind
	/// means a reload does not add duplicates.
	/// </summary>
	[Fact]
	public void AdsLoadABannerWhenTheInterstitialFailsShownOutsidePlayOnly ()
	{
		Game.Menu ();
		Game.Play ();
		Assert.Equal ((AdmobAd.BannerAdType.SMART_BANNER, AdmobAd.AdLayout.BOTTOM), (AdmobAd.Instance ().bannerType, AdmobAd.Instance ().bannerLayout));
		Assert.Single (Host.FindAll ("AdmobAdListener"));
		Assert.Single (Host.FindAll ("ChartboostAdListener"));
		// During play an explicit request must still leave the banner hidden. The banner shows on
		// pause, hides on resume, and shows again at game over.
		AdmobAd.Instance ().ShowBannerAd ();
		Assert.False (AdmobAd.Instance ().bannerShown);
		Scene.Tap ("PauseButton");
		Scene.Frames (1);
		Assert.True (AdmobAd.Instance ().bannerShown);
		Scene.Tap ("ResumeButton");
		Scene.Frames (1);
		Assert.False (AdmobAd.Instance ().bannerShown);
		Game.Enemy ("GreenNinja", 2f, -4.8f);
		Scene.Frames (90);
		Assert.True (AdmobAd.Instance ().bannerShown);
		// The banner of game over is still up in the frame that Retry starts play: an ad received then hides it
		Scene.Tap ("Retry");
		Assert.Equal ((CurrentScene.Gameplay, true), (GameManager.currentScene, AdmobAd.Instance ().bannerShown));
		AdmobAdAgent.OnReceiveAd ();
		Assert.False (AdmobAd.Instance ().bannerShown);
		Scene.Frames (30);
		Scene.Tap ("PauseButton");
		Scene.Frames (1);
		// Leaving play through the pause menu must bring the banner back on the menu.
		Scene.Tap ("MenuButton");
		Scene.Frames (300);
		Assert.Equal (CurrentScene.Menu, GameManager.currentScene);
		Assert.True (AdmobAd.Instance ().bannerShown);
	}
}
