/*
 * Lays out the best combo readout. It publishes GameManager.bestCombo as a whole-number string for
 * the digit objects to read, and spaces its numbered children leftwards from the origin. It then
 * shifts the digit group and the crown every frame to follow the number's length. Start and
 * OnEnable fix the spacing and the screen-dependent step. Update reformats the number and hands
 * that step to numberLengthCheck, which moves both transforms and keeps only as many children
 * active as there are digits.
 */
using UnityEngine;

public class GameOverBestComboText : MonoBehaviour
{
	/// <summary>
	/// GameOverBestComboDigit reads this, taking one character per digit and counting places from
	/// the right.
	/// </summary>
	public static string gameOverBestComboNumber;
	
	Transform selfTransform;
	
	// Multiplier XPosition value according to object
	float multiplier, startPosition;

	/// <summary>
	/// Moves sideways opposite to the digit group, and its y is kept.
	/// </summary>
	public Transform crown;
	
	void Awake ()
	{
		selfTransform = transform;
		// Filled here as well as in Update, so the digits have a string to read from the first
		// frame.
		gameOverBestComboNumber = GameManager.bestCombo.ToString ("F0");
	}
	
	void Start ()
	{
		// Set positions of children objects
		switch (GameManager.screenType) {
		// Children are named by place number. Child 1 sits at x 0 and each later place sits 0.4
		// further left, so place 3 lands at -0.8. Any screen type other than these two matches no
		// case, which leaves multiplier at 0, so the length check never shifts anything.
		case "WideScreen":
			selfTransform.localPosition = new Vector2 (0, 0);
			startPosition = 0;
			multiplier = 0.09f;
			
			foreach (Transform child in transform) {
				// short.Parse throws if a child's name is not a whole number, so every child must
				// be named by its place.
				int numberIndex = short.Parse (child.name);
				child.localPosition = new Vector2 (0 - (0.4f * (numberIndex - 1)), 0);
			}
			break;
		// Same layout with wider spacing: place 3 lands at -1.0, and the step per extra digit is
		// 0.12 instead of 0.09.
		case "NormalScreen":
			selfTransform.localPosition = new Vector2 (0, 0);
			startPosition = 0;
			multiplier = 0.12f;
			
			foreach (Transform child in transform) {
				int numberIndex = short.Parse (child.name);
				child.localPosition = new Vector2 (0 - (0.5f * (numberIndex - 1)), 0);
			}
			break;
		}
	}
	
	void OnEnable ()
	{
		switch (GameManager.screenType) {
		case "WideScreen":
			// OnEnable also runs before Start, after Awake has set selfTransform. The layout is
			// redone only when the length check has moved the group off x 0, which brings the
			// group back to its origin before Update shifts it again.
			if (selfTransform.localPosition.x != 0) {
				selfTransform.localPosition = new Vector2 (0, 0);
				startPosition = 0;
				multiplier = 0.09f;
				
				foreach (Transform child in transform) {
					int numberIndex = short.Parse (child.name);
					child.localPosition = new Vector2 (0 - (0.4f * (numberIndex - 1)), 0);
				}
			}
			break;
		case "NormalScreen":
			if (selfTransform.localPosition.x != 0) {
				selfTransform.localPosition = new Vector2 (0, 0);
				startPosition = 0;
				multiplier = 0.12f;
				
				foreach (Transform child in transform) {
					int numberIndex = short.Parse (child.name);
					child.localPosition = new Vector2 (0 - (0.5f * (numberIndex - 1)), 0);
				}
			}
			break;
		}
	}

	void Update ()
	{
		// The number is re-read every frame in these scenes, so a new best combo changes the
		// layout with no outside call.
		if (GameManager.currentScene == CurrentScene.GameOver || GameManager.currentScene == CurrentScene.Gameplay || GameManager.currentScene == CurrentScene.None) {
			gameOverBestComboNumber = GameManager.bestCombo.ToString ("F0");
			numberLengthCheck (multiplier, startPosition);
		}
	}
	
	// Method to adjust positions of number objects accoring to best combo number lenght
	void numberLengthCheck (float multiplier, float startPosition)
	{
		// The length is matched as text, so only lengths 1 to 10 have a case. A longer string
		// leaves the positions and active children as they were.
		string length = gameOverBestComboNumber.Length.ToString ();
		
		switch (length) {
		case "1":
			crown.localPosition = new Vector2 (startPosition, crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition, selfTransform.localPosition.y);
			
			foreach (Transform child in selfTransform) {
				if (child.name == "1") {
					child.gameObject.SetActive (true);
				} else {
 					child.gameObject.SetActive (false);
				}
			}
			break;
		case "2":
			// With n digits, the crown moves left and the group moves right by multiplier times
			// n-1. Two digits on WideScreen put the crown at -0.09 and the group at 0.09.
			crown.localPosition = new Vector2 (startPosition - (multiplier * 1), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 1), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "1" || child.name == "2") {
					child.gameObject.SetActive (true);
				} else {
 					child.gameObject.SetActive (false);
				}
			}
			break;
		case "3":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 2), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 2), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "1" || child.name == "2" || child.name == "3") {
					child.gameObject.SetActive (true);
				} else {
 					child.gameObject.SetActive (false);
				}
			}
			break;
		case "4":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 3), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 3), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				// From four digits on, the test lists the places to hide rather than the places to
				// show. Either way, places 1 to n end up active.
				if (child.name == "5" || child.name == "6" || child.name == "7" || child.name == "8" || child.name == "9" || child.name == "10") {
                    child.gameObject.SetActive(false);
				} else {
 					child.gameObject.SetActive (true);
				}
			}
			break;
		case "5":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 4), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 4), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "6" || child.name == "7" || child.name == "8" || child.name == "9" || child.name == "10") {
                    child.gameObject.SetActive(false);
				} else {
 					child.gameObject.SetActive (true);
				}
			}
			break;
		case "6":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 5), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 5), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "7" || child.name == "8" || child.name == "9" || child.name == "10") {
                    child.gameObject.SetActive(false);
				} else {
 					child.gameObject.SetActive (true);
				}
			}
			break;
		case "7":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 6), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 6), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "8" || child.name == "9" || child.name == "10") {
                    child.gameObject.SetActive(false);
				} else {
 					child.gameObject.SetActive (true);
				}
			}
			break;
		case "8":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 7), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 7), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "9" || child.name == "10") {
                    child.gameObject.SetActive(false);
				} else {
 					child.gameObject.SetActive (true);
				}
			}
			break;
		case "9":
			crown.localPosition = new Vector2 (startPosition - (multiplier * 8), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 8), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
				if (child.name == "10") {
                    child.gameObject.SetActive(false);
				} else {
 					child.gameObject.SetActive (true);
				}
			}
			break;
		case "10":
			// Ten digits use every place, the largest length handled.
			crown.localPosition = new Vector2 (startPosition - (multiplier * 9), crown.localPosition.y);
			selfTransform.localPosition = new Vector2 (startPosition + (multiplier * 9), selfTransform.localPosition.y);
			foreach (Transform child in selfTransform) {
 					child.gameObject.SetActive (true);
			}
			break;
		}
	}
}
