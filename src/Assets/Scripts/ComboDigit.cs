/*
 * Shows one character of ComboText.comboNumber as a sprite, picked by the object's numeric name
 * counted from the right.
 */
using UnityEngine;

public class ComboDigit : MonoBehaviour
{
	private int numberIndex;
	private string comboDigit;
	private tk2dSprite selfSprite;

	private void Awake()
	{
		selfSprite = transform.GetComponent<tk2dSprite>();
		numberIndex = short.Parse(transform.name);
		comboDigit = "0";
	}

	private void Update()
	{
		if (GameManager.currentScene == CurrentScene.Gameplay && GameManager.combo != -1)
		{
			// Example: comboNumber "123" with name "1" gives Substring(2, 1) = "3", the ones
			// digit; an index beyond the length makes Substring throw.
			comboDigit = ComboText.comboNumber.Substring(ComboText.comboNumber.Length - numberIndex, 1);
			selfSprite.SetSprite(comboDigit + "_Combo_" + GameManager.screenType);
		}
	}
}
