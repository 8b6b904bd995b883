/*
 * In-app purchase button built on OpenIAB. Start maps this SKU for the Google store and
 * initializes OpenIAB, and Buy requests the purchase. A successful purchase of the same SKU passes
 * goodsCount to the IGoods component on this object.
 */
using UnityEngine;

public class RSBuyer : MonoBehaviour {

	const string GoogleRSA = "YOUR_STORE_PUBLIC_KEY";
	public string SKU;
	public int goodsCount;
	IGoods goods;

	void Start () {
		goods = GetComponent<IGoods>();

			OnePF.OpenIAB.mapSku(SKU, OnePF.OpenIAB_Android.STORE_GOOGLE,SKU);
			OnePF.Options options = new OnePF.Options();
			options.storeKeys.Add(OnePF.OpenIAB_Android.STORE_GOOGLE, GoogleRSA);
			OnePF.OpenIAB.init(options);
		
	}

	void OnEnable()
	{
		OpenIABEventManager.purchaseSucceededEvent += ReceiveGoods;
	}

	void OnDisable()
	{
		OpenIABEventManager.purchaseSucceededEvent -= ReceiveGoods;
	}
	
	//покупает либо кристаллы, либо жизни
	public void Buy()
	{
			OnePF.OpenIAB.purchaseProduct(SKU, string.Empty);
	}
	void ReceiveGoods(OnePF.Purchase p)
	{

		// Every RSBuyer hears every successful purchase, so this check keeps other products from
		// delivering here.
		if (p.Sku == SKU)
		{	
			goods.Buy(goodsCount);
		}
	}
}
