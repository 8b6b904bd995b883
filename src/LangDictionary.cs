/*
 * Reads every key=text line once in Awake into a dictionary, then answers lookups by key.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts by key, from Resources/Lang.txt: one key=text a line.
/// </summary>
public class LangDictionary : MonoBehaviour {

	public static LangDictionary instance;

	Dictionary<string, string> _texts;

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

		_texts = new Dictionary<string, string>();
		foreach (string line in Resources.Load<TextAsset>("Lang").text.Split('\n'))
		{
			int separator = line.IndexOf('=');
			// A separator above 0 skips lines with no '=' or an empty key; a repeated key keeps
			// its last text, and TrimEnd drops the '\r' of CRLF lines.
			if (separator > 0)
			{
				_texts[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
			}
		}
	}

	public string GetText(string key)
	{
		// A key that is not in the file throws KeyNotFoundException.
		return _texts[key];
	}
}
