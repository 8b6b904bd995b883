/*
 * Shows one treasure count, Score[val], refreshing on enable and on every ChangeScoreEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScoreText : MonoBehaviour {

	public int val;
	Text scoreText;

	void Start()
	{
		scoreText = GetComponent<Text>();

		OnChange();
	}

	void OnChange()
	{
		try
		{
			scoreText.text = InfoAboutTreasures.instance.Score[val].ToString();
		}
		catch
		{
		}
	}

	void OnEnable()
	{
		// Before Start caches scoreText this call throws and the exception is swallowed; Start
		// then fills the text.
		OnChange();
		EventManager.ChangeScoreEvent += OnChange;
	}

	void OnDisable()
	{
		EventManager.ChangeScoreEvent -= OnChange;
	}
}
