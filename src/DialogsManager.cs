/*
 * Shows the game's modal dialogs in response to events: buy level, not enough treasure, level not
 * passed, no lives, and the end of the mini-game. Subscriptions follow OnEnable and OnDisable, so
 * a disabled manager shows no dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogsManager : MonoBehaviour {

    private const int _numEndGameAudio = 5;

    public GameObject endDialog;

    public GameObject buyLevelDialog;
    public Text priceText;
    public GameObject noTreasureDialog;
    public Text needTreasureText;
    public GameObject notLevelPassDialog;
    public GameObject noLifeDialog;

    private IBuyLevel _buyLevel;

    private void OnEnable()
    {
        MiniGameEvents.OnEndGameEvent += ShowEndDialog;
        EventManager.ShowBuyLevelDialogEvent += ShowBuyLevelDialog;
        EventManager.NoTreasuresDialogEvent += ShowNoTreasureDialog;
        EventManager.NotLevelPassDialogEvent += ShowNotLevelPassDialog;
        EventManager.NoLifeDialogEvent += ShowNoLifeDialog;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnEndGameEvent -= ShowEndDialog;
        EventManager.ShowBuyLevelDialogEvent -= ShowBuyLevelDialog;
        EventManager.NoTreasuresDialogEvent -= ShowNoTreasureDialog;
        EventManager.NotLevelPassDialogEvent -= ShowNotLevelPassDialog;
        EventManager.NoLifeDialogEvent -= ShowNoLifeDialog;
    }

    private void ShowBuyLevelDialog(object arg)
    {
        // The buyer is kept so the confirm button can call its Buy later; BuyLevel relies on this
        // having run first.
        _buyLevel = (IBuyLevel)arg;
        priceText.text = _buyLevel.Price.ToString();
        buyLevelDialog.SetActive(true);
    }

    /// <summary>
    /// The buy dialog's confirm button: buys the level that came with the dialog.
    /// </summary>
    public void BuyLevel()
    {
        _buyLevel.Buy();
        buyLevelDialog.SetActive(false);
    }

    private void ShowNoTreasureDialog(object arg)
    {
        // The payload must implement IBuyLevel; the shortfall is shown exactly as the sender
        // computed it.
        needTreasureText.text = ((IBuyLevel)arg).NeedTreasure.ToString();
        noTreasureDialog.SetActive(true);
    }

    private void ShowNotLevelPassDialog()
    {
        notLevelPassDialog.SetActive(true);
    }

    private void ShowNoLifeDialog()
    {
        noLifeDialog.SetActive(true);
    }

    private void ShowEndDialog()
    {
        // Clip 5 plays as the end dialog appears.
        AudioData.instance.PlayAudioClip(_numEndGameAudio);
        endDialog.SetActive(true);
    }
}
