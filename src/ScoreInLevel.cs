/*
 * Runs the in-level score display and timer as a scene singleton. Gem events feed SetScore and the
 * saved best-gem list. An InfoScoreInLevel record collects per-type counts, good and best gems and
 * elapsed seconds for SaveScore. The shown number counts up toward the real score, and every 130
 * collected points raise the player's shield level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class NormalGemInfo
{
	public Sprite spr;
	public Color col;
	public int score;

	public NormalGemInfo(Sprite _spr, Color _col, int _score)
	{
		spr = _spr;
		col = _col;
		score = _score;
	}
}

public class GoodGemInfo
{
	public Sprite spr;
	public int value;

	public GoodGemInfo(Sprite _spr, int _value)
	{
		spr = _spr;
		value = _value;
	}
}

public class ScoreInLevel : MonoBehaviour
{

	public static ScoreInLevel instance;

	public Text UITimerText;
	public Animator _anim;

	private int _score;
	public Text textPoly;
	InfoScoreInLevel infoScore;
	int _scoreToShield;
	int _lerpScore;
	int _infoChangeScore;
	string _infoTextScore;
	WaitForSeconds _ping;
	int _time;

	void Awake()
	{
		if (!instance)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
		_score = 0;
		_lerpScore = 0;
		_infoChangeScore = 0;
		_infoTextScore = string.Empty;
		_time = 0;
		UITimerText.text = "00:00";
		_ping = new WaitForSeconds(1);
		infoScore = new InfoScoreInLevel();
	}

	IEnumerator Start()
	{
		//отложенный старт для инициализации игрока, не в awake, потому что там уже был бы создан игрок, который необходим для старта в паузе
		yield return new WaitForSeconds(3f);

		// Timing starts here, so the first three seconds after Start are not counted.
		StartCoroutine("Timer");
	}


	void OnEnable()
	{
		EventManager.GetNormalGemEvent += GetNormalGem;
		EventManager.GetBestGemEvent += GetBestGem;
	}

	void OnDisable()
	{
		EventManager.GetNormalGemEvent -= GetNormalGem;
		EventManager.GetBestGemEvent -= GetBestGem;
	}

	/// <summary>
	/// Метод для сохранения кол-ва сокровищ и времени
	/// </summary>
	public void SaveScore(InfoScoreInLevel callBack)
	{
		callBack.Copy(infoScore);
	}

	public void LoadScore(InfoScoreInLevel info)
	{
		infoScore.Copy(info);
		_score = info.score[0];
		// Making the display value equal to the restored score skips the count-up animation.
		_lerpScore = _score;
		_scoreToShield = 0;

		textPoly.text = _score.ToString();
	}

	//используется как метод подписки для события draw, которое отправляется при получении сокровища
	void GetBestGem(params object[] args)
	{
		string best = ExDataManager.LoadString("BestGems");
		// Appends args[0] plus a semicolon to the saved string, so "a;" then "b" gives "a;b;".
		ExDataManager.SaveString("BestGems", best + (string)args[0] + ";");
		SetBestGems();
	}

	//получает очки при получении обычного сокровища
	void GetNormalGem(params object[] args)
	{
		SetScore((int)args[0]);
	}

	IEnumerator Timer()
	{
		yield return _ping;
		_time++;
		infoScore.time = _time;
		UITimerText.text = infoScore.TimeToString();
		// Restarts itself after each tick. Because it is started by name, StopTimer can stop it
		// with StopCoroutine(string).
		StartCoroutine("Timer");
	}

	//устанавливает кол-во сокровищ определенного вида
	public void SetGem(int num)
	{
		infoScore.score[num]++;
	}

	public void SetScore(int value)
	{
		_scoreToShield += value;
		// Grants at most one shield level per call and keeps the remainder: 120 plus 20 reaches
		// 140, which grants a level and leaves 10.
		if (_scoreToShield >= 130)
		{
			PlayerStats.instance.SetLvlShield(1);
			_scoreToShield -= 130;
		}
		_score += value;
		infoScore.score[0] += value;
		_infoChangeScore = value;
		// Restarting resets the 0.85-second window, so the suffix shows the latest gain.
		StopCoroutine("InfoChangeScore");
		StartCoroutine("InfoChangeScore");
		_anim.SetTrigger("Change");
	}

	IEnumerator InfoChangeScore()
	{
		_infoTextScore = "+" + _infoChangeScore.ToString();
		yield return new WaitForSeconds(0.85f);
		_infoTextScore = string.Empty;
		textPoly.text = _lerpScore.ToString();
	}

	void FixedUpdate()
	{
		if (_lerpScore != _score)
		{
			// Advances one per fixed step, so a gain of 20 takes 20 fixed updates to show fully.
			_lerpScore++;
			textPoly.text = _lerpScore.ToString() + _infoTextScore;
		}
	}

	public void SetGoodGem(int value)
	{
		infoScore.goodGems += value;
	}

	public void SetBestGems()
	{
		infoScore.bestGems++;
	}

	public InfoScoreInLevel GetInfoScore()
	{
		return infoScore;
	}

	public void StopTimer()
	{
		StopCoroutine("Timer");
	}
}
