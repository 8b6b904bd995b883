using UnityEngine;

public class ShieldTrigger : MonoBehaviour {

	public GameObject firstShield;
	public TeachTrigger trigger;
	
	void FixedUpdate()
	{
		if (firstShield.activeSelf)
		{
			trigger.StartTrigger();
		}
	}
}
