/*
 * Shows one place of the game-over score by reading the shared string
 * GameOverScoreText.gameOverScoreNumber each GameOver-scene frame. It sets its sprite to that
 * digit plus the screen type.
 */
using UnityEngine;

public class GameOverScoreDigit : MonoBehaviour {
	int numberIndex;
	string scoreDigit;
	tk2dSprite selfSprite;
	
	void Awake () {
		selfSprite = transform.GetComponent<tk2dSprite>();
		numberIndex = short.Parse (transform.name);
		scoreDigit = "0";
	}
	
	void Update () {
		if (GameManager.currentScene == CurrentScene.GameOver) {
			if (GameOverScoreText.gameOverScoreNumber != "0") {
				// Counts from the right, so child "1" takes the ones digit. For "472", child "2"
				// reads Substring(1, 1), which is "7". A score of "0" skips indexing, so children
				// above "1" get "0" instead of a negative start.
				scoreDigit = GameOverScoreText.gameOverScoreNumber.Substring(GameOverScoreText.gameOverScoreNumber.Length - numberIndex, 1);
			}
			else {
				scoreDigit = "0";
			}
			
			// The sprite name is, e.g., "7_WideScreen", so the sprite collection needs one entry
			// per digit and screen type.
			selfSprite.SetSprite (scoreDigit + "_" + GameManager.screenType);
		}
	}
}
