/*
 * Checks the chest mini-game: a full timed round, the lives earned from its score, and a tutorial
 * overlay that appears on the first run only.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class MiniGameTests : GameTest
{
    /// <summary>
    /// Dismisses the overlay's controls, lets one zero-length frame run, then starts the round.
    /// </summary>
    static MiniGame StartRound()
    {
        MiniGame game = OpenMiniGame();
        game.teach.SetActiveControlObj(true);
        Engine.Run(0);
        game.start.StartGame();
        return game;
    }

    [Fact]
    public void RoundScoresOpenChestsUntilTimeIsUp()
    {
        MiniGame game = StartRound();
        Engine.Run(1f);
        // One second in, between 1 and 5 chests are open.
        Assert.InRange(game.chests.Count(IsOpen), 1, 5);
        Assert.Equal("00:00:59", game.timer.text);

        game.chests.First(c => !IsOpen(c)).Activate();
        // A closed chest scores nothing and plays `clip2`, while an open one gives 5 points.
        Assert.Equal("0", game.score.text);
        Assert.Equal("clip2", AudioData.instance.GetComponent<AudioSource>().lastClip.name);
        game.chests.First(IsOpen).Activate();
        Assert.Equal("5", game.score.text);

        Engine.Run(59f);
        Assert.True(game.endDialog.activeSelf);
        Assert.Equal("00:00:00", game.timer.text);
        Assert.Equal("+0", game.lives.text);
        // Animator triggers are cleared so that chests opened during the round do not count when
        // no chest is expected open after the round.
        foreach (NormalChestMini chest in game.chests)
            chest.GetComponent<Animator>().lastTrigger = null;
        Engine.Run(5f);
        Assert.DoesNotContain(game.chests, IsOpen);
    }

    [Fact]
    public void EveryHundredPointsGiveALife()
    {
        MiniGame game = StartRound();
        // Fifty opened and activated chests score 250 points, which yields 2 lives.
        for (int i = 0; i < 50; i++)
        {
            game.chests[0].Open();
            game.chests[0].Activate();
        }
        Engine.Run(61f);
        Assert.Equal("+2", game.lives.text);
        // The 2 lives are added to the starting 6 and saved.
        Assert.Equal(8, PlayerPrefs.GetInt("LifeCount"));
    }

    [Fact]
    public void OverlayHidesControlsOnTheFirstRunOnly()
    {
        MiniGame game = OpenMiniGame();
        Assert.True(game.teach);
        Assert.False(game.start.gameObject.activeSelf);
        // On the second open the overlay object no longer exists and the start button is shown.
        game = OpenMiniGame();
        Assert.False(game.teach);
        Assert.True(game.start.gameObject.activeSelf);
    }
}
