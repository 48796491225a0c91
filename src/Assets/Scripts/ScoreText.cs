/*
 * Shows the game score as a row of digit children, turning on as many children as the score has
 * characters and sliding the whole row sideways as it grows. Start and OnEnable pick a base x and
 * a per-digit step from GameManager.screenType and lay the children out from those. Update then
 * rereads the score each frame in the gameplay and game-over scenes and passes the stored step and
 * base to numberLengthCheck. scoreNumber is static, so every instance writes the same string and
 * other code can read it.
 */
using UnityEngine;

public class ScoreText : MonoBehaviour {

	/// <summary>
	/// Score formatted with "F0", so it has no decimal places; its character count decides how many
	/// digit children are shown.
	/// </summary>
	public static string scoreNumber;

	private Transform selfTransform;

	/// <summary>
	/// Horizontal step per digit: 0.4 on WideScreen, 0.5 on NormalScreen, and zero if screenType
	/// matches neither case.
	/// </summary>
	float multiplier;
	/// <summary>
	/// Parent x for a one-character score: 0 on WideScreen, -0.45 on NormalScreen.
	/// </summary>
	float startPosition;
	
	private void Awake() {
		selfTransform = transform;
	// Filled here so the string exists before the first Update.
	scoreNumber = GameManager.scoreToDisplay.ToString("F0");
	}
	
	void Start ()  
	{
		// Every child name must parse as a short, since the layout loops call short.Parse on each.
		// Child "1" keeps its editor position, and child n moves to x = -2.7 - multiplier*(n-1),
		// so on WideScreen child "3" lands at -2.7 - 0.8 = -3.5.
		switch (GameManager.screenType) {
		case "WideScreen": 
			selfTransform.localPosition = new Vector2(0, 5.2f);
			startPosition = 0f;
			multiplier = 0.4f;
			foreach (Transform trans in transform){
				int numberIndex = short.Parse(trans.name);
				if(trans.name != "1")
					trans.localPosition = new Vector2(-2.7f-(multiplier*(numberIndex-1)),0);
			}
			break;
		case "NormalScreen":
			selfTransform.localPosition = new Vector2(-0.45f, 5.2f);
			startPosition = -0.45f;
			multiplier = 0.5f;
			foreach (Transform trans in transform){
				int numberIndex = short.Parse(trans.name);
				if(trans.name != "1")				
					trans.localPosition = new Vector2(-2.7f-(multiplier*(numberIndex-1)),0);
			}
			break;
		}	
	}
	void OnEnable() {
		
		switch (GameManager.screenType) {
		case "WideScreen": 
			// On first enable this runs before Start, which lays out again regardless. Later,
			// Update moves x to base + multiplier*(length-1), so for scores longer than one
			// character this check passes on re-enable and the row is reset, then shifted again on
			// the next gameplay frame.
			if(selfTransform.localPosition.x != 0)
			{
				selfTransform.localPosition = new Vector2(0, 5.2f);
				startPosition = 0f;
				multiplier = 0.4f;
				foreach (Transform trans in transform){
					int numberIndex = short.Parse(trans.name);
					if(trans.name != "1")
						trans.localPosition = new Vector2(-2.7f-(multiplier*(numberIndex-1)),0);
				}
			}	
			break;
		case "NormalScreen":
			if(selfTransform.localPosition.x != -0.45f)
			{
				selfTransform.localPosition = new Vector2(-0.45f, 5.2f);
				startPosition = -0.45f;
				multiplier = 0.5f;
				foreach (Transform trans in transform){
					int numberIndex = short.Parse(trans.name);
					if(trans.name != "1")				
						trans.localPosition = new Vector2(-2.7f-(multiplier*(numberIndex-1)),0);
				}
			}	
			break;
		}
	}
	
	void Update ()  
	{
		// Outside these two scenes the row keeps its last position and shown digits.
		if(GameManager.currentScene == CurrentScene.Gameplay || GameManager.currentScene == CurrentScene.GameOver)
		{
			scoreNumber = GameManager.scoreToDisplay.ToString("F0");
			numberLengthCheck(multiplier,startPosition);
		}
		
	}
	
	/// <summary>
	/// The parameters shadow the fields of the same name and are always passed those fields. The
	/// parent moves right by multiplier*(length-1) from startPosition: score 1234 on NormalScreen
	/// gives -0.45 + 0.5*3 = 1.05, with children "1" to "4" active. A length of 0 or above 10 falls
	/// to default and changes nothing; a minus sign counts toward the length.
	/// </summary>
	private void numberLengthCheck(float multiplier,float startPosition) {
	      int scoreLength = scoreNumber.Length;
	      switch (scoreLength.ToString()) {
	          // Lengths 1 to 3 activate only the listed names and hide every other child.
	          case "1":
	             selfTransform.localPosition = new Vector2(startPosition, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "1")
						t.gameObject.SetActive(true);
					else
						t.gameObject.SetActive(false);
				}
	             break;
	          case "2":
	              selfTransform.localPosition = new Vector2(startPosition+multiplier, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "1" || t.name == "2")
						t.gameObject.SetActive(true);
					else
						t.gameObject.SetActive(false);
				}
	              break;
	          case "3":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*2, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "1" || t.name == "2" || t.name == "3")
						t.gameObject.SetActive(true);
					else
						t.gameObject.SetActive(false);
				}
	              break;
	         // From length 4 up the test flips: named children above the length are hidden and
	         // every other child, whatever its name, is shown.
	         case "4":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*3, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "5" || t.name == "6" || t.name == "7" || t.name == "8" || t.name == "9" || t.name == "10")
						t.gameObject.SetActive(false);
					else
						t.gameObject.SetActive(true);
				}
	              break;
	        case "5":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*4, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "6" || t.name == "7" || t.name == "8" || t.name == "9" || t.name == "10")
						t.gameObject.SetActive(false);
					else
						t.gameObject.SetActive(true);
				}
	              break;
	         case "6":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*5, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "7" || t.name == "8" || t.name == "9" || t.name == "10")
						t.gameObject.SetActive(false);
					else
						t.gameObject.SetActive(true);
				}
	              break;
	         case "7":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*6, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "8" || t.name == "9" || t.name == "10")
						t.gameObject.SetActive(false);
					else
						t.gameObject.SetActive(true);
				}
	              break;
	          case "8":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*7, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "9" || t.name == "10")
						t.gameObject.SetActive(false);
					else
						t.gameObject.SetActive(true);
				}
	              break;
	         case "9":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*8, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					if(t.name == "10")
						t.gameObject.SetActive(false);
					else
						t.gameObject.SetActive(true);
				}
	              break;
	         // Ten characters shows every child.
	         case "10":
	             selfTransform.localPosition = new Vector2(startPosition+multiplier*9, selfTransform.localPosition.y);
	            foreach (Transform t in selfTransform)
				{
					t.gameObject.SetActive(true);
				}
	              break;

	         default:
	              break; 
	      }
}

}
