using UnityEngine;

/// <summary>
/// Puts its owner back as it was at the last checkpoint: Activate marks the owner as changed, the
/// next checkpoint drops the mark, and a respawn runs the owner's method once and drops it.
/// </summary>
public class ISave
{
	System.Action _reset;
	bool _isChanged;

	public ISave(System.Action reset)
	{
		_reset = reset;
	}

	public void Activate()
	{
		if (_isChanged)
			return;
		_isChanged = true;
		EventManager.SaveItemInMapEvent += OnSave;
		EventManager.SaveActivateEvent += OnLoad;
	}

	void OnSave(object arg)
	{
		Unmark();
	}

	void OnLoad(object arg)
	{
		Unmark();
		// An owner unloaded with its scene has nothing to put back.
		if ((Object)_reset.Target)
			_reset();
	}

	void Unmark()
	{
		_isChanged = false;
		EventManager.SaveItemInMapEvent -= OnSave;
		EventManager.SaveActivateEvent -= OnLoad;
	}
}
