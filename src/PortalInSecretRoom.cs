/*
 * Moves the player who enters this trigger to exitOutPortal[0], snaps the camera there, records
 * secret-room state, then deactivates the portal until Activate runs.
 */
using UnityEngine;

public class PortalInSecretRoom : MonoBehaviour {

	public bool isEnterInSecret;
	public Transform[] exitOutPortal;
	
	private ISave _saver;
	void Start () 
	{
		_saver = new ISave(Activate);
		
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		_saver.Activate();
		PlayerStats playerStats = other.GetComponent<PlayerStats>();
		UIEffects.instance.StartAnim("Enter");
		if (isEnterInSecret) 
		{
			playerStats.InSecretRoom = true;
			// Entry portals need at least two exits, and the second one is stored as the player's
			// way back out.
			playerStats.ExitSecretRoom = exitOutPortal[1];
		}
		else
		{
			playerStats.InSecretRoom = false;
			playerStats.ExitSecretRoom = null;
		}

		playerStats.ThisTransform.position = exitOutPortal[0].position;
		Vector3 camTarget = exitOutPortal[0].position;
		// Sets the camera's depth to -10 in place of the portal's depth.
		camTarget.z = -10f;
		playerStats.cam.transform.position = camTarget;
		gameObject.SetActive(false);
	}
	public void Activate()
	{
		gameObject.SetActive(true);
	}
}
