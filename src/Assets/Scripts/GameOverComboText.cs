/*
 * Shows the best combo on the game-over screen as a row of digit child objects, each named by its
 * place number. Awake caches the transform and formats the combo. Start and OnEnable pick the
 * per-digit shift for the current screen type and lay the children out leftward from the
 * container's origin. While the GameOver scene is current, Update re-reads the combo every frame
 * and numberLengthCheck shifts the container and switches on only as many children as the number
 * has digits.
 */
using UnityEngine;

public class GameOverComboText : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares one string; Awake and each GameOver-scene Update overwrite
	/// it.
	/// </summary>
	public static string gameOverComboNumber;
	Transform selfTransform;
	
	/// <summary>
	/// Rightward shift per extra digit, paired with startPosition; both stay 0 if screenType
	/// matches neither case below.
	/// </summary>
	float multiplier;
	float startPosition;
	
	void Awake () {
		selfTransform = transform;
		// "F0" formats with no decimal places, e.g. 57 gives "57", and its Length decides how many
		// digit children are shown.
		gameOverComboNumber = GameManager.currentBestCombo.ToString("F0");
	}
	
	void Start () {
		switch (GameManager.screenType) {
			case "WideScreen" :
				selfTransform.localPosition = new Vector2(0f, 0f);
				startPosition = 0f;
				multiplier = 0.18f;
				
				// Every child must be named by an integer or short.Parse throws. Child n goes to x
				// = -0.4*(n-1), so "1" is at 0 and "3" at -0.8, and higher places extend to the
				// left.
				foreach (Transform child in transform) {
					int numberIndex = short.Parse(child.name);
					child.localPosition = new Vector2(0f - 0.4f * (numberIndex - 1), 0f);
				}
				
				break;
				
			case "NormalScreen" :
				selfTransform.localPosition = new Vector2(0f, 0f);
				startPosition = 0f;
				multiplier = 0.24f;
				
				foreach (Transform child in transform) {
					int numberIndex = short.Parse(child.name);
					child.localPosition = new Vector2(0f - 0.5f * (numberIndex - 1), 0f);
				}
				
				break;
		}
	}
	
	/// <summary>
	/// Unity calls OnEnable after Awake and before Start on first activation, so selfTransform is
	/// already cached here. The branch only runs once numberLengthCheck has moved the container off
	/// x = 0. It then puts the container back and re-lays the children. Child "1" is still parsed
	/// but not moved; the formula would give it x = 0.
	/// </summary>
	void OnEnable() {
		switch (GameManager.screenType) {
			case "WideScreen" :
				if (selfTransform.localPosition.x != 0f) {
					selfTransform.localPosition = new Vector2(0f, 0f);
					startPosition = 0f;
					multiplier = 0.18f;
					
					foreach (Transform child in transform) {
						int numberIndex = short.Parse(child.name);
						if (child.name != "1") {
							child.localPosition = new Vector2(0f - 0.4f * (numberIndex - 1), 0f);
						}
					}
				}
				
				break;
				
			case "NormalScreen" :
				if (selfTransform.localPosition.x != 0f) {
					selfTransform.localPosition = new Vector2(0f, 0f);
					startPosition = 0f;
					multiplier = 0.24f;
					
					foreach (Transform child in transform) {
						int numberIndex = short.Parse(child.name);
						if (child.name != "1") {
							child.localPosition = new Vector2(0f - 0.5f * (numberIndex - 1), 0f);
						}
					}
				}
				
				break;
		}
	}
	
	/// <summary>
	/// Refreshing every frame keeps the digits in step with GameManager.currentBestCombo while the
	/// game-over screen is up.
	/// </summary>
	void Update () {
		if (GameManager.currentScene == CurrentScene.GameOver) {
			gameOverComboNumber = GameManager.currentBestCombo.ToString("F0");
			numberLengthCheck(multiplier,startPosition);
		}
	}
	
	/// <summary>
	/// The parameters shadow the fields of the same names and receive their values. For a string of
	/// length n, the container moves to startPosition + multiplier*(n-1) and children "1" to "n"
	/// are switched on. For example, on WideScreen "345" gives x = 0.18*2 = 0.36. That is slightly
	/// under half the 0.4 digit spacing per extra digit. A length of 0 or above 10 matches no case,
	/// so position and visibility stay as last set.
	/// </summary>
	void numberLengthCheck(float multiplier, float startPosition) {
		int comboLength = gameOverComboNumber.Length;
		switch (comboLength.ToString()) {
			case "1" :
				selfTransform.localPosition = new Vector2(startPosition, selfTransform.localPosition.y);
				
				// For one to three digits, every child not in the listed names is switched off.
				foreach (Transform child in selfTransform) {
					if (child.name == "1") {
						child.gameObject.SetActive(true);
					}
					else {
						child.gameObject.SetActive(false);
					}
				}
				
				break;
				
			case "2" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 1f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "1" || child.name == "2") {
						child.gameObject.SetActive(true);
					}
					else {
						child.gameObject.SetActive(false);
					}
				}
				break;
				
			case "3" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 2f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "1" || child.name == "2" || child.name == "3") {
						child.gameObject.SetActive(true);
					}
					else {
						child.gameObject.SetActive(false);
					}
				}
				break;

			case "4" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 3f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					// From four digits on, only the higher names are switched off, and any child
					// with another name, including one outside 1–10, is switched on.
					if (child.name == "5" || child.name == "6" || child.name == "7" || child.name == "8" || child.name == "9" || child.name == "10") {
						child.gameObject.SetActive(false);
					}
					else {
						child.gameObject.SetActive(true);
					}
				}
				break;
				
			case "5" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 4f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "6" || child.name == "7" || child.name == "8" || child.name == "9" || child.name == "10") {
						child.gameObject.SetActive(false);
					}
					else {
						child.gameObject.SetActive(true);
					}
				}
				break;
				
			case "6" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 5f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "7" || child.name == "8" || child.name == "9" || child.name == "10") {
						child.gameObject.SetActive(false);
					}
					else {
						child.gameObject.SetActive(true);
					}
				}
				break;
				
			case "7" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 6f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "8" || child.name == "9" || child.name == "10") {
						child.gameObject.SetActive(false);
					}
					else {
						child.gameObject.SetActive(true);
					}
				}
				break;
				
			case "8" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 7f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "9" || child.name == "10") {
						child.gameObject.SetActive(false);
					}
					else {
						child.gameObject.SetActive(true);
					}
				}
				break;
				
			case "9" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 8f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					if (child.name == "10") {
						child.gameObject.SetActive(false);
					}
					else {
						child.gameObject.SetActive(true);
					}
				}
				break;
				
			case "10" :
				selfTransform.localPosition = new Vector2(startPosition + multiplier * 9f, selfTransform.localPosition.y);
				
				foreach (Transform child in selfTransform) {
					// Ten digits: every child is shown.
					child.gameObject.SetActive(true);
				}
				break;
		}
	}
}
