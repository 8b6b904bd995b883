using UnityEngine;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world and empty saves, and loads scenes as the example does.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        OnePF.OpenIAB.paying = false;
        Random.InitState(7);
    }

    protected static Menu OpenMenu()
    {
        Application.LoadLevel(1);
        return (Menu)Load();
    }

    protected static MiniGame OpenMiniGame()
    {
        OpenMenu().loadMiniGame.StartGame();
        return (MiniGame)Load();
    }

    /// <summary>Level 0, started from the map, with the player switched on at the start.</summary>
    protected static Level Play()
    {
        OpenMenu().levels[0].StartLevel();
        Level level = (Level)Load();
        Engine.Run(1.1f);
        return level;
    }
}
