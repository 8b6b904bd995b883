/*
 * Shows the life count as text, resyncing from PlayerLifeCount on enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainLifeInfo : MonoBehaviour {

	Text _infoText;

	void Awake()
	{
		_infoText = GetComponent<Text>();
	}

	void Start()
	{
		try
		{
			_infoText.text = PlayerLifeCount.instance.lifeCount.ToString();
		}
		catch
		{			
		}
	}

	void OnChange(object arg)
	{

		// Adds the delta to the number currently shown, so the text must hold a plain integer.
		_infoText.text = ((int)arg + int.Parse(_infoText.text)).ToString();
	}

	void OnEnable()
	{
		Start();
		EventManager.OnChangeLifeEvent += OnChange;
	}

	void OnDisable()
	{
		EventManager.OnChangeLifeEvent -= OnChange;
	}
}
