/*
 * Draws one digit of the score: the object's name, parsed as a number, is its place from the
 * right, and each gameplay frame sets that character's sprite for the screen type.
 */
using UnityEngine;

public class ScoreDigit : MonoBehaviour {

	private int numberIndex;
	private string scoreDigit;

	private tk2dSprite selfSprite;

	// Use this for initialization
	void Awake () {
		selfSprite = transform.GetComponent<tk2dSprite>();
		numberIndex = short.Parse(transform.name);

		scoreDigit = "0";
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.currentScene == CurrentScene.Gameplay) {
			if (ScoreText.scoreNumber != "0") {
				// For score "470", place 1 gives "0" and place 3 gives "4".
				scoreDigit = ScoreText.scoreNumber.Substring(ScoreText.scoreNumber.Length - numberIndex, 1);
			}
			else {
				scoreDigit = "0";
			}
			selfSprite.SetSprite(scoreDigit + "_" + GameManager.screenType);
		}
	}
}
