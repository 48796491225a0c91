/*
 * Checks play within a round: the tutorial, backgrounds, the player's bounce, steering and wrap,
 * slashing and tearing enemies, scoring and combos, the spawn timers and mix, the four power-ups,
 * and the score counter. Most tests begin with Game.Play and use Game.Enemy and Game.Slash to
 * place an enemy and cut it. Spawns plays on while it records what appears and when. Because
 * Game.Menu sets the random seed to 7, the background and spawn sequences repeat from run to run.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// The first start shows tutorial 1 and saves HasTutorial 1, and a tap moves gameplayCounter
	/// from "1" to "2". A restart from the pause menu keeps "2" with no tutorial.
	/// </summary>
	[Fact]
	public void StartingARoundShowsTutorial1OnceAndARestartSkipsIt ()
	{
		string prefs = Game.NewPrefs ();
		Game.Menu (prefs: prefs);
		GameManager gm = Game.Manager;
		Scene.Tap ("StartButton");
		Scene.Frames (120);
		Assert.Equal ((CurrentScene.Gameplay, "1"), (GameManager.currentScene, GameManager.gameplayCounter));
		Assert.False (gm.mainMenuGameobject.activeSelf);
		Assert.Contains ("Gameplay/Enemies_1_Atlas_HD", Resources.loaded);
		Assert.Contains ("Gameplay/UI_WideScreen_Atlas_HD", Resources.loaded);
		Assert.Contains ("Tutorial/Tutorial_1_WideScreen_HD", Resources.loaded);
		Assert.Equal ("Tutorial_Idle", gm.tutorial_Gameobject.animation.Playing);
		Assert.Contains ("HasTutorial\t1", File.ReadAllLines (prefs));
		// A round begins at score 0 and combo -1, so the first kill brings the combo to 0.
		Assert.Equal ((0, -1, "0"), (GameManager.score, GameManager.combo, GameManager.powerUpSlowCounter));
		Scene.Tap ("AttackDetection");
		Scene.Frames (1);
		Assert.Equal ("2", GameManager.gameplayCounter);
		Assert.False (gm.tutorial_Gameobject.activeSelf);
		Assert.True (gm.pausedButton_Gameobject.activeSelf);

		Scene.Tap ("PauseButton");
		Scene.Frames (2);
		Scene.Tap ("RestartButton");
		Scene.Frames (2);
		Assert.Equal ("2", GameManager.gameplayCounter);
		Assert.False (gm.tutorial_Gameobject.activeSelf);

		Scene.Tap ("PauseButton");
		Scene.Frames (2);
		Scene.Tap ("MenuButton");
		Scene.Frames (300);
		// Clearing the load record first means any tutorial path found afterwards came from this
		// new start, which sets the counter back to "1".
		Resources.loaded.Clear ();
		Scene.Tap ("StartButton");
		Scene.Frames (120);
		Assert.Equal ("1", GameManager.gameplayCounter);
		Assert.Contains (Resources.loaded, path => path.StartsWith ("Tutorial/Tutorial_"));
	}

	/// <summary>
	/// Restarts eight times and reads the background path each round loads. Both lighting sprites
	/// must be on exactly when the background number is 1 or 3, and the sprite name uses the second
	/// underscore-separated field. With seed 7, three different backgrounds are expected.
	/// </summary>
	[Fact]
	public void EachRoundPicksABackgroundWithLightingFor1And3 ()
	{
		Game.Play ();
		HashSet<string> seen = new HashSet<string> ();
		for (int round = 0; round < 8; round++) {
			Resources.loaded.Clear ();
			Scene.Tap ("PauseButton");
			Scene.Frames (2);
			Scene.Tap ("RestartButton");
			Scene.Frames (2);
			string background = Resources.loaded.Find (path => path.StartsWith ("Gameplay/Backgrounds/Background_"));
			seen.Add (background);
			bool lit = background.Contains ("_1_") || background.Contains ("_3_");
			Assert.Equal (lit, Game.Manager.lighting_1.gameObject.activeSelf && Game.Manager.lighting_2.gameObject.activeSelf);
			if (lit)
				Assert.Equal ("Background_" + background.Split ('_')[1] + "_Lighting_WideScreen", Game.Manager.lighting_1.spriteName);
		}
		Assert.Equal (3, seen.Count);
	}

	[Fact]
	public void PlayerRisesLandsBouncesAndIsSteeredByTilt ()
	{
		Game.Play ();
		Transform player = Game.Player, shadow = Game.Manager.shadow_2.transform;
		float lowest = 10f, highest = -10f;
		bool bounced = false;
		for (int i = 0; i < 200; i++) {
			Scene.Frames (1);
			// Clamp serves as a running minimum: Clamp(y, -10, lowest) returns min(y, lowest)
			// while y stays above -10. For example, y -4.9 with lowest 10 gives -4.9. The next
			// line keeps the maximum in the same way.
			lowest = Mathf.Clamp (player.position.y, -10f, lowest);
			highest = Mathf.Clamp (player.position.y, highest, 10f);
			bounced |= Scene.player.GetComponent<tk2dSpriteAnimator> ().IsPlaying ("Jump");
		}
		Assert.True (Game.Manager.ground.activeSelf && bounced);
		Assert.Equal (-4.9f, lowest, 1);
		Assert.InRange (highest, 4.5f, 4.85f);

		// A left tilt of -0.5 must move the player more than one unit left in 20 frames, facing by
		// a positive x scale. A right tilt flips the scale negative.
		Scene.Tilt (-0.5f);
		float x = player.position.x;
		Scene.Frames (20);
		Assert.True (player.position.x < x - 1f);
		Assert.True (player.localScale.x > 0f);
		Scene.Tilt (0.5f);
		Scene.Frames (20);
		Assert.True (player.localScale.x < 0f);
		// The shadow follows the player's x. It is expected to be smaller high up than near the
		// ground.
		Assert.Equal (player.position.x, shadow.position.x, 3);
		while (player.position.y < 2f)
			Scene.Frames (1);
		float high = shadow.localScale.y;
		while (player.position.y > -4f)
			Scene.Frames (1);
		Assert.True (high < shadow.localScale.y);
	}

	/// <summary>
	/// Tilting fully right carries the player past x 2, where its mirror child and the second
	/// shadow switch on. After the wrap the player must land on the left side. With the default
	/// 1280 by 720 screen, the lower bound works out to about -2.865.
	/// </summary>
	[Fact]
	public void PlayerWrapsToTheOtherSideWithItsMirrorNearTheEdge ()
	{
		Game.Play ();
		Scene.Tilt (1f);
		Transform player = Game.Player;
		while (player.localPosition.x < 2f)
			Scene.Frames (1);
		Assert.True (Scene.player.childTransform.gameObject.activeSelf);
		Assert.True (Game.Manager.shadow_1.gameObject.activeSelf);
		while (player.localPosition.x > 0f)
			Scene.Frames (1);
		Assert.InRange (player.localPosition.x, -2.87f * 1.775f / (1280f / 720f), -2.6f);
	}

	/// <summary>
	/// Killing the purple ninja gives 1 kill, score 2 and combo 0. The torn halves are named
	/// GreenNinja_Left and GreenNinja_Right whatever the enemy type, with 50 to 100 blood drops.
	/// Within 240 frames the halves have burst into 10 to 20 body parts.
	/// </summary>
	[Fact]
	public void ASlashTearsAnEnemyInTwoThatBleedsAndBurstsAtTheGround ()
	{
		Game.Play ();
		Assert.True (Game.Slash (Game.Enemy ("PurpleNinja")));
		Assert.Equal ((1, 2, 0), (GameManager.killCounts, GameManager.score, GameManager.combo));
		Assert.Equal ((1, 1), (Game.Spawned ("GreenNinja_Left"), Game.Spawned ("GreenNinja_Right")));
		Assert.InRange (Game.Spawned ("Blood"), 50, 100);
		Assert.StartsWith ("Slash_", Game.Manager.playerAudio.clip.name);
		Assert.Equal ("Kill", Game.Manager.audioPlayer_1.clip.name);
		Scene.Frames (240);
		Assert.Equal (0, Game.Spawned ("GreenNinja_Left") + Game.Spawned ("GreenNinja_Right"));
		Assert.InRange (Game.Spawned ("BodyPart"), 10, 20);
	}

	/// <summary>
	/// Alternates yellow monsters and brown ninjas until five distinct cuts are seen or 40 kills
	/// pass. Each half is tagged with its body part, and yellow halves carry a Y_ prefix that is
	/// removed before the pair is stored.
	/// </summary>
	[Fact]
	public void EachOfTheFiveCutsTearsAnEnemyIntoItsOwnPair ()
	{
		Game.Play ();
		Dictionary<string, string> pairs = new Dictionary<string, string> ();
		for (int kill = 0; kill < 40 && pairs.Count < 5; kill++) {
			Game.Slash (Game.Enemy (kill % 2 == 0 ? "YellowMonster" : "BrownNinja"));
			string left = null, right = null;
			foreach (Transform t in Game.Pool.transform)
				if (t.gameObject.activeSelf && t.name == "GreenNinja_Left")
					left = t.tag;
				else if (t.gameObject.activeSelf && t.name == "GreenNinja_Right")
					right = t.tag;
			// Keying on the left tag means that a repeated cut overwrites its entry, so the count
			// rises only for new cuts.
			pairs[left.Replace ("Y_", "")] = right.Replace ("Y_", "");
			Assert.Equal (kill % 2 == 0, left.StartsWith ("Y_"));
		}
		Assert.Equal (new Dictionary<string, string> {
			{ "BodyPartLeft", "BodyPartRight" }, { "BodyPartHead", "BodyPartBody" }, { "BodyPartUpperBody", "BodyPartLowerBody" },
			{ "BodyPartUpperBodyLeft", "BodyPartLowerBodyRight" }, { "BodyPartLowerBodyLeft", "BodyPartUpperBodyRight" } }, pairs);
	}

	/// <summary>
	/// A blue monster survives two 10-frame slashes. Each hit layers the hit clip over the walk,
	/// plays a Hit_ sound and adds at least 10 blood drops, with 14 frames between hits. The third
	/// slash kills it for a score of 4 at combo 0.
	/// </summary>
	[Fact]
	public void BigMonstersTakeThreeHitsPlayTheirHitClipAndBleed ()
	{
		Game.Play ();
		Transform monster = Game.Enemy ("BlueMonster");
		for (int hit = 1; hit <= 2; hit++) {
			Assert.False (Game.Slash (monster, 10));
			Assert.True (monster.animation.IsPlaying ("Enemy_Big_2_Hit") && monster.animation.IsPlaying ("Enemy_Big_2"));
			Assert.StartsWith ("Hit_", Game.Manager.audioPlayer_2.clip.name);
			Assert.True (Game.Spawned ("Blood") >= 10 * hit);
			Scene.Frames (14);
		}
		Assert.True (Game.Slash (monster));
		Assert.Equal ((1, 4), (GameManager.killCounts, GameManager.score));
	}

	[Fact]
	public void EnemiesAreWorthTheirTypeTimesTheCombo ()
	{
		Game.Play ();
		int score = 0;
		// Each enemy gets up to three slashes so that the big ones die. The expected total adds
		// worth × max(1, combo) read after the kill. For example, green at combo 0 gives 1, brown
		// at combo 1 makes 2, and pink at combo 2 adds 4 for 6.
		foreach ((string tag, int worth) in new[] { ("GreenNinja", 1), ("BrownNinja", 1), ("PinkNinja", 2), ("PurpleNinja", 2), ("RedMonster", 4), ("YellowMonster", 25) }) {
			Transform enemy = Game.Enemy (tag);
			for (int slash = 0; slash < 3 && !Game.Slash (enemy); slash++)
				;
			score += worth * System.Math.Max (1, GameManager.combo);
			Assert.Equal (score, GameManager.score);
		}
	}

	[Fact]
	public void KillsInARowShowAComboPopUpAndAMissBreaksIt ()
	{
		Game.Play ();
		Game.Slash (Game.Enemy ("GreenNinja"));
		Transform second = Game.Enemy ("GreenNinja");
		// Twelve frames end the slash while the combo pop-up is still playing, with digit 1
		// showing and digit 2 hidden. It is gone 60 frames later.
		Game.Slash (second, 12);
		Assert.Equal ((1, 2), (GameManager.combo, GameManager.score));
		Transform popUp = Game.Pool.transform.FindChild ("Combo");
		Assert.Equal ("Combo_WideScreen", popUp.animation.Playing);
		Assert.Equal ("1_Combo_WideScreen", popUp.FindChild ("ComboText").FindChild ("1").GetComponent<tk2dSprite> ().spriteName);
		Assert.False (popUp.FindChild ("ComboText").FindChild ("2").gameObject.activeSelf);
		Scene.Frames (60);
		Assert.False (popUp.gameObject.activeSelf);

		// A tap with no enemy in reach breaks the combo back to -1, keeps the best at 1, and
		// replays the pop-up as broken.
		Game.Slash (null);
		Assert.Equal ((-1, 1), (GameManager.combo, GameManager.currentBestCombo));
		Assert.Equal ("ComboBroken_WideScreen", popUp.animation.Playing);
		Assert.True (popUp.gameObject.activeSelf);
	}

	/// <summary>
	/// After 240 frames there are 2 to 8 enemies, all from the four ninja tags of the opening mix.
	/// A red monster landing then ends the round, leaving a standing sprite with a 1.2 shadow and a
	/// parachute that rises and then disappears.
	/// </summary>
	[Fact]
	public void TwoTimersSpawnEnemiesAndALandedOneEndsTheRound ()
	{
		Game.Play ();
		Scene.Frames (240);
		int spawned = Game.Spawned ("Enemy");
		Assert.InRange (spawned, 2, 8);
		foreach (Transform t in Game.Pool.transform)
			if (t.gameObject.activeSelf)
				Assert.Contains (t.tag, new[] { "GreenNinja", "BrownNinja", "PinkNinja", "PurpleNinja" });

		Game.Enemy ("RedMonster", 2f, -4.7f);
		while (GameManager.currentScene == CurrentScene.Gameplay)
			Scene.Frames (1);
		Transform standing = Game.Pool.transform.FindChild ("EnemyStanding");
		Assert.Equal (CurrentScene.GameOver, GameManager.currentScene);
		Assert.Equal (("RedMonster_Standing_1", "RedMonster"), (standing.GetComponent<tk2dSprite> ().spriteName, standing.GetComponent<tk2dSpriteAnimator> ().Playing));
		Assert.Equal (1.2f, standing.FindChild ("Shadow").localScale.x);
		Transform parachute = Game.Pool.transform.FindChild ("Parachute");
		float y = parachute.position.y;
		Scene.Frames (10);
		Assert.True (parachute.position.y > y);
		Scene.Frames (60);
		Assert.False (parachute.gameObject.activeSelf);
	}

	/// <summary>
	/// An enemy placed at x 3.4, near the right edge, must move more than half a unit left within
	/// 20 frames.
	/// </summary>
	[Fact]
	public void EnemiesTurnAtTheScreenEdge ()
	{
		Game.Play ();
		Transform enemy = Game.Enemy ("PinkNinja", 3.4f, 3f);
		float x = enemy.position.x;
		Scene.Frames (20);
		Assert.True (enemy.position.x < x - 0.5f);
	}

	// Plays on as a player who keeps the field clear, noting each new enemy's tag by the second it came
	static List<(float, string)> Spawns (float seconds)
	{
		// Each enemy or power-up is recorded on the first frame it is active, at time frame ×
		// Host.FrameTime. Every 90th frame the pool and the seen set are both cleared. This stops
		// the field filling up, and a pooled transform reused later counts as a new spawn.
		List<(float, string)> spawns = new List<(float, string)> ();
		HashSet<Transform> seen = new HashSet<Transform> ();
		for (int frame = 0; frame < seconds / Host.FrameTime; frame++) {
			Scene.Frames (1);
			foreach (Transform t in Game.Pool.transform)
				if (t.gameObject.activeSelf && (t.name == "Enemy" || t.name == "PowerUp") && seen.Add (t))
					spawns.Add ((frame * Host.FrameTime, t.tag));
			if (frame % 90 == 89) {
				Game.Pool.DespawnAll ();
				seen.Clear ();
			}
		}
		return spawns;
	}

	/// <summary>
	/// In the first 15 seconds only ninjas and power-ups appear, and there are no yellow monsters
	/// before 30 seconds. Big monsters must appear between 15 and 30 seconds, and a yellow one must
	/// appear within 90. The tenth-of-a-second margins allow for frame rounding.
	/// </summary>
	[Fact]
	public void TheEnemyMixChangesEveryFifteenSeconds ()
	{
		Game.Play ();
		List<(float, string)> spawns = Spawns (90f);
		string[] ninjas = { "GreenNinja", "BrownNinja", "PinkNinja", "PurpleNinja" };
		bool big = false, tiny = false;
		foreach ((float second, string tag) in spawns) {
			if (second < 14.9f && !tag.StartsWith ("PowerUp"))
				Assert.Contains (tag, ninjas);
			if (second < 29.9f)
				Assert.NotEqual ("YellowMonster", tag);
			big |= second > 15.1f && second < 29.9f && (tag == "BlueMonster" || tag == "RedMonster");
			tiny |= tag == "YellowMonster";
		}
		Assert.True (big && tiny);
	}

	/// <summary>
	/// Every power-up must follow exactly 15 enemies since the last one, and at least one must
	/// appear within 40 seconds.
	/// </summary>
	[Fact]
	public void EveryFifteenthEnemyBringsAPowerUp ()
	{
		Game.Play ();
		List<(float, string)> spawns = Spawns (40f);
		int enemies = 0;
		foreach ((float second, string tag) in spawns)
			if (tag.StartsWith ("PowerUp")) {
				Assert.Equal (15, enemies);
				Assert.Contains (tag, new[] { "PowerUp_Shuriken", "PowerUp_Slow", "PowerUp_SpeedUp", "PowerUp_Ultimate" });
				enemies = 0;
			} else
				enemies++;
		Assert.Contains (spawns, spawn => spawn.Item2.StartsWith ("PowerUp"));
	}

	/// <summary>
	/// The shuriken power-up throws eight shuriken. A green ninja placed 1.5 units right of the
	/// third one is killed within 15 frames, and that shuriken is gone 180 frames later.
	/// </summary>
	[Fact]
	public void ShurikenPowerUpThrowsEightThatKillWhatTheyTouch ()
	{
		Game.Play ();
		Game.Slash (Game.Enemy ("PowerUp_Shuriken"), 7);
		Assert.Equal (8, Game.Spawned ("Shuriken_1") + Game.Spawned ("Shuriken_2") + Game.Spawned ("Shuriken_3") + Game.Spawned ("Shuriken_4")
			+ Game.Spawned ("Shuriken_5") + Game.Spawned ("Shuriken_6") + Game.Spawned ("Shuriken_7") + Game.Spawned ("Shuriken_8"));
		Assert.Equal ("Shuriken", Game.Manager.audioPlayer_2.clip.name);
		Transform shuriken = Game.Pool.transform.FindChild ("Shuriken_3");
		Transform target = Game.Pool.Spawn ("Enemy", shuriken.position + new Vector3 (1.5f, 0f, 0f), Quaternion.identity);
		target.tag = "GreenNinja";
		Scene.Frames (15);
		Assert.Equal (1, GameManager.killCounts);
		Scene.Frames (180);
		Assert.False (shuriken.gameObject.activeSelf);
	}

	/// <summary>
	/// Enemy speed is 0.5 with the counter at "2" right after the slash, and both are back to 1 and
	/// "0" after 300 frames.
	/// </summary>
	[Fact]
	public void SlowPowerUpHalvesEnemySpeedForFiveSeconds ()
	{
		Game.Play ();
		Game.Slash (Game.Enemy ("PowerUp_Slow"));
		Assert.Equal ((0.5f, "2"), (GameManager.slowSpeed, GameManager.powerUpSlowCounter));
		Scene.Frames (300);
		Assert.Equal ((1f, "0"), (GameManager.slowSpeed, GameManager.powerUpSlowCounter));
	}

	/// <summary>
	/// The jump must top 4.85, the upper end of the normal bounce checked earlier. The counter
	/// returns to "0" after 320 frames in all.
	/// </summary>
	[Fact]
	public void SpeedUpPowerUpMakesThePlayerJumpHigherForFiveSeconds ()
	{
		Game.Play ();
		Game.Slash (Game.Enemy ("PowerUp_SpeedUp"));
		Assert.Equal ("2", GameManager.powerUpSpeedUpCounter);
		float highest = -10f;
		for (int i = 0; i < 200; i++) {
			Scene.Frames (1);
			highest = Mathf.Clamp (Game.Player.position.y, highest, 10f);
		}
		Assert.True (highest > 4.85f);
		Scene.Frames (120);
		Assert.Equal ("0", GameManager.powerUpSpeedUpCounter);
	}

	/// <summary>
	/// Three enemies are placed around the field, and the slash uses clear set to false so they
	/// stay. The counter reads "1" while the power-up runs, and the test waits up to 300 frames for
	/// it to drop. All three are expected killed.
	/// </summary>
	[Fact]
	public void UltimatePowerUpSendsThePlayerThroughEveryEnemyKillingThemAll ()
	{
		Game.Play ();
		Transform power = Game.Enemy ("PowerUp_Ultimate");
		List<Transform> targets = new List<Transform> ();
		foreach ((string tag, float x, float y) in new[] { ("GreenNinja", 2.5f, 3f), ("RedMonster", -2.5f, 1f), ("PinkNinja", 2.5f, -1f) }) {
			Transform t = Game.Pool.Spawn ("Enemy", new Vector3 (x, y, 0f), Quaternion.identity);
			t.tag = tag;
			targets.Add (t);
		}
		Game.Slash (power, 8, false);
		Assert.Equal ("1", GameManager.powerUpUltimateCounter);
		for (int i = 0; i < 300 && GameManager.powerUpUltimateCounter == "1"; i++)
			Scene.Frames (1);
		Scene.Frames (2);
		Assert.Equal ("0", GameManager.powerUpUltimateCounter);
		Assert.Equal (3, GameManager.killCounts);
	}

	/// <summary>
	/// A power-up that lands breaks into 11 body parts without ending the round.
	/// </summary>
	[Fact]
	public void APowerUpThatLandsBreaksIntoPieces ()
	{
		Game.Play ();
		Transform power = Game.Enemy ("PowerUp_Slow", 2f, -4.8f);
		Scene.Frames (10);
		Assert.False (power.gameObject.activeSelf);
		Assert.Equal (11, Game.Spawned ("BodyPart"));
		Assert.Equal (CurrentScene.Gameplay, GameManager.currentScene);
	}

	/// <summary>
	/// Once score is set to 1234, the displayed value counts up to it over frames instead of
	/// jumping. The text shows 4 of its 10 digit children, 0.4 apart, with child "1" holding the
	/// lowest digit.
	/// </summary>
	[Fact]
	public void ScoreCountsUpShowingOnlyItsDigits ()
	{
		Game.Play ();
		GameManager.score = 1234;
		Scene.Frames (1);
		Assert.InRange (GameManager.scoreToDisplay, 1f, 1233f);
		Scene.Frames (120);
		Assert.Equal (1234f, GameManager.scoreToDisplay);
		Transform text = Game.Manager.scoreUI_Gameobject.transform.FindChild ("ScoreText");
		Assert.Equal (1.2f, text.localPosition.x, 3);
		for (int digit = 1; digit <= 10; digit++)
			Assert.Equal (digit <= 4, text.FindChild (digit.ToString ()).gameObject.activeSelf);
		for (int digit = 2; digit <= 4; digit++)
			Assert.Equal (0.4f, text.FindChild ((digit - 1).ToString ()).position.x - text.FindChild (digit.ToString ()).position.x, 3);
		Assert.Equal ("4_WideScreen", text.FindChild ("1").GetComponent<tk2dSprite> ().spriteName);
		Assert.Equal ("1_WideScreen", text.FindChild ("4").GetComponent<tk2dSprite> ().spriteName);
	}
}
