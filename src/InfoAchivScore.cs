/*
 * Shows the achievement score after a localized prefix, refreshing in the current language on each
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoAchivScore : MonoBehaviour {

	Text _text;
	string _preText;

	void Start()
	{
		_preText = LangDictionary.instance.GetText("AchievScores");
		_text = GetComponent<Text>();
		// {1} before {0} puts the prefix first, e.g. "Score 12".
		_text.text = string.Format("{1} {0}", AchivScore.instance.Score.ToString(), _preText);
	}

	void OnEnable()
	{
		try
		{
			_preText = LangDictionary.instance.GetText("AchievScores");
			_text.text = string.Format("{1} {0}", AchivScore.instance.Score.ToString(), _preText);
		}
		catch
		{
		}
	}
}
