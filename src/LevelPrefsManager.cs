/// <summary>
/// The record "Level&lt;n&gt;": state;price;currency;stars;time;isDone, as LevelDataBase reads it.
/// </summary>
public class LevelPrefsManager
{
	/// <summary>
	/// The record for a level never saved: state 0, price 1000, currency 1, stars 0, time 0, isDone
	/// 0.
	/// </summary>
	const string defaultInfo = "0;1000;1;0;0;0";

	int _level;

	public LevelPrefsManager(int level)
	{
		_level = level;
	}

	public string[] LoadLevelInfo()
	{
		return LoadLevelInfo(_level);
	}

	public string[] LoadLevelInfo(int level)
	{
		return ExDataManager.LoadArrString("Level" + level.ToString(), defaultInfo);
	}

	public void SaveLevelInfo(string[] info)
	{
		SaveLevelInfo(info, _level);
	}

	public void SaveLevelInfo(string[] info, int level)
	{
		// Joining with ';' matches LoadArrString's split, so a saved array reads back field for
		// field as long as no field holds ';'.
		ExDataManager.SaveString("Level" + level.ToString(), string.Join(";", info));
	}
}
