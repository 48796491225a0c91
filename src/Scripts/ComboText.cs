using UnityEngine;

public class ComboText : MonoBehaviour
{
	public static string comboNumber;

	private Transform selfTransform;

	private float multiplier;

	private float startPosition;

	private void Awake()
	{
		selfTransform = transform;
	}

	private void Update()
	{
		comboNumber = GameManager.combo.ToString("F0");
		numberLengthCheck(multiplier, startPosition);
	}

	private void Start()
	{
		switch (GameManager.screenType)
		{
		case "WideScreen":
			selfTransform.localPosition = new Vector2(0f, 0f);
			startPosition = 0f;
			multiplier = 0.26f;
			{
				foreach (Transform item in transform)
				{
					int num2 = short.Parse(item.name);
					item.localPosition = new Vector2(0.3f - multiplier * (num2 - 1), -0.4f);
				}
				break;
			}
		case "NormalScreen":
			selfTransform.localPosition = new Vector2(0f, -0.1f);
			startPosition = 0f;
			multiplier = 0.35f;
			{
				foreach (Transform item2 in transform)
				{
					int num = short.Parse(item2.name);
					if (item2.name != "1")
					{
						item2.localPosition = new Vector2(0.3f - multiplier * (num - 1), 0f);
					}
				}
				break;
			}
		}
	}

	private void OnEnable()
	{
		switch (GameManager.screenType)
		{
		case "WideScreen":
			if (selfTransform.localPosition.x != 0f)
			{
				selfTransform.localPosition = new Vector2(0f, 0f);
				startPosition = 0f;
				multiplier = 0.26f;
				foreach (Transform item in transform)
				{
					int num2 = short.Parse(item.name);
					item.localPosition = new Vector2(0.3f - multiplier * (num2 - 1), -0.4f);
				}
			}
			break;
		case "NormalScreen":
			if (selfTransform.localPosition.x != 0f)
			{
				selfTransform.localPosition = new Vector2(0f, -0.1f);
				startPosition = 0f;
				multiplier = 0.35f;
				foreach (Transform item2 in transform)
				{
					int num = short.Parse(item2.name);
					if (item2.name != "1")
					{
						item2.localPosition = new Vector2(0.3f - multiplier * (num - 1), 0f);
					}
				}
			}
			break;
		}
	}

	private void numberLengthCheck(float x, float y)
	{
		int length = comboNumber.Length;
		switch (length.ToString())
		{
		case "1":
		{
			Transform obj2 = selfTransform;
			float x3 = y;
			Vector3 localPosition2 = selfTransform.localPosition;
			obj2.localPosition = new Vector2(x3, localPosition2.y);
			foreach (Transform item2 in selfTransform)
			{
				if (item2.name == "1")
				{
					item2.gameObject.SetActive(true);
				}
				else
				{
					item2.gameObject.SetActive(false);
				}
			}
			break;
		}
		case "2":
		{
			Transform obj = selfTransform;
			float x2 = y + x;
			Vector3 localPosition = selfTransform.localPosition;
			obj.localPosition = new Vector2(x2, localPosition.y);
			foreach (Transform item3 in selfTransform)
			{
				if (item3.name == "1" || item3.name == "2")
				{
					item3.gameObject.SetActive(true);
				}
				else
				{
					item3.gameObject.SetActive(false);
				}
			}
			break;
		}
		case "3":
		{
			Transform obj6 = selfTransform;
			float x7 = y + x * 2f;
			Vector3 localPosition6 = selfTransform.localPosition;
			obj6.localPosition = new Vector2(x7, localPosition6.y);
			foreach (Transform item6 in selfTransform)
			{
				if (item6.name == "1" || item6.name == "2" || item6.name == "3")
				{
					item6.gameObject.SetActive(true);
				}
				else
				{
					item6.gameObject.SetActive(false);
				}
			}
			break;
		}
		case "4":
		{
			Transform obj5 = selfTransform;
			float x5 = y + x * 3f;
			Vector3 localPosition5 = selfTransform.localPosition;
			obj5.localPosition = new Vector2(x5, localPosition5.y);
			foreach (Transform item5 in selfTransform)
			{
				if (item5.name == "5")
				{
					item5.gameObject.SetActive(false);
				}
				else
				{
					item5.gameObject.SetActive(true);
				}
			}
			break;
		}
		case "5":
		{
			Transform obj3 = selfTransform;
			float x4 = y + x * 4f;
			Vector3 localPosition3 = selfTransform.localPosition;
			obj3.localPosition = new Vector2(x4, localPosition3.y);
			foreach (Transform item4 in selfTransform)
			{
				item4.gameObject.SetActive(true);
			}
			break;
		}
		}
	}
}
