/*
 * Adds up mini-game points from SetScore events and rebroadcasts the running total. At the end of
 * the game it turns every full 100 points into an extra life.
 */
using UnityEngine;

public class Scores : MonoBehaviour {

    readonly EncryptInt scoreCountToLife;

    EncryptInt _score;

    public Scores()
    {
        _score = 0;
        scoreCountToLife = 100;
    }

    private void OnEnable()
    {
        MiniGameEvents.OnSetScoreEvent += OnSetScore;
        MiniGameEvents.OnEndGameEvent += ScoreToLife;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnSetScoreEvent -= OnSetScore;
        MiniGameEvents.OnEndGameEvent -= ScoreToLife;
    }

    private void OnSetScore(int value)
    {
        _score += value;
        MiniGameEvents.ChangeScore(_score);
    }

    private void ScoreToLife()
    {
        // This is integer division: 250 points give 2 lives, and 99 give none.
        int countAdd = _score / scoreCountToLife;

        MiniGameEvents.SaveLife(countAdd);
        PlayerLifeCount.instance.SetLifeCount(countAdd);
    }
}
