using UnityEngine;
using System.Collections;

public static class AnimationExtensions {

	//True while a clip played here without time scale runs;
	public static bool isPlaying;

	//Plays a legacy clip, in real time when useTimeScale is false (the game is paused);
	public static IEnumerator Play (this Animation animation, string clipName, bool useTimeScale, WrapMode wrapMode) {
		AnimationState state = animation[clipName];
		state.wrapMode = wrapMode;
		animation.Play (clipName);

		if (useTimeScale) {
			yield break;
		}

		isPlaying = true;
		float progressTime = 0f;
		float lastTime = Time.realtimeSinceStartup;

		while (isPlaying) {
			yield return null;

			//Clip is no longer played (object deactivated, another clip or stop);
			if (!animation.IsPlaying (clipName)) {
				isPlaying = false;
				break;
			}

			//Advance by real time and sample;
			progressTime += Time.realtimeSinceStartup - lastTime;
			lastTime = Time.realtimeSinceStartup;

			if (progressTime >= state.length) {
				if (wrapMode == WrapMode.Loop) {
					progressTime -= state.length;
				} else {
					progressTime = state.length;
					isPlaying = false;
				}
			}

			state.time = progressTime;
			animation.Sample ();
		}
	}
}
