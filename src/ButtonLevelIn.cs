/*
 * A menu level button. At Start it reads the level's state from LevelDataBase and fills its child
 * labels. It then starts the level, or asks to buy it through dialogs raised by EventManager; Buy
 * is the callback that the buy dialog calls.
 */
using UnityEngine;

public class ButtonLevelIn : MonoBehaviour, IBuyLevel {

    public int numLevel;
    private LevelState lvlState;

    LabelComp[] labels;

    public int Price { get; set; }
    public int NeedTreasure { get; set; }
    public int NumCurrency { get; set; }

    void Start()
    {
        // Labels are addressed by position, so at least seven LabelComp children are needed, in a
        // fixed order.
        labels = GetComponentsInChildren<LabelComp>();

        InitLevel();
    }

    void InitLevel()
    {
        lvlState = LevelDataBase.instance.GetLevelState(numLevel);

        // With state 0, label 0 is hidden and label 3 is shown; with state 2, label 2 is hidden
        // and label 0 is shown.
        labels[lvlState.state].gameObject.SetActive(false);

        int activeLabel = (lvlState.state == 0) ? 3 : 0;

        labels[activeLabel].gameObject.SetActive(true);

        labels[1].SetStars(lvlState.stars);
        labels[2].SetTime(lvlState.time);
        labels[4].SetPrice(lvlState.price);
        labels[5].SetValImage(lvlState.val);
        labels[6].IsDoneMess(lvlState.isDone);
        Price = lvlState.price;
        NumCurrency = lvlState.val;
    }

    public void StartLevel()
    {
        if (PlayerLifeCount.instance.lifeCount <= 0)
        {
            EventManager.NoLifeDialog();
        }
        else
        {
            TempVars.instance.LastLevel = numLevel;
            Application.LoadLevel(2);
        }
    }

    public void BuyLevel()
    {
        // NeedTreasure is the shortfall against the price; zero or less means there is enough
        // treasure of that kind.
        NeedTreasure = InfoAboutTreasures.instance.NeedTreasure(NumCurrency - 1, Price);

		// Buying needs both enough treasure and isDone equal to 1. With isDone 0, the not-passed
		// dialog is shown even when treasure is also short.
		if( NeedTreasure <= 0 && lvlState.isDone == 1)
		{
			EventManager.ShowBuyLevelDialog(this);
		}
		else 
		{
			if( lvlState.isDone == 0)
			{
				EventManager.NotLevelPassDialog();
			}
			else
			{
				EventManager.NoTreasuresDialog(this);
			}
		}
    }

    public void Buy()
    {
        InfoAboutTreasures.instance.SetTreasure(NumCurrency - 1, -Price);

        // Writes a fixed record for the level, then reloads it so InitLevel redraws the labels
        // from the new state.
        ExDataManager.SaveString("Level" + numLevel.ToString(), "3;1000;1;0;0;0");
        LevelDataBase.instance.LoadByNum(numLevel);
        InitLevel();
    }
}
