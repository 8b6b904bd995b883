using UnityEngine;

/// <summary>
/// Saved records, kept in PlayerPrefs; a missing key loads the default given, else 0 or "".
/// </summary>
public static class ExDataManager
{
	public static void SaveInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int LoadInt(string key)
	{
		return LoadInt(key, 0);
	}

	public static int LoadInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SaveString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	public static string LoadString(string key)
	{
		return LoadString(key, string.Empty);
	}

	public static string LoadString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static string[] LoadArrString(string key)
	{
		return LoadArrString(key, string.Empty);
	}

	//части строки через ';', пустые части остаются
	public static string[] LoadArrString(string key, string defaultValue)
	{
		return LoadString(key, defaultValue).Split(';');
	}
}
