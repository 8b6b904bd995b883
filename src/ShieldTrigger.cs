/*
 * Starts the teaching trigger once the first shield is active, then disables itself.
 */
using UnityEngine;

public class ShieldTrigger : MonoBehaviour {

	public GameObject firstShield;
	public TeachTrigger trigger;
	
	void FixedUpdate()
	{
		if (trigger && firstShield.activeSelf)
		{
			trigger.StartTrigger();
			enabled = false;
		}
	}
}
