/*
 * Checks the main menu: its art, music and moving pieces, the sound toggle saved to prefs, the
 * credits screen, the Play Games buttons, and the press scaling of a button. Tests start the scene
 * directly or through Game.Menu and read the results from GameManager fields.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// A 768 by 1024 screen selects the NormalScreen art. At 245 frames the ninja is still in its
	/// start animation below y -5, and by 600 frames the buttons and title have reached their
	/// places, checked to within 0.05.
	/// </summary>
	[Fact]
	public void MainMenuLoadsItsArtPlaysMusicAndMovesIn ()
	{
		Scene.Start (768, 1024, Game.NewPrefs ());
		Scene.Frames (245);
		GameManager gm = Game.Manager;
		Assert.Equal ("Menu_Ninja_NormalScreen_Start", gm.ninja_Transform.animation.Playing);
		Assert.True (gm.ninja_Transform.localPosition.y < -5f);
		Scene.Frames (355);
		Assert.Contains ("Menu/Backgrounds/MenuBackground_NormalScreen_HD", Resources.loaded);
		Assert.NotNull (gm.menuNormalScreenMaterial.mainTexture);
		Assert.Equal (("Menu", true), (gm.backgroundPlayer.clip.name, gm.backgroundPlayer.isPlaying));
		Assert.InRange (gm.background.color.a, 0.95f, 1f);
		Assert.Equal (new Vector2 (-0.5f, -2.9f), (Vector2)gm.startButton_Transform.localPosition, new VectorComparer ());
		Assert.Equal (new Vector2 (3f, -5.1f), (Vector2)gm.achievementButton_Transform.localPosition, new VectorComparer ());
		Assert.Equal (new Vector2 (-0.3f, 2.75f), (Vector2)gm.title_Transform.localPosition, new VectorComparer ());
		Assert.Equal ("Menu_Ninja_NormalScreen_Idle", gm.ninja_Transform.animation.Playing);
	}

	[Fact]
	public void SoundButtonFlipsMuteAndSavesIt ()
	{
		// Each tap flips mute on all five audio sources and writes Mute as 1 or 0 to the prefs
		// file.
		string prefs = Game.NewPrefs ();
		Game.Menu (prefs: prefs);
		GameManager gm = Game.Manager;
		Scene.Tap ("SoundButton");
		Scene.Frames (1);
		Assert.True (gm.muteGameobject.activeSelf);
		foreach (AudioSource source in new[] { gm.audioPlayer_1, gm.audioPlayer_2, gm.audioPlayer_3, gm.backgroundPlayer, Scene.player.audioPlayer })
			Assert.True (source.mute);
		Assert.Contains ("Mute\t1", File.ReadAllLines (prefs));
		Scene.Tap ("SoundButton");
		Scene.Frames (1);
		Assert.False (gm.muteGameobject.activeSelf);
		Assert.False (gm.backgroundPlayer.mute || gm.audioPlayer_1.mute || gm.playerAudio.mute);
		Assert.Contains ("Mute\t0", File.ReadAllLines (prefs));
	}

	[Fact]
	public void CreditsShowAndATapReturnsToTheMenu ()
	{
		Game.Menu ();
		GameManager gm = Game.Manager;
		Scene.Tap ("CreditButton");
		Scene.Frames (3);
		Assert.Equal (CurrentScene.Credits, GameManager.currentScene);
		Assert.Equal ("Credit_Start", gm.credits_Gameobject.animation.Playing);
		Assert.NotNull (gm.creditsSprite.sprite);
		Assert.Contains ("Credits/Credits_WideScreen_HD", Resources.loaded);
		// A tap on the attack detection area leaves the credits, and the credits texture is
		// expected to be released.
		Scene.Tap ("AttackDetection");
		Scene.Frames (2);
		Assert.Equal (CurrentScene.Menu, GameManager.currentScene);
		Assert.False (gm.credits_Gameobject.activeSelf || gm.attackDetection.activeSelf);
		Assert.Null (gm.credits_Material.mainTexture);
	}

	[Fact]
	public void PlayGamesSignsInAtStartAndShowsLeaderboardsAndAchievements ()
	{
		// Console output goes to a StringWriter so that the two button messages can be checked.
		// Signing out between the taps shows that the achievement button signs in again. Standard
		// output is then restored with AutoFlush on.
		Game.Menu ();
		Assert.True (PlayGameServices.isSignedIn ());
		StringWriter log = new StringWriter ();
		System.Console.SetOut (log);
		Scene.Tap ("LeaderboardButton");
		PlayGameServices.signOut ();
		Scene.Tap ("AchievementButton");
		System.Console.SetOut (new StreamWriter (System.Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Contains ("leaderboards shown", log.ToString ());
		Assert.Contains ("achievements shown", log.ToString ());
		Assert.True (PlayGameServices.isSignedIn ());
	}

	[Fact]
	public void AHeldFingerGrowsAButtonAndLiftingResetsIt ()
	{
		// Holding for 30 frames grows the button to between 1.15 and 1.2, and one frame after the
		// finger lifts it is back to 1.
		Game.Menu ();
		Transform sound = Game.Manager.soundButton_Transform;
		Scene.Hold ("SoundButton", 30);
		Assert.InRange (sound.localScale.x, 1.15f, 1.2f);
		Scene.Frames (1);
		Assert.Equal (1f, sound.localScale.x);
	}
}

/// <summary>
/// Treats vectors as equal when both axes differ by less than 0.05. The hash is constant, so
/// vectors that match within that tolerance also hash alike.
/// </summary>
class VectorComparer : System.Collections.Generic.IEqualityComparer<Vector2>
{
	public bool Equals (Vector2 a, Vector2 b) { return System.Math.Abs (a.x - b.x) < 0.05f && System.Math.Abs (a.y - b.y) < 0.05f; }
	public int GetHashCode (Vector2 v) { return 0; }
}
