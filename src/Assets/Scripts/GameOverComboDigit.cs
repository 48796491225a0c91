/*
 * Shows one digit of the current combo on the game over screen, reading GameOverComboText's string
 * each frame and setting the matching sprite for the screen type.
 */
using UnityEngine;

public class GameOverComboDigit : MonoBehaviour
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
			if (GameOverComboText.gameOverComboNumber != "0") {
				// The place must not exceed the string's length. A larger place gives a negative
				// start, and Substring throws.
				comboDigit = GameOverComboText.gameOverComboNumber.Substring (GameOverComboText.gameOverComboNumber.Length - numberIndex, 1);
			} else {
				comboDigit = "0";
			}
			// Change Sprite according screen type
			selfSprite.SetSprite (comboDigit + "_" + GameManager.screenType);
		}
	}
}
