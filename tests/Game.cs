using System;
using System.IO;
using PathologicalGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs the game the way the example does, and plays it as a player would
static class Game
{
	public static string NewPrefs () { return Path.Combine (Path.GetTempPath (), "jacksword-" + Guid.NewGuid () + ".prefs"); }

	public static SpawnPool Pool { get { return PoolManager.Pools["Spawner"]; } }
	public static GameManager Manager { get { return Scene.gameManager; } }
	public static Transform Player { get { return MainController.selfTransform; } }

	// From the splash to the menu, moved in, on a fresh Play Games account
	public static void Menu (int width = 720, int height = 1280, string prefs = null)
	{
		PlayGameServices.signOut ();
		PlayGameServices.scores.Clear ();
		PlayGameServices.achievements.Clear ();
		UnityEngine.Random.seed = 7;
		Scene.Start (width, height, prefs ?? NewPrefs ());
		Scene.Frames (600);
	}

	// A round started and its tutorial tapped away
	public static void Play (string prefs = null)
	{
		Menu (prefs: prefs);
		Scene.Tap ("StartButton");
		Scene.Frames (120);
		Scene.Tap ("AttackDetection");
		Scene.Frames (2);
	}

	// An enemy or power-up from the Spawner pool, tagged and walking as SpawnEnemies makes it, once its type is set,
	// on a field cleared of what the pool had out
	public static Transform Enemy (string tag, float x = 0f, float y = 3f)
	{
		Pool.DespawnAll ();
		Transform enemy = Pool.Spawn (tag.StartsWith ("PowerUp") ? "PowerUp" : "Enemy", new Vector3 (x, y, 0f), Quaternion.Euler (Vector3.zero));
		enemy.tag = tag;
		if (!tag.StartsWith ("PowerUp"))
			enemy.animation.Play (tag == "BlueMonster" ? "Enemy_Big_2" : tag == "RedMonster" ? "Enemy_Big" : tag == "YellowMonster" ? "Enemy_Tiny" : "Enemy_Small");
		Scene.Frames (7);
		return enemy;
	}

	// A tap on the screen while the enemy is held on the player rising from a bounce (above the ground,
	// below the enemies just spawned at the top) and the other enemies are cleared away, then frames
	// with it held there till it goes; true when it went
	// (or, given a height, held there while the player falls towards it)
	public static bool Slash (Transform enemy, int frames = 24, bool clear = true, float? height = null)
	{
		bool gone = enemy == null;
		float last;
		int wait = 0;
		do {
			last = Player.position.y;
			Scene.Frames (1);
		} while ((height.HasValue ? Player.position.y > last || Player.position.y > height + 2.2f : Player.position.y < last || Player.position.y < -4.5f || Player.position.y > -1f) && ++wait < 300);
		foreach (Transform t in Pool.transform)
			if (clear && t != enemy && t.gameObject.activeSelf && (t.name == "Enemy" || t.name == "PowerUp"))
				Pool.Despawn (t);
		Vector2 centre = new Vector2 (Screen.width / 2f, Screen.height / 2f);
		for (int i = 0; i < frames; i++) {
			if (!gone)
				enemy.position = new Vector3 (Player.position.x, height ?? Player.position.y, 0f);
			Host.SetTouch (i < 2 ? centre : (Vector2?)null, i == 0 ? TouchPhase.Began : TouchPhase.Ended);
			Host.Frame ();
			gone = gone || !enemy.gameObject.activeSelf;
		}
		return gone;
	}

	public static int Spawned (string name)
	{
		int count = 0;
		foreach (Transform t in Pool.transform)
			if (t.gameObject.activeSelf && t.name == name)
				count++;
		return count;
	}
}
