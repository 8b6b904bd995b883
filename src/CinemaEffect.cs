using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows the text, moves the camera to the target and back over the player, holding a moment at
/// each, then hides the text and raises CinemaEffectOff.
/// </summary>
public class CinemaEffect : MonoBehaviour {

	const float holdTime = 1.5f;

	public Text infoText;

	void OnEnable()
	{
		EventManager.CinemaEffectOnEvent += OnCinemaEffectOn;
	}

	void OnDisable()
	{
		EventManager.CinemaEffectOnEvent -= OnCinemaEffectOn;
	}

	//args: цель, скорость камеры, текст
	void OnCinemaEffectOn(params object[] args)
	{
		StartCoroutine(Show((Transform)args[0], (float)args[1], (string)args[2]));
	}

	IEnumerator Show(Transform target, float speed, string text)
	{
		Transform cam = PlayerStats.instance.cam.transform;
		infoText.text = text;
		infoText.gameObject.SetActive(true);

		Vector3 point = target.position;
		for (int i = 0; i < 2; i++)
		{
			point.z = cam.position.z;
			while (Vector3.Distance(cam.position, point) > 0)
			{
				cam.position = Vector3.MoveTowards(cam.position, point, speed * Time.deltaTime);
				yield return null;
			}
			yield return new WaitForSeconds(holdTime);
			point = PlayerStats.instance.ThisTransform.position;
		}

		infoText.gameObject.SetActive(false);
		EventManager.CinemaEffectOff();
	}
}
