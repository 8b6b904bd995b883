/*
 * Shows the gold-key count, reading it once at Start and then from each ChangeGoldKeysEvent, whose
 * payload must be an EncryptInt.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoGoldKeys : MonoBehaviour {

	Text infoText;

	void Start()
	{
		infoText = GetComponent<Text>();
		infoText.text = InfoAboutTreasures.instance.Keys.ToString();
	}

	void OnEnable()
	{
		EventManager.ChangeGoldKeysEvent += OnChangeKeyCount;
	}

	void OnDisable()
	{
		EventManager.ChangeGoldKeysEvent -= OnChangeKeyCount;
	}

	void OnChangeKeyCount(object arg)
	{
		infoText.text = ((EncryptInt)arg).ToString();
	}
}
