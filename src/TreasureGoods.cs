using UnityEngine;

/// <summary>
/// Товар за покупку: сокровища одного вида id
/// </summary>
public class TreasureGoods : MonoBehaviour, IGoods {

	public int id;

	public void Buy(int count)
	{
		InfoAboutTreasures.instance.SetTreasure(id, count);
	}
}
