/*
 * Publishes GameManager.combo each frame as the shared string comboNumber, which the digit objects
 * read, and lays out child slots named "1" to "5". Start and OnEnable place the slots according to
 * screen type. Each Update then shows only as many slots as the number has characters and slides
 * the parent right, so the leftmost visible digit stays at the same x.
 */
using UnityEngine;

public class ComboText : MonoBehaviour
{
	/// <summary>
	/// Written by Update each frame and read by the digit sprites; it is null until the first
	/// Update.
	/// </summary>
	public static string comboNumber;

	private Transform selfTransform;

	/// <summary>
	/// Horizontal spacing between slots for the current screen type; startPosition is the parent's
	/// x for a one-character number.
	/// </summary>
	private float multiplier;

	private float startPosition;

	private void Awake()
	{
		selfTransform = transform;
	}

	private void Update()
	{
		// F0 prints no decimals; a combo of -1 becomes "-1", which counts as two characters.
		comboNumber = GameManager.combo.ToString("F0");
		numberLengthCheck(multiplier, startPosition);
	}

	private void Start()
	{
		switch (GameManager.screenType)
		{
		case "WideScreen":
			// Slot n sits at x = 0.3 - 0.26 * (n - 1), so slot 1 is at 0.3 and slot 3 at -0.22;
			// higher-order digits lie further left.
			selfTransform.localPosition = new Vector2(0f, 0f);
			startPosition = 0f;
			multiplier = 0.26f;
			foreach (Transform child in transform)
			{
				int numberIndex = short.Parse(child.name);
				child.localPosition = new Vector2(0.3f - multiplier * (numberIndex - 1), -0.4f);
			}
			break;
		case "NormalScreen":
			selfTransform.localPosition = new Vector2(0f, -0.1f);
			startPosition = 0f;
			multiplier = 0.35f;
			foreach (Transform child in transform)
			{
				int numberIndex = short.Parse(child.name);
				// On normal screens, slot "1" keeps the position it has in the scene.
				if (child.name != "1")
				{
					child.localPosition = new Vector2(0.3f - multiplier * (numberIndex - 1), 0f);
				}
			}
			break;
		}
	}

	private void OnEnable()
	{
		switch (GameManager.screenType)
		{
		case "WideScreen":
			// Re-lays out the slots only when an earlier numberLengthCheck has shifted the parent;
			// a parent still at x 0 is left as it is.
			if (selfTransform.localPosition.x != 0f)
			{
				selfTransform.localPosition = new Vector2(0f, 0f);
				startPosition = 0f;
				multiplier = 0.26f;
				foreach (Transform child in transform)
				{
					int numberIndex = short.Parse(child.name);
					child.localPosition = new Vector2(0.3f - multiplier * (numberIndex - 1), -0.4f);
				}
			}
			break;
		case "NormalScreen":
			if (selfTransform.localPosition.x != 0f)
			{
				selfTransform.localPosition = new Vector2(0f, -0.1f);
				startPosition = 0f;
				multiplier = 0.35f;
				foreach (Transform child in transform)
				{
					int numberIndex = short.Parse(child.name);
					if (child.name != "1")
					{
						child.localPosition = new Vector2(0.3f - multiplier * (numberIndex - 1), 0f);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// The parameters shadow the fields of the same names and receive their values; lengths outside
	/// 1 to 5 change nothing and leave the previous layout.
	/// </summary>
	private void numberLengthCheck(float multiplier, float startPosition)
	{
		int length = comboNumber.Length;
		switch (length.ToString())
		{
		case "1":
			selfTransform.localPosition = new Vector2(startPosition, selfTransform.localPosition.y);
			foreach (Transform child in selfTransform)
			{
				if (child.name == "1")
				{
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}
			break;
		case "2":
			selfTransform.localPosition = new Vector2(startPosition + multiplier, selfTransform.localPosition.y);
			foreach (Transform child in selfTransform)
			{
				if (child.name == "1" || child.name == "2")
				{
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}
			break;
		case "3":
			// On WideScreen the parent moves to 0.52, and slot 3 lands at 0.52 - 0.22 = 0.30, the
			// same x that slot 1 has when shown alone.
			selfTransform.localPosition = new Vector2(startPosition + multiplier * 2f, selfTransform.localPosition.y);
			foreach (Transform child in selfTransform)
			{
				if (child.name == "1" || child.name == "2" || child.name == "3")
				{
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}
			break;
		case "4":
			selfTransform.localPosition = new Vector2(startPosition + multiplier * 3f, selfTransform.localPosition.y);
			// Enables every child except "5".
			foreach (Transform child in selfTransform)
			{
				if (child.name == "5")
				{
					child.gameObject.SetActive(false);
				}
				else
				{
					child.gameObject.SetActive(true);
				}
			}
			break;
		case "5":
			selfTransform.localPosition = new Vector2(startPosition + multiplier * 4f, selfTransform.localPosition.y);
			foreach (Transform child in selfTransform)
			{
				child.gameObject.SetActive(true);
			}
			break;
		}
	}
}
