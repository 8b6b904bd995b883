/*
 * Keeps the persistent treasure counts and gold-key count in a scene singleton. The four Score
 * slots and the key count are loaded on enable and written back on disable under GemScore0 to
 * GemScore3 and KeysCount. Every change saves the touched value at once and raises
 * ChangeScoreEvent or ChangeGoldKeysEvent so displays refresh.
 */
using UnityEngine;


public class InfoAboutTreasures : MonoBehaviour {

	public static InfoAboutTreasures instance;

	EncryptInt _keys;

	public EncryptInt[] Score { get;private set; }
	public EncryptInt Keys
	{
		get
		{
			return _keys;
		}
		set
		{
			// Assignment adds rather than replaces: Keys = 2 applies += 2 to the stored count,
			// then saves and broadcasts the new total.
			_keys += value;
			EventManager.ChangeGoldKeys(_keys);
			ExDataManager.SaveInt("KeysCount", _keys);
		}
	}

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

		// Allocated here because Unity runs Awake before OnEnable, whose Load fills these slots.
		Score = new EncryptInt[4];
	}

	private void OnEnable()
	{
		Load();
	}

	private void OnDisable()
	{
		Save();
	}

	/// <summary>
	/// Gives the shortfall for a price, e.g. price 50 with 30 held gives 20; zero or less means the
	/// stock covers it.
	/// </summary>
	public int NeedTreasure(int id, int price)
	{
		return price - Score[id];
	}

	public void SetTreasure(InfoScoreInLevel info)
	{
		SetTreasure(info.score);
	}

	/// <summary>
	/// values may hold at most Score.Length (4) entries, since index a is used on Score directly.
	/// </summary>
	public void SetTreasure(int[] values)
	{
		for (int a = 0; a < values.Length; a++)
		{
			Score[a] += values[a];
			ExDataManager.SaveInt("GemScore" + a.ToString(), Score[a]);
		}

		EventManager.OnChangeScore();
	}

	public void SetTreasure(EncryptInt[] values)
	{
		for (int a = 0; a < values.Length; a++)
		{
			Score[a] += values[a];
			ExDataManager.SaveInt("GemScore" + a.ToString(), Score[a]);
		}

		EventManager.OnChangeScore();
	}

	public void SetTreasure(int id, int value)
	{
		Score[id] += value;
		ExDataManager.SaveInt("GemScore" + id.ToString(), Score[id]);

		EventManager.OnChangeScore();
	}

	void Save()
	{
		try
		{
			for (int a = 0; a < Score.Length; a++)
			{
				ExDataManager.SaveInt("GemScore" + a.ToString(), Score[a]);
			}
		}
		catch
		{
		}
	}

	void Load()
	{
		for (int a = 0; a < Score.Length; a++)
		{
			Score[a] = ExDataManager.LoadInt("GemScore" + a.ToString());
		}
		_keys = ExDataManager.LoadInt("KeysCount");
	}
}
