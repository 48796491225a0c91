/*
 * Shows one digit of the best combo on the game over screen, reading the string that
 * GameOverBestComboText publishes each frame and setting the sprite for that digit and the current
 * screen type.
 */
using UnityEngine;

public class GameOverBestComboDigit : MonoBehaviour
{
	// Number of particular Digit
	int numberIndex;
	string comboDigit;
	tk2dSprite selfSprite;
	 
	void Awake ()
	{
		selfSprite = transform.GetComponent<tk2dSprite> ();
		numberIndex = short.Parse (transform.name);
		comboDigit = "0";
	}
	
	void Update ()
	{
		if (GameManager.currentScene == CurrentScene.GameOver) {
			// Get particular number 
			if (GameOverBestComboText.gameOverBestComboNumber != "0") {
				// Place 1 is the rightmost character. For "345", place 1 gives "5", and place 4
				// fails this test and keeps its previous digit.
				if (GameOverBestComboText.gameOverBestComboNumber.Length - numberIndex >= 0) {
					comboDigit = GameOverBestComboText.gameOverBestComboNumber.Substring (GameOverBestComboText.gameOverBestComboNumber.Length - numberIndex, 1);
				}
			} else {
				comboDigit = "0";
			}
			// Change Sprite according screen type
			selfSprite.SetSprite (comboDigit + "_" + GameManager.screenType);
		}
	}
}
