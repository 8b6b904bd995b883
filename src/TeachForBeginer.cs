/*
 * Runs a two-step beginner tutorial tied to the name "001". After a cinema-effect-off event it
 * waits 0.7 seconds, then shows the first panel and text, and each NextState call moves Purpose to
 * Control to Exit. Once it reaches Exit, a change-run event or End() destroys the tutorial objects
 * and passes "001" to TempVars. If TempVars already lists "001" at Start, it hides teachObj[4] and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TeachForBeginer : MonoBehaviour
{
	/// <summary>
	/// NextState moves ahead by casting ts plus one, so these values must stay in order and
	/// contiguous.
	/// </summary>
	private enum TeachState
	{
		Purpose=0,
		Control,
		Exit
	}

	/// <summary>
	/// Needs at least five entries: 0 and 1 are the step panels, 2 and 3 are destroyed and 4 is
	/// hidden at the end.
	/// </summary>
	public GameObject[] teachObj;
	public GameObject buttonExit;
	public GameObject buttonNext;
	public GameObject textForm;
	public Text infoText;

	public string[] textKeys;

	private string[] _text;

	/// <summary>
	/// Delay before EndTeach tears down; End() sets it to zero.
	/// </summary>
	private float _ping=0.7f;
	
	private TeachState ts;

	private bool isDone;
	
	void Start () 
	{
		ts=TeachState.Purpose;
		_text=new string[2];
		_text[0]=LangDictionary.instance.GetText(textKeys[0]);
		_text[1]=LangDictionary.instance.GetText(textKeys[1]);
		string[] namesTeach=TempVars.instance.NamesTeach;
		for(int i=0; i<namesTeach.Length;i++){
			if(namesTeach[i]=="001") {
				teachObj[4].SetActive(false);
				Destroy(gameObject);
			}
			else {
				isDone=false;
			}
		}
	}
	
	void OnEnable(){
		EventManager.CinemaEffectOffEvent+=OnCinemaEffectOff;
		EventManager.ChangeIsRunEvent+=OnChangeRun;
	}
	
	void OnDisable(){
		EventManager.CinemaEffectOffEvent-=OnCinemaEffectOff;
		EventManager.ChangeIsRunEvent-=OnChangeRun;
	}
	
	void OnChangeRun(object b){
		if(ts.Equals(TeachState.Exit)){
			StartCoroutine("EndTeach");
		}
	}
	
	IEnumerator EndTeach(){
		yield return new WaitForSeconds(_ping);
		Destroy(teachObj[2]);
		Destroy(teachObj[3]);
		teachObj[4].SetActive(false);
		TempVars.instance.ResetNamesTeach("001");
		Destroy(gameObject);
	}
	
	public void End(){
		_ping=0;
		StartCoroutine("EndTeach");
	}
	
	public void NextState(){
		switch(ts){
			case TeachState.Purpose:
				PurposeAct();
				break;
			case TeachState.Control:
				ControlAct();
				break;
		}
		ts=(TeachState) ((int)ts+1);
	}

	void OnCinemaEffectOff(){
		if(!isDone)
			StartCoroutine("StartTeach");
		else
			Destroy(gameObject);
	}

	IEnumerator StartTeach(){
		yield return new WaitForSeconds(0.7f);
		NextState();
	}

	void SetText(int num, GameObject button){
		infoText.text=_text[num];
		buttonNext.SetActive(false);
		StartCoroutine(ButtonPause(button));
	}

	IEnumerator ButtonPause(GameObject button){
		yield return new WaitForSeconds(1.8F);
		// A destroyed button compares as false here, so the reveal is skipped.
		if(button){
			button.SetActive(true);
		}
	}

	void PurposeAct(){
		textForm.SetActive(true);
		teachObj[0].SetActive(true);
		SetText(0,buttonNext);
	}
	
	void ControlAct(){
		isDone=true;
		teachObj[0].SetActive(false);
		teachObj[1].SetActive(true);
		SetText(1,buttonExit);
	}
}
