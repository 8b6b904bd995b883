/*
 * One-shot trigger that starts a cinema effect toward target, records nameTeach in TempVars and
 * destroys itself; Start destroys it if nameTeach is already listed.
 */
using UnityEngine;

public class TeachTrigger : MonoBehaviour
{
	public string nameTeach;
	public Transform target;
	public float speedToTarget;

	public string textKey;

	private string[] _names;

	private string _text;
	
	void Start () 
	{
		_text=LangDictionary.instance.GetText(textKey);
		_names=TempVars.instance.NamesTeach;
		for(int i=0; i<_names.Length;i++){
			if(_names[i]==nameTeach)
				Destroy(gameObject);
		}
	}

	public void StartTrigger(){
		// Reuses the trigger path; the collider argument is ignored.
		OnTriggerEnter2D(null);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		StartAction();
		TempVars.instance.ResetNamesTeach(nameTeach);
		Destroy(gameObject);
	}

	void StartAction(){
		EventManager.CinemaEffectOn(target,speedToTarget,_text);
	}
}
