using UnityEngine;

public class BestTreasure : InfoInMenu {

	public GameObject closeInfo;

	public override void Open()
	{
		GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1f);
		closeInfo.SetActive(false);
	}
}
