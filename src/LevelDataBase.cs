/*
 * Loads every level's saved progress into LevelState records once in Awake, and can reload a
 * single level after it changes. Each level is stored under Level<n> as six fields read in the
 * order state, price, val, stars, time, isDone.
 */
using UnityEngine;

public class LevelDataBase : MonoBehaviour {

	public static LevelDataBase instance;
	public LevelState[] lvl { get;private set; }
	public int LevelCount;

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

		// Sized from the inspector value, so valid ids run from 0 to LevelCount - 1.
		lvl = new LevelState[LevelCount];
		Load();
	}

	//загружает данные из файла
	void Load()
	{
		for (int a = 0; a < LevelCount; a++)
		{
			WriteResult(a);
		}
	}

	public void LoadByNum(int id)
	{
		WriteResult(id);
	}

	void WriteResult(int id)
	{
		// Without a save, the default gives a blocked level priced 1000, with val 1, no stars,
		// time 0 and not done.
		string[] strings = ExDataManager.LoadArrString("Level" + id.ToString(), "0;1000;1;0;0;0");
		lvl[id] = new LevelState(int.Parse(strings[0]), int.Parse(strings[1]), int.Parse(strings[2]), int.Parse(strings[3]), int.Parse(strings[4]), int.Parse(strings[5]));
	}

	public LevelState GetLevelState(int num)
	{
		return lvl[num];
	}

}

public class LevelState
{
	//int value states: 
	//0 - Block
	//1 - Unlocked, can pass, but can't take achievements and items are shrouded
	//2 - Can pass, can take achievements
	public int state;
	public int price;
	public int val;
	public int stars;
	public int time;
	public int isDone;

	public LevelState(int _state, int _price, int _val, int _stars, int _time, int _isDone)
	{
		state = _state;
		price = _price;
		val = _val;
		stars = _stars;
		time = _time;
		isDone = _isDone;
	}

}
