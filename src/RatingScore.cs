/*
 * A persistent rating-score singleton saved under SaveScore. Assigning to Score adds the value to
 * the total and saves at once, e.g. Score = 5 on 10 stores 15.
 */
using UnityEngine;

public class RatingScore : MonoBehaviour
{
	public static RatingScore instance;
	EncryptInt _score = 0;
	public static string ratingScore = "SaveScore";
	public EncryptInt Score
	{
		get
		{
			return _score;
		}
		set
		{
			_score += value;
			Save();
		}
	}

	void Awake()
	{
		if (!instance)
		{
			instance = this;
			Load();
		}
		else
		{
			Destroy(this);
		}
	}

	private void OnEnable()
	{
		Load();
	}

	private void OnDisable()
	{
		Save();
	}

	void Save()
	{
		ExDataManager.SaveInt(ratingScore, _score);
	}

	void Load()
	{
		_score = ExDataManager.LoadInt(ratingScore, 0);
	}
}
