/*
 * Ends a level: a win first stops the level timer, then shows the win dialog; a death only shows
 * the lose dialog.
 */
using UnityEngine;

public class EndLevel : MonoBehaviour {

	public static EndLevel instance;

	public GameObject winDialog;
	public GameObject loseDialog;

	void Awake()
	{
		if (!instance)
		{
			instance = this;
		}
		else
		{
			Destroy(this);
		}
	}

	public void PlayerWin()
	{
		ScoreInLevel.instance.StopTimer();
		winDialog.SetActive(true);
	}

	public void PlayerDie()
	{
		loseDialog.SetActive(true);
	}
}
