/*
 * Shows the mini-game's running score: it starts at 0, then shows each total broadcast through
 * OnChangeScoreEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextScore : MonoBehaviour {

    Text _score;

    void Start()
    {
        _score = GetComponent<Text>();
        _score.text = "0";
    }

    private void OnEnable()
    {
        MiniGameEvents.OnChangeScoreEvent += OnChangeScore;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnChangeScoreEvent -= OnChangeScore;
    }

    private void OnChangeScore(int value)
    {
        _score.text = value.ToString();
    }
}
