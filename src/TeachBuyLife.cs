/*
 * Keeps this tutorial object only the first time it loads with fewer than three lives, and records
 * that it was shown; otherwise it destroys itself.
 */
using UnityEngine;

public class TeachBuyLife : MonoBehaviour {

	void Start () {
		if (ExDataManager.LoadString("TeachBuyLife", "no") == "no")
		{
			if (PlayerLifeCount.instance.lifeCount < 3)
			{
				ExDataManager.SaveString("TeachBuyLife", "yes");
			}
			else
			{
				Destroy(gameObject);
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}
	

}
