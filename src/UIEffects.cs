/*
 * A singleton that fires named triggers on its Animator so other scripts can start UI effect
 * animations.
 */
using UnityEngine;

public class UIEffects : MonoBehaviour {

	public static UIEffects instance;
	private Animator _anim;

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
		_anim = GetComponent<Animator>();
	}

	public void StartAnim(string value)
	{
		_anim.SetTrigger(value);
	}
}
