// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: the values go to the engine's PlayerPrefs
// under the same keys, in the clear (a bool as 1 or 0); the device lock level is only kept.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public enum DeviceLockLevel { None }

	public static class ObscuredPrefs
	{
		public static DeviceLockLevel lockToDevice;

		public static string GetString (string key, string defaultValue = "") { return PlayerPrefs.GetString (key, defaultValue); }
		public static void SetString (string key, string value) { PlayerPrefs.SetString (key, value); }
		public static int GetInt (string key, int defaultValue = 0) { return PlayerPrefs.GetInt (key, defaultValue); }
		public static void SetInt (string key, int value) { PlayerPrefs.SetInt (key, value); }
		public static bool GetBool (string key, bool defaultValue = false) { return PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) == 1; }
		public static void SetBool (string key, bool value) { PlayerPrefs.SetInt (key, value ? 1 : 0); }
	}
}
