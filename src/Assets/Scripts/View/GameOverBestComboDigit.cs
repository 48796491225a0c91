using UnityEngine;

public class GameOverBestComboDigit : MonoBehaviour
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
		if (GameManager.currentScene == CurrentScene.GameOver) {
			// Get particular number 
			if (GameOverBestComboText.gameOverBestComboNumber != "0") {
				if (GameOverBestComboText.gameOverBestComboNumber.Length - numberIndex >= 0) {
					scoreDigit = GameOverBestComboText.gameOverBestComboNumber.Substring (GameOverBestComboText.gameOverBestComboNumber.Length - numberIndex, 1);
				}
			} else {
				scoreDigit = "0";
			}
			// Change Sprite according screen type
			selfSprite.SetSprite (scoreDigit + "_" + GameManager.screenType);
		}
	}
}
