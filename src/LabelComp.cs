/*
 * Per-level label setters: each writes one piece of level info into this object's Text or Image,
 * or into its child Images.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelComp : MonoBehaviour {

	//устанавливает звезды для уровня
	public void SetStars(int count)
	{
		// This includes the object's own Image if present. The first count entries get the star
		// icon UIIcons[0], so count must not exceed the number of images found.
		Image[] images = GetComponentsInChildren<Image>();

		for (int a = 0; a < count; a++)
		{
			images[a].sprite = ObjectData.instance.UIIcons[0];
		}
	}

	//устанавливает время для уровня
	public void SetTime(int timeVal)
	{
		// Formats seconds as zero-padded mm:ss, e.g. 125 becomes 02:05.
		string timeText = (timeVal / 60 < 10) ? "0" + (timeVal / 60) + ":" : (timeVal / 60).ToString() + ":";
		timeText += (timeVal - (timeVal / 60) * 60 < 10) ? "0" + (timeVal - (timeVal / 60) * 60) : (timeVal - (timeVal / 60) * 60).ToString();

		GetComponent<Text>().text = timeText;
	}

	//устанавливает цену для уровня
	public void SetPrice(int price)
	{
		GetComponent<Text>().text = price.ToString();
	}

	public void SetValImage(int val)
	{
		GetComponent<Image>().sprite = ObjectData.instance.UIIcons[val];
	}

	public void IsDoneMess(int value)
	{
		// Only 1 hides the object; any other value shows it.
		if (value == 1)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}
}
