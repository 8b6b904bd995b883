/*
 * A persistent life-count singleton, loaded on enable with 6 as the default and saved on disable
 * and after every change.
 */
using UnityEngine;

public class PlayerLifeCount : MonoBehaviour {

	public static PlayerLifeCount instance;
	readonly EncryptInt startCount = 6;

	public EncryptInt lifeCount { get; private set; }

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
	}

	private void OnEnable()
	{
		Load();
	}

	private void OnDisable()
	{
		Save();
	}

	public void SetLifeCount(int value)
	{
		// Listeners receive the delta, not the new total, and are notified before lifeCount
		// changes.
		EventManager.OnChangeLife(value);
		lifeCount += value;
		Save();
	}

	void Load()
	{
		lifeCount = ExDataManager.LoadInt("LifeCount", startCount);
	}

	void Save()
	{
		ExDataManager.SaveInt("LifeCount", lifeCount);
	}
}
