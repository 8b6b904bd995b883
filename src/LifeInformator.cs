/*
 * Mirrors the life count into the Animator integer LifeCount. OnEnable resyncs it from
 * PlayerLifeCount, then each OnChangeLifeEvent delta is added to the value already in the
 * Animator.
 */
using UnityEngine;

public class LifeInformator : MonoBehaviour {

	Animator _infoAnim;
	const string lifeCount = "LifeCount";

	void Awake()
	{
		_infoAnim = GetComponent<Animator>();
	}

	void Start()
	{
		try
		{
			_infoAnim.SetInteger(lifeCount, PlayerLifeCount.instance.lifeCount);
		}
		catch
		{			
		}
	}

	void OnChange(object arg)
	{
		_infoAnim.SetInteger(lifeCount, (int)arg + _infoAnim.GetInteger(lifeCount));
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
