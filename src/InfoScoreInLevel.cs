/// <summary>
/// Per-level result: gem counts, elapsed seconds, and four score slots matching
/// InfoAboutTreasures.Score.
/// </summary>
public class InfoScoreInLevel
{
	public EncryptInt goodGems;
	public EncryptInt bestGems;
	public int time;
	public EncryptInt[] score;

	public InfoScoreInLevel()
	{
		time = 0;
		goodGems = 0;
		bestGems = 0;
		score = new EncryptInt[4];
		for (int a = 0; a < score.Length; a++)
		{
			score[a] = 0;
		}
	}

	public string TimeToString()
	{
		return TimeToString(time);
	}

	/// <summary>
	/// Возвращает строку времени
	/// </summary>
	public string TimeToString(int timeVal)
	{
		// Formats seconds as mm:ss with zero padding, so 125 gives 02:05. Minutes are not capped,
		// so 6000 gives 100:00.
		string timeText = (timeVal / 60 < 10) ? "0" + (timeVal / 60) + ":" : (timeVal / 60).ToString() + ":";
		timeText += (timeVal - (timeVal / 60) * 60 < 10) ? "0" + (timeVal - (timeVal / 60) * 60) : (timeVal - (timeVal / 60) * 60).ToString();

		return timeText;
	}

	/// <summary>
	/// Устанавливает значения из этой структуры в менеджер, для сохранения
	/// </summary>
	public void SetScoreInMemory()
	{
		InfoAboutTreasures.instance.SetTreasure(this);
	}

	/// <summary>
	/// Переносит значения из информатора, не затрагивая время
	/// </summary>
	public void Copy(InfoScoreInLevel inst)
	{
		bestGems = inst.bestGems;
		goodGems = inst.goodGems;
		// inst.score must not be longer than this score array.
		for (int a = 0; a < inst.score.Length; a++)
		{
			score[a] = inst.score[a];
		}		
	}
}
