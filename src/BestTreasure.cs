/*
 * Opening shows this entry's Image at full opaque white and hides closeInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestTreasure : InfoInMenu {

	public GameObject closeInfo;

	public override void Open()
	{
		GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		closeInfo.SetActive(false);
	}
}
