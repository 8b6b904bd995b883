/*
 * A static event hub for the mini-game; each method raises its event only when something has
 * subscribed. ChestWorker and Timer listen for the start event, and ChestWorker, Scores and
 * DialogsManager listen for the end event. Scores turns SetScore into ChangeScore totals that
 * TextScore shows, and SaveLife feeds TextLife.
 */
using UnityEngine;

public class MiniGameEvents {

    public static event System.Action<int> OnSetScoreEvent;
    public static event System.Action<int> OnChangeScoreEvent;
    public static event System.Action<int> OnSaveLifeEvent;

    public static event System.Action OnStartGameEvent;
    public static event System.Action OnEndGameEvent;

    public static void StartGame()
    {
        if (OnStartGameEvent != null)
        {
            OnStartGameEvent();
        }
    }

    public static void EndGame()
    {
        if (OnEndGameEvent != null)
        {
            OnEndGameEvent();
        }
    }

    public static void SaveLife(int value)
    {
        if (OnSaveLifeEvent != null)
        {
            OnSaveLifeEvent(value);
        }
    }

    public static void SetScore(int value)
    {
        if (OnSetScoreEvent != null)
        {
            OnSetScoreEvent(value);
        }
    }

    public static void ChangeScore(int value)
    {
        if(OnChangeScoreEvent != null)
        {
            OnChangeScoreEvent(value);
        }
    }
}
