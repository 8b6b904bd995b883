using UnityEngine;

/// <summary>
/// Товар за покупку: жизни
/// </summary>
public class LifeGoods : MonoBehaviour, IGoods {

	public void Buy(int count)
	{
		PlayerLifeCount.instance.SetLifeCount(count);
	}
}
