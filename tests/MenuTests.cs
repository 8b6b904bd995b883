/*
 * Drives the menu scene through the `Scenes` helpers and checks its behaviour against saved
 * `PlayerPrefs` values. Each test seeds prefs, opens the menu with `OpenMenu`, acts through the
 * menu's fields or shared singletons, then asserts on the UI, the loaded level and the saved
 * prefs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : GameTest
{
    [Fact]
    public void LevelMapShowsEachRecord()
    {
        // The record's 75 is expected to show as 01:15 (1 minute 15 seconds), and its 500 as the
        // text of `open[4]`.
        PlayerPrefs.SetString("Level1", "3;500;2;2;75;1");
        Menu menu = OpenMenu();
        // `labels[1]` holds one row of widgets and `labels[0]` the other; an open level's row is
        // expected visible and its locked counterparts hidden.
        LabelComp[] open = menu.labels[1], locked = menu.labels[0];
        Assert.True(open[0].gameObject.activeSelf);
        Assert.False(open[3].gameObject.activeSelf);
        Assert.Equal(2, open[1].GetComponentsInChildren<Image>().Count(i => i.sprite == ObjectData.instance.UIIcons[0]));
        Assert.Equal("01:15", open[2].GetComponent<Text>().text);
        Assert.Equal("500", open[4].GetComponent<Text>().text);
        Assert.Same(ObjectData.instance.UIIcons[2], open[5].GetComponent<Image>().sprite);
        Assert.False(open[6].gameObject.activeSelf);
        Assert.False(locked[0].gameObject.activeSelf);
        Assert.True(locked[3].gameObject.activeSelf);
        Assert.True(locked[6].gameObject.activeSelf);
    }

    [Fact]
    public void StartLevelNeedsALife()
    {
        PlayerPrefs.SetInt("LifeCount", 0);
        Menu menu = OpenMenu();
        menu.levels[2].StartLevel();
        Assert.True(menu.dialogs[3].activeSelf);
        // Level 1 is the menu scene, so with no lives the dialog opens and no level loads.
        Assert.Equal(1, Application.loadedLevel);

        PlayerLifeCount.instance.SetLifeCount(1);
        menu.levels[2].StartLevel();
        Assert.Equal(2, TempVars.instance.LastLevel);
        Assert.Equal(2, Application.loadedLevel);
        // After the load the old menu level object tests false under Unity's object check.
        Assert.False(menu.levels[2]);
    }

    [Fact]
    public void BuyingALevelSpendsTreasureAndOpensIt()
    {
        // The test expects the price text and the deduction to come from the 300 in this record.
        PlayerPrefs.SetString("Level1", "0;300;2;0;0;1");
        PlayerPrefs.SetInt("GemScore1", 350);
        Menu menu = OpenMenu();
        menu.levels[1].BuyLevel();
        Assert.True(menu.dialogs[0].activeSelf);
        Assert.Equal("300", menu.price.text);

        menu.dialogsManager.BuyLevel();
        Assert.False(menu.dialogs[0].activeSelf);
        // 350 held minus the price of 300 leaves 50, both on screen and in the prefs.
        Assert.Equal("50", menu.gems[1].text);
        Assert.Equal(50, PlayerPrefs.GetInt("GemScore1"));
        // Buying rewrites the whole record, including its last field, from 1 to 0.
        Assert.Equal("3;1000;1;0;0;0", PlayerPrefs.GetString("Level1"));
        Assert.True(menu.labels[1][0].gameObject.activeSelf);
        Assert.False(menu.labels[1][3].gameObject.activeSelf);
    }

    [Fact]
    public void BuyLevelOpensTheDialogThatFits()
    {
        PlayerPrefs.SetInt("GemScore0", 1000);
        PlayerPrefs.SetString("Level1", "0;1700;1;0;0;1");
        PlayerPrefs.SetString("Level2", "0;1000;1;0;0;1");
        Menu menu = OpenMenu();
        menu.levels[0].BuyLevel();
        // `levels[0]` with nothing bought before it gets the not-passed dialog, `dialogs[2]`,
        // which is closed so the next check sees only one active dialog.
        Assert.Equal(new[] { "NotLevelPassDialog" }, menu.dialogs.Where(d => d.activeSelf).Select(d => d.name));
        menu.dialogs[2].SetActive(false);

        menu.levels[1].BuyLevel();
        Assert.Equal(new[] { "NoTreasureDialog" }, menu.dialogs.Where(d => d.activeSelf).Select(d => d.name));
        // 700 is the price of 1700 less the 1000 stored in `GemScore0`.
        Assert.Equal("700", menu.need.text);
        menu.dialogs[1].SetActive(false);

        menu.levels[2].BuyLevel();
        Assert.Equal(new[] { "BuyLevelDialog" }, menu.dialogs.Where(d => d.activeSelf).Select(d => d.name));
    }

    [Fact]
    public void TreasuresAndKeysAreSavedAndShown()
    {
        PlayerPrefs.SetInt("GemScore2", 7);
        PlayerPrefs.SetInt("KeysCount", 1);
        Menu menu = OpenMenu();
        Assert.Equal("7", menu.gems[2].text);
        Assert.Equal("1", menu.keys.text);

        // `SetTreasure` and the `Keys` setter add to the stored counts (7+5=12, 1+2=3) and save
        // them.
        InfoAboutTreasures.instance.SetTreasure(2, 5);
        InfoAboutTreasures.instance.Keys = 2;
        Assert.Equal("12", menu.gems[2].text);
        Assert.Equal("3", menu.keys.text);
        Assert.Equal(12, PlayerPrefs.GetInt("GemScore2"));
        Assert.Equal(3, PlayerPrefs.GetInt("KeysCount"));
    }

    [Fact]
    public void LivesAreSavedAndShownEverywhere()
    {
        Menu menu = OpenMenu();
        // With no `LifeCount` saved, the menu starts from 6 lives.
        Assert.Equal("6", menu.lives.text);
        PlayerLifeCount.instance.SetLifeCount(-2);
        Assert.Equal("4", menu.lives.text);
        // The life icons' animator gets the count as an integer parameter.
        Assert.Equal(4, menu.lifeIcons.GetInteger("LifeCount"));
        Assert.Equal(4, PlayerPrefs.GetInt("LifeCount"));

        menu.levels[0].StartLevel();
        Level level = (Level)Load();
        Assert.Equal("4", level.lives.text);
        PlayerLifeCount.instance.SetLifeCount(1);
        // During a level a change first shows as the new total plus the delta, and after a second
        // only the total.
        Assert.Equal("5 +1", level.lives.text);
        Engine.Run(1f);
        Assert.Equal("5", level.lives.text);
    }

    [Fact]
    public void CollectionOpensSavedEntries()
    {
        // Two achievement ids are saved, so two of the three achievements count as open.
        PlayerPrefs.SetString("BestGems", "11;");
        PlayerPrefs.SetString("Achiv", "1;3;");
        Menu menu = OpenMenu();
        Assert.True(menu.treasures[0].closeInfo.activeSelf);
        Assert.False(menu.treasures[1].closeInfo.activeSelf);
        Assert.Equal(1f, menu.achivs[2].GetComponent<Image>().color.a);
        Assert.True(menu.achivs[1].closeInfo.activeSelf);
        Assert.Equal("Achievements open 2/3", menu.collection.text);

        menu.collection.text = "";
        // A language change rewrites the collection text from the saved entries, not from what the
        // label held.
        EventManager.ChangeLanguage();
        Assert.Equal("Achievements open 2/3", menu.collection.text);
    }

    [Fact]
    public void AchievementScoreAddsToRating()
    {
        PlayerPrefs.SetInt("AchivScore", 4);
        Menu menu = OpenMenu();
        Assert.Equal("Achievement score 4", menu.achievements.text);

        // Setting `Score` adds 6 to the saved 4 and stores the 6 itself under `SaveScore`.
        AchivScore.instance.Score = 6;
        Assert.Equal(10, PlayerPrefs.GetInt("AchivScore"));
        Assert.Equal(6, PlayerPrefs.GetInt("SaveScore"));
        // The label only refreshes on re-enable, so it is toggled before checking.
        menu.achievements.gameObject.SetActive(false);
        menu.achievements.gameObject.SetActive(true);
        Assert.Equal("Achievement score 10", menu.achievements.text);
    }

    [Fact]
    public void PaidPurchaseGivesItsGoods()
    {
        Menu menu = OpenMenu();
        OnePF.OpenIAB.paying = true;
        // A paid store purchase adds 5 lives to the starting 6.
        menu.store.Buy();
        Assert.Equal("11", menu.lives.text);
        Assert.Equal(11, PlayerPrefs.GetInt("LifeCount"));
    }

    [Fact]
    public void UnpaidOrOtherPurchaseGivesNothing()
    {
        Menu menu = OpenMenu();
        GameObject store = Obj("StoreGems");
        Add<TreasureGoods>(store, g => g.id = 3);
        RSBuyer gems = Add<RSBuyer>(store, b => { b.SKU = "gems"; b.goodsCount = 100; });
        // `Open` runs after the `TreasureGoods` and `RSBuyer` components are added, before `Buy`
        // is called on them.
        Open();
        gems.Buy();
        // Without payment neither buyer changes anything.
        menu.store.Buy();
        Assert.Equal("0", menu.gems[3].text);
        Assert.Equal("6", menu.lives.text);

        OnePF.OpenIAB.paying = true;
        gems.Buy();
        // The gem buyer credits its `goodsCount` to `gems[3]` because its `TreasureGoods` has id
        // 3, and leaves lives alone.
        Assert.Equal("100", menu.gems[3].text);
        Assert.Equal("6", menu.lives.text);
    }

    [Fact]
    public void MiniGameAllowsTwoPlaysADay()
    {
        for (int play = 0; play < 2; play++)
        {
            OpenMenu().loadMiniGame.StartGame();
            Assert.Equal(2, Application.loadedLevel);
            Assert.Equal(-1, TempVars.instance.LastLevel);
            ((MiniGame)Load()).limit.MinusLimit();
        }
        Menu menu = OpenMenu();
        menu.loadMiniGame.StartGame();
        Assert.True(menu.dialogs[4].activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MiniGameLimitFollowsTheDate()
    {
        // A saved date from yesterday resets `MGL`, the play limit, from 0 back to 2 when a play
        // starts.
        PlayerPrefs.SetString("LastDate", DateTime.Now.Date.AddDays(-1).ToString());
        PlayerPrefs.SetInt("MGL", 0);
        OpenMenu().loadMiniGame.StartGame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("MGL"));

        // A saved date in the future does not reset it, so the 0 left from the earlier step still
        // blocks play.
        PlayerPrefs.SetString("LastDate", DateTime.Now.Date.AddDays(1).ToString());
        Menu menu = OpenMenu();
        menu.loadMiniGame.StartGame();
        Assert.True(menu.dialogs[4].activeSelf);
    }

    [Fact]
    public void BuyLifeHintShowsOnceWhenLivesRunLow()
    {
        Assert.False(OpenMenu().buyLifeHint);
        // 6 - 4 = 2 lives; the hint shows on the next menu open only.
        PlayerLifeCount.instance.SetLifeCount(-4);
        Assert.True(OpenMenu().buyLifeHint);
        Assert.False(OpenMenu().buyLifeHint);
    }
}
