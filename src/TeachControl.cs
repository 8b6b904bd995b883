/*
 * A tutorial step that waits for a swipe; it removes itself if NamesTeach already holds "001".
 * Otherwise, a drag more than 8 pixels from the press point waits one second, removes btNext,
 * advances tBeginer to its next state and destroys this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TeachControl : MonoBehaviour, IDragHandler, IPointerDownHandler {
	
	const float sensivity = 8f;
	public TeachForBeginer tBeginer;
	public GameObject btNext;

	Vector2 _startTouchPos;

	void Start()
	{
		string[] names = TempVars.instance.NamesTeach;

		for (int a = 0; a < names.Length; a++)
		{
			if (names[a] == "001")
			{
				Destroy(this);
			}
		}
	}

	
	public void OnDrag(PointerEventData eventData)
	{
		SetMovePlayer(eventData.position);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		_startTouchPos = eventData.position;
	}

	void SetMovePlayer(Vector2 touchPosition)
	{
		if ((touchPosition - _startTouchPos).magnitude > sensivity)
		{
			StartCoroutine("Stop");
		}
	}

	IEnumerator Stop()
	{
		yield return new WaitForSeconds(1f);
		Destroy(btNext);
		tBeginer.NextState();
		Destroy(this);
	}
}
