/*
 * Shows the life count during a level. It starts from PlayerLifeCount at Start, then adds each
 * delta from OnChangeLifeEvent to its own copy. After a change the text reads like "6 +2" and the
 * Change animation plays. After 0.7 seconds, Sleep restores the plain number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LifeCountInLvl : MonoBehaviour {

	int _lifeCountInLvl;
	//кол-во жизней, отображаемых на экране, без жизней, которые учитываются изменениями

	Animator _anim;
	Text _infoText;

	void Awake()
	{
		_infoText = GetComponent<Text>();
		_anim = GetComponent<Animator>();
	}

	void Start()
	{
		_lifeCountInLvl = PlayerLifeCount.instance.lifeCount;
		_infoText.text = _lifeCountInLvl.ToString();
	}

	void OnEnable()
	{
		EventManager.OnChangeLifeEvent += OnChangeLife;
	}

	void OnDisable()
	{
		EventManager.OnChangeLifeEvent -= OnChangeLife;
	}

	void OnChangeLife(object arg)
	{
		_lifeCountInLvl += (int)arg;
		_infoText.text = _lifeCountInLvl.ToString() + " +" + arg.ToString();
		_anim.SetTrigger("Change");
		StartCoroutine("Sleep");
	}

	IEnumerator Sleep()
	{
		yield return new WaitForSeconds(0.7f);
		_infoText.text = _lifeCountInLvl.ToString();
	}
}
