/*
 * Shows the lives earned at the end of the mini-game as a count with a plus sign, such as +2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLife : MonoBehaviour {

    public Text lifeCount;

    private void OnEnable()
    {
        MiniGameEvents.OnSaveLifeEvent += OnChangeText;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnSaveLifeEvent -= OnChangeText;
    }

    private void OnChangeText(int value)
    {
        lifeCount.text = "+" + value.ToString();
    }
}
