/*
 * These tests drive the game through the Scene and Game helpers and check three things: the splash
 * screen, asset selection by screen size, and progress that persists between runs. Each test
 * starts a run with given screen dimensions and a prefs store. It then advances frames or taps
 * named objects. Finally it inspects loaded resource paths, sprite and camera settings, and static
 * GameManager fields.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData (1280, "HD", 100f)]
	[InlineData (1500, "UHD", 200f)]
	public void SplashLoadsItsTextureByScreenHeightThenTheGameAfterFourSeconds (int height, string texture, float pixelsPerUnit)
	{
		// Width stays 720 in both cases. Height 1280 expects the HD splash at 100 pixels per unit,
		// and 1500 expects UHD at 200.
		Scene.Start (720, height, Game.NewPrefs ());
		Assert.Equal (new[] { "Splash/Splash_" + texture }, Resources.loaded);
		Assert.Equal (pixelsPerUnit, Scene.splash.sprite.sprite.pixelsPerUnit);
		Assert.Same (Scene.splash.sprite.sprite.texture, Scene.splash.splashMaterial.mainTexture);
		// The switch to level 1 must come after frame 235 and by frame 245.
		Scene.Frames (235);
		Assert.Equal (0, Host.level);
		Scene.Frames (10);
		Assert.Equal (1, Host.level);
	}

	[Theory]
	[InlineData (720, 1280, "WideScreen", 100f, tk2dCameraResolutionOverride.AutoScaleMode.StretchToFit)]
	[InlineData (768, 1024, "NormalScreen", 100f, tk2dCameraResolutionOverride.AutoScaleMode.FitHeight)]
	[InlineData (1536, 2048, "NormalScreen", 200f, tk2dCameraResolutionOverride.AutoScaleMode.FitHeight)]
	[InlineData (1440, 2560, "WideScreen", 200f, tk2dCameraResolutionOverride.AutoScaleMode.StretchToFit)]
	public void ScreenSetUpPicksScreenAndTextureType (int width, int height, string screen, float pixelsPerUnit, tk2dCameraResolutionOverride.AutoScaleMode mode)
	{
		Game.Menu (width, height);
		Assert.Equal (screen, GameManager.screenType);
		string texture = pixelsPerUnit == 100f ? "HD" : "UHD";
		Assert.Contains ("Menu/Menu_" + screen + "_Atlas_" + texture, Resources.loaded);
		Assert.Equal (pixelsPerUnit, Game.Manager.background.sprite.pixelsPerUnit);
		Assert.Equal (mode, Camera.main.GetComponent<tk2dCamera> ().resolutionOverride[0].autoScaleMode);
		// NormalScreen expects a root scale of 4/3 divided by height/width. For 1024x768 that is
		// 1.3333334 / 1.3333334 = 1. Wide screens expect exactly 1.
		float rootScale = screen == "NormalScreen" ? 1.3333334f / ((float)height / width) : 1f;
		Assert.Equal (rootScale, Game.Manager.transform.root.localScale.x, 5);
		if (screen == "NormalScreen")
			Assert.Equal (rootScale, GameManager.scale, 5);
		string menuAtlas = "Menu_" + screen, uiAtlas = "UI_" + screen;
		tk2dSprite title = Game.Manager.title_Transform.GetComponent<tk2dSprite> ();
		Assert.Equal (("MenuTitle_" + screen, menuAtlas), (title.spriteName, title.Collection.name));
		// The child named "10" under ScoreText should show the "0_" digit from the UI atlas for
		// that screen type.
		tk2dSprite digit = Game.Manager.scoreUI_Gameobject.transform.FindChild ("ScoreText").FindChild ("10").GetComponent<tk2dSprite> ();
		Assert.Equal (("0_" + screen, uiAtlas), (digit.spriteName, digit.Collection.name));
		tk2dSprite crown = Game.Manager.gameOver_Gameobject.transform.FindChild ("BestComboRow").FindChild ("CrownSprite").GetComponent<tk2dSprite> ();
		Assert.Equal (("Best_" + screen, "GameOver_" + screen), (crown.spriteName, crown.Collection.name));
		Assert.Equal ("PauseButton_" + screen, Game.Manager.pausedButton_Gameobject.GetComponent<tk2dSprite> ().spriteName);
	}

	[Fact]
	public void SavedProgressIsReadBackByASecondRun ()
	{
		string prefs = Game.NewPrefs ();
		// The sequence pauses, returns to the menu, toggles sound and starts a game. It then
		// slashes two enemies and spawns a third GreenNinja at (2.5, -4.8), which should end the
		// game within 60 frames.
		Game.Play (prefs);
		Scene.Tap ("PauseButton");
		Scene.Frames (2);
		Scene.Tap ("MenuButton");
		Scene.Frames (300);
		Scene.Tap ("SoundButton");
		Scene.Tap ("StartButton");
		Scene.Frames (120);
		Scene.Tap ("AttackDetection");
		Game.Slash (Game.Enemy ("PinkNinja"));
		Game.Slash (Game.Enemy ("GreenNinja"));
		Game.Enemy ("GreenNinja", 2.5f, -4.8f);
		Scene.Frames (60);
		Assert.Equal (CurrentScene.GameOver, GameManager.currentScene);
		var saved = (GameManager.bestScore, GameManager.bestCombo, GameManager.killCounts);
		// Only lower bounds are asserted, since exact values depend on the simulated play.
		Assert.True (saved.bestScore >= 3 && saved.bestCombo >= 1 && saved.killCounts >= 2);

		// The second run reuses the same prefs string, so every value checked below must come from
		// what the first run saved.
		Game.Menu (prefs: prefs);
		Assert.Equal ("3", GameManager.muteCounter);
		Assert.True (Game.Manager.muteGameobject.activeSelf);
		Assert.Equal (saved, (GameManager.bestScore, GameManager.bestCombo, GameManager.killCounts));
		Assert.True (PlayerPrefs.GetInt ("HasTutorial") == 1);
	}
}
