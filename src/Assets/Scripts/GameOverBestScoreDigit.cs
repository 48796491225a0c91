/*
 * Shows one digit of the best score during game over and gameplay, reading GameOverBestScoreText's
 * string each frame and choosing the sprite for that digit and screen type.
 */
using UnityEngine;

public class GameOverBestScoreDigit : MonoBehaviour
{
	// Number of particular Digit
	int numberIndex;
    string scoreDigit;
	tk2dSprite selfSprite;
	 
	void Awake ()
	{
		selfSprite = transform.GetComponent<tk2dSprite> ();
		numberIndex = short.Parse (transform.name);
		scoreDigit = "0";
	}
	
	void Update ()
	{
		if (GameManager.currentScene == CurrentScene.GameOver || GameManager.currentScene == CurrentScene.Gameplay) {
			// Get particular number 
			if (GameOverBestScoreText.gameOverBestScoreNumber != "0") {
				// Counts places from the right. For "1200", place 2 gives "0", and a place past
				// the length keeps its last digit.
				if (GameOverBestScoreText.gameOverBestScoreNumber.Length - numberIndex >= 0) {
					scoreDigit = GameOverBestScoreText.gameOverBestScoreNumber.Substring (GameOverBestScoreText.gameOverBestScoreNumber.Length - numberIndex, 1);
				}
			} else {
				scoreDigit = "0";
			}
			// Change Sprite according screen type
			selfSprite.SetSprite (scoreDigit + "_" + GameManager.screenType);
		}
	}
}
