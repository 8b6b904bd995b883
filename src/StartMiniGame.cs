/*
 * A button hook that raises the mini-game start event.
 */
using UnityEngine;

public class StartMiniGame : MonoBehaviour {

    public void StartGame()
    {
        MiniGameEvents.StartGame();
    }
}
