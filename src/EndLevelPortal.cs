/*
 * Any 2D collider that enters reports a win, is deactivated, and fires the portal's Enter
 * animation.
 */
using UnityEngine;

public class EndLevelPortal : MonoBehaviour {

	Animator _anim;

	void Start()
	{
		_anim = GetComponent<Animator>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		EndLevel.instance.PlayerWin();
		other.gameObject.SetActive(false);
		_anim.SetTrigger("Enter");
	}
}
