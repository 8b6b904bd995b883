/*
 * A scene-persistent singleton holding sprite and color tables for level content, UI icons and
 * gems. It also owns one pickup effect that it moves and replays on each GetItemEffectEvent. The
 * random pickers return NormalGemInfo or GoodGemInfo records built from these tables.
 */
using UnityEngine;

public class ObjectData : MonoBehaviour
{
	public static ObjectData instance;
	//фоновые изображения для ходьбы
	public Sprite[] walkBlocks;

	//иконки для различных layout
	public Sprite[] UIIcons;

	//lvl6 сокровища
	public Sprite[] goodGems;

	//lvl7 звезды
	public Sprite[] normalGems;
	public Color[] colorNormalGems;

	public Transform destroyItemEffect;
	public SpriteRenderer destroyItemSpriteColor;

	void Awake()
	{
		if (!instance)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void OnEnable()
	{
		EventManager.GetItemEffectEvent += GetItem;
	}

	void OnDisable()
	{
		EventManager.GetItemEffectEvent -= GetItem;
	}

	void GetItem(params object[] args)
	{
		AudioData.instance.PlayAudioClip(0);
		// Deactivating first lets the effect restart at the new position even while the previous
		// one is still active.
		destroyItemEffect.gameObject.SetActive(false);
		destroyItemEffect.position = (Vector3)args[0];
		destroyItemSpriteColor.color = (Color)args[1];
		destroyItemEffect.gameObject.SetActive(true);
	}

	public Sprite GetWalkBlock(int min, int max)
	{
		int id = Random.Range(min, max);
		return walkBlocks[id];
	}

	public NormalGemInfo GetNormalGem()
	{
		// Unity's integer Random.Range excludes max, so this never picks the last sprite; only the
		// 1-in-100 roll below does.
		int id = Random.Range(0, normalGems.Length - 1);
		id = (Random.Range(0, 100) == 1) ? normalGems.Length - 1 : id;
		//информация о полученном сокровище
		int score = (id == normalGems.Length - 1) ? 20 : id + 1;
		return new NormalGemInfo(normalGems[id], colorNormalGems[id], score);
	}

	public GoodGemInfo GetGoodGem()
	{
		int id = Random.Range(0, goodGems.Length);
		return new GoodGemInfo(goodGems[id],id);
	}
}
