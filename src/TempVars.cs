/*
 * Carries values across scene loads: the first instance is kept through loads and later copies
 * destroy themselves, so LastLevel set in one scene is read in the next.
 */
using UnityEngine;

public class TempVars : MonoBehaviour {

	public static TempVars instance;

	//уровень, запущенный из меню; -1 - мини-игра
	public int LastLevel { get; set; }

	public int NextLevel
	{
		get
		{
			return LastLevel + 1;
		}
	}

	//имена уже показанных обучений
	public string[] NamesTeach { get; private set; }

	void Awake()
	{
		if (!instance)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			NamesTeach = ExDataManager.LoadArrString("NamesTeach");
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public void ResetNamesTeach(string name)
	{
		// Each name is appended with a trailing ';', so the split array always ends with an empty
		// entry, for example "Traps;" gives {"Traps", ""}.
		ExDataManager.SaveString("NamesTeach", ExDataManager.LoadString("NamesTeach") + name + ";");
		NamesTeach = ExDataManager.LoadArrString("NamesTeach");
	}
}
