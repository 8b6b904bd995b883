using UnityEngine;

/// <summary>
/// The level's shadow, shown while the player is off.
/// </summary>
public class ShadowInLevel : MonoBehaviour {

	public static ShadowInLevel instance;

	void Awake()
	{
		if (!instance)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public void SetActive(bool value)
	{
		gameObject.SetActive(value);
	}
}
