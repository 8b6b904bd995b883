using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>
/// Several tests open scenes, so each reads the current objects from the returned Level rather than
/// keeping references.
/// </summary>
public class LevelTests : GameTest
{
    static Vector2 Velocity(Level level)
    {
        return level.stats.GetComponent<Rigidbody2D>().velocity;
    }

    /// <summary>
    /// The fixed y of 4 is what the destroy effect is expected to sit at in
    /// GemsScoreWithShieldEffectAndSound.
    /// </summary>
    static void Gem(int score)
    {
        EventManager.GetNormalGem(score, new Vector3(3, 4, 0), new Color(1, 0, 0));
    }

    /// <summary>How many times a trap switches its shots on in the given time.</summary>
    static int Shots(float seconds, params GameObject[] shots)
    {
        int count = 0;
        // Shots start inactive, so only activations inside the window are counted.
        foreach (GameObject shot in shots)
            shot.SetActive(false);
        // The window is rounded to whole engine steps, so the measured time can differ from
        // seconds by up to half a step.
        for (int i = 0; i < System.Math.Round(seconds / Engine.step); i++)
        {
            Engine.Run(Engine.step);
            foreach (GameObject shot in shots.Where(s => s.activeSelf))
            {
                count++;
                // Switching the shot off again lets its next activation be counted separately.
                shot.SetActive(false);
            }
        }
        return count;
    }

    [Fact]
    public void PlayerStartsAndComesBackAtTheLastCheckpoint()
    {
        OpenMenu().levels[0].StartLevel();
        Level level = (Level)Load();
        Assert.False(level.stats.gameObject.activeSelf);
        Assert.True(level.shadow.activeSelf);
        // The player appears only after a delay of about one second, so 1.1 s is the shortest wait
        // that passes.
        Engine.Run(1.1f);
        Assert.True(level.stats.gameObject.activeSelf);
        Assert.False(level.shadow.activeSelf);

        Enter(level.checkpoint, level);
        // The player is moved away from the checkpoint, so the x of 10 after respawn proves the
        // player was moved back.
        level.stats.transform.position = new Vector3(20, 0, 0);
        Hit(level);
        Assert.False(level.stats.gameObject.activeSelf);
        Assert.True(level.shadow.activeSelf);
        Engine.Run(1.1f);
        Assert.True(level.stats.gameObject.activeSelf);
        Assert.Equal(10f, level.stats.transform.position.x);
        Assert.Equal(-10f, level.stats.cam.transform.position.z);
    }

    [Fact]
    public void DragsTurnIntoVelocity()
    {
        Level level = Play();
        Touch(level.pad, 0, 0, true);
        Touch(level.pad, 30, 40, false);
        // A drag of (30, 40) gives velocity (1.5, 2), which is the drag divided by 20, with length
        // 2.5.
        Assert.Equal(1.5f, Velocity(level).x, 3);
        Assert.Equal(2f, Velocity(level).y, 3);

        level.run.IsRun = true;
        Touch(level.pad, 32, 40, false);
        // The drag (32, 40) divided by 20 would have length of about 2.56. The expected 2.5 × 1.39
        // shows the length is capped at 2.5 before the run factor applies.
        Assert.Equal(2.5f * 1.39f, Velocity(level).magnitude, 3);
        Engine.Run(0.4f);
        Assert.Equal(0.5f, level.energy.value, 3);
    }

    [Fact]
    public void RunEndsWhenEnergyIsEmpty()
    {
        Level level = Play();
        Touch(level.pad, 0, 0, true);
        Touch(level.pad, 30, 40, false);
        level.run.IsRun = true;
        Engine.Run(0.7f);
        Assert.True(level.run.IsRun);
        Engine.Run(0.2f);
        Assert.False(level.run.IsRun);
        // Running stops while a small positive amount of energy is left, not at exactly zero.
        Assert.InRange(level.energy.value, 0.001f, 0.1f);
        Touch(level.pad, 31, 40, false);
        // The drag (31, 40) divided by 20 has length of about 2.53. The capped 2.5 confirms the
        // run factor is gone.
        Assert.Equal(2.5f, Velocity(level).magnitude, 3);
    }

    [Fact]
    public void FloorButtonStopsTheTrapUntilReleased()
    {
        Level level = Play();
        Enter(level.button, level);
        Assert.False(level.detect.activeSelf);
        Assert.Equal("On", level.button.GetComponent<Animator>().lastTrigger);
        Leave(level.button, level);
        // The trap stays off for between 1.4 and 1.6 s after the button is released.
        Engine.Run(1.4f);
        Assert.False(level.detect.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.detect.activeSelf);
        Assert.Equal("Off", level.button.GetComponent<Animator>().lastTrigger);

        Hit(level);
        Engine.Run(1.1f);
        // The respawn brings the trap back into its normal firing cycle.
        Assert.Equal(2, Shots(4f, level.spearCollider.gameObject));
    }

    static BlockButton Button(BaseBlockButtonAction target, bool isPress, bool invers)
    {
        GameObject button = Obj("Button");
        Add<Animator>(button);
        // Every button built here waits 1 s, which is why the tests below wait 1.1 s after a
        // release.
        return Add<BlockButton>(button, b => { b.target = target; b.isPress = isPress; b.invers = invers; b.timeSleep = 1f; });
    }

    [Fact]
    public void ButtonsAndTrapsFollowTheirSettings()
    {
        Level level = Play();
        GameObject fireTrap = Obj("Fire");
        Add<AudioSource>(fireTrap);
        BlockFire fire = Add<BlockFire>(fireTrap, f => { f.effect = Add<ParticleSystem>(fireTrap); f.block = Obj("Block", fireTrap, false); });
        // The invers button switches the fire on while held and off after release.
        BlockButton invers = Button(fire, false, true);
        GameObject wall = Obj("Wall");
        BlockButton press = Button(Add<FakeWall>(wall), true, false);
        GameObject arrowTrap = Obj("Arrows");
        Add<AudioSource>(arrowTrap);
        GameObject[] arrows = { Obj("Arrow0", arrowTrap, false), Obj("Arrow1", arrowTrap, false) };
        BlockArrow arrow = Add<BlockArrow>(arrowTrap, a => { a.pingTime = 1f; a.arrow = arrows; a.onDetect = Obj("Detect", arrowTrap); });
        BlockButton again = Button(arrow, false, false);
        Open();

        Enter(invers, level);
        Assert.True(fire.block.activeSelf);
        Assert.True(fire.effect.isPlaying);
        Leave(invers, level);
        Engine.Run(1.1f);
        Assert.False(fire.block.activeSelf);
        Assert.True(fire.GetComponent<AudioSource>().mute);

        Enter(press, level);
        Leave(press, level);
        Engine.Run(2f);
        // A destroyed Unity object compares as false, so this shows the press button removed the
        // wall.
        Assert.False(wall);
        Assert.Equal("Press", press.GetComponent<Animator>().lastTrigger);

        Assert.True(arrows[0].activeSelf);
        Assert.True(arrows[1].activeSelf);
        // The arrow is hidden by hand, so the later check shows the stopped trap does not fire it
        // again.
        arrows[0].SetActive(false);
        Enter(again, level);
        Leave(again, level);
        Engine.Run(0.5f);
        // The button is pressed again within its 1 s wait, and the trap must still end up stopped.
        Enter(again, level);
        Engine.Run(2f);
        Assert.False(arrow.onDetect.activeSelf);
        Assert.False(arrows[0].activeSelf);

        Leave(again, level);
        Engine.Run(1.1f);
        Hit(level);
        Engine.Run(1.1f);
        // After the respawn, the two arrows with pingTime 1 fire four times in total over 4 s.
        Assert.Equal(4, Shots(4f, arrows));
    }

    [Fact]
    public void DeathCostsALifeAndRestoresTheCheckpoint()
    {
        PlayerPrefs.SetInt("LifeCount", 2);
        Level level = Play();
        Gem(20);
        Enter(level.checkpoint, level);
        Gem(30);
        // The 30 gained after the checkpoint is lost and the score returns to the 20 held there.
        Hit(level);
        Assert.Equal(1, PlayerPrefs.GetInt("LifeCount"));
        Assert.False(level.loseDialog.activeSelf);
        Engine.Run(1.1f);
        Assert.Equal("20", level.score.text);

        // The last life is spent, so no respawn follows and the lose dialog opens at once.
        Hit(level);
        Assert.True(level.loseDialog.activeSelf);
    }

    [Fact]
    public void ShieldTakesHitsUpToThreeAndSecretRoomThrowsOut()
    {
        Level level = Play();
        // Asking for level 5 still leaves only three hits absorbed.
        level.stats.SetLvlShield(5);
        Assert.All(level.stats.fireflyShield, f => Assert.True(f.activeSelf));
        Engine.Run(0.1f);
        Assert.Equal(11, level.stats.fireflyShield[2].GetComponent<TrailRenderer>().sortingOrder);
        Assert.Equal(LangDictionary.instance.GetText("TeachShield"), level.cinema.text);
        Assert.False(level.shieldTrigger);
        Assert.Equal("Shield;", PlayerPrefs.GetString("NamesTeach"));
        for (int i = 0; i < 3; i++)
        {
            level.spearCollider.gameObject.SetActive(true);
            Hit(level);
            Assert.False(level.spearCollider.gameObject.activeSelf);
        }
        // Because of the default of 6, this also holds when the hits never wrote LifeCount.
        Assert.Equal(6, PlayerPrefs.GetInt("LifeCount", 6));
        Assert.False(level.stats.fireflyShield[0].activeSelf);

        Enter(level.portalIn, level);
        // A hit inside the secret room throws the player out at x 16 instead of costing a life.
        Hit(level);
        Assert.Equal(16f, level.stats.transform.position.x);
        Assert.False(level.stats.InSecretRoom);
        Assert.True(level.stats.gameObject.activeSelf);
        Assert.Equal(6, (int)PlayerLifeCount.instance.lifeCount);

        Hit(level);
        // With the shield spent, a normal hit costs a life.
        Assert.Equal(5, (int)PlayerLifeCount.instance.lifeCount);
    }

    [Fact]
    public void SecretRoomPortalsComeBackOnRespawn()
    {
        Level level = Play();
        Enter(level.portalIn, level);
        Assert.True(level.stats.InSecretRoom);
        // The camera moves to the room at x 50. The entry portal hides so it cannot be used twice.
        Assert.Equal(50f, level.stats.cam.transform.position.x);
        Assert.False(level.portalIn.activeSelf);
        Enter(level.portalOut, level);
        Assert.False(level.stats.InSecretRoom);
        Assert.Equal(1f, level.stats.transform.position.y);

        Hit(level);
        Engine.Run(1.1f);
        Assert.True(level.portalIn.activeSelf);
        Assert.True(level.portalOut.activeSelf);
    }

    [Fact]
    public void RespawnResetsOnlyWhatChangedAfterTheCheckpoint()
    {
        Level level = Play();
        Enter(level.button, level);
        Enter(level.checkpoint, level);
        Enter(level.portalIn, level);
        Enter(level.portalOut, level);
        Hit(level);
        Engine.Run(1.1f);
        // The button was pressed before the checkpoint, so its pressed state survives the respawn.
        // The portal used afterwards is restored.
        Assert.False(level.detect.activeSelf);
        Assert.True(level.portalIn.activeSelf);

        Enter(level.checkpoint, level);
        Leave(level.button, level);
        Engine.Run(2f);
        // This press comes after the new checkpoint, so the respawn undoes it and the trap is on
        // again.
        Enter(level.button, level);
        Hit(level);
        Engine.Run(1.1f);
        Assert.True(level.detect.activeSelf);
        Assert.Equal("Off", level.button.GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void GemsScoreWithShieldEffectAndSound()
    {
        OpenMenu().levels[0].StartLevel();
        Level level = (Level)Load();
        // The clock shows its first second between 3.9 and 4.1 s after loading.
        Engine.Run(3.9f);
        Assert.Equal("00:00", level.timer.text);
        Engine.Run(0.2f);
        Assert.Equal("00:01", level.timer.text);

        Gem(140);
        Assert.True(level.stats.fireflyShield[0].activeSelf);
        Assert.False(level.stats.fireflyShield[1].activeSelf);
        Engine.Run(0.5f);
        Assert.Equal("25+140", level.score.text);
        Engine.Run(3f);
        // The "+140" only shows for a while. After 3 s more, only the total remains.
        Assert.Equal("140", level.score.text);
        Transform effect = ObjectData.instance.destroyItemEffect;
        Assert.True(effect.gameObject.activeSelf);
        Assert.Equal(4f, effect.position.y);
        Assert.Equal("clip0", AudioData.instance.GetComponent<AudioSource>().lastClip.name);

        EventManager.GetBestGem("7", new Vector3(), new Color());
        EventManager.GetBestGem("9", new Vector3(), new Color());
        Assert.Equal("7;9;", PlayerPrefs.GetString("BestGems"));
        Assert.Equal(2, (int)ScoreInLevel.instance.GetInfoScore().bestGems);
    }

    [Fact]
    public void ObjectDataPicksAtRandom()
    {
        OpenMenu();
        ObjectData data = ObjectData.instance;
        // Many rounds make each random choice appear, while every pick must keep its sprite, score
        // and colour consistent.
        for (int i = 0; i < 300; i++)
        {
            NormalGemInfo gem = data.GetNormalGem();
            int id = System.Array.IndexOf(data.normalGems, gem.spr);
            // The gem at index 2 scores 20. The others score their index plus one.
            Assert.Equal(id == 2 ? 20 : id + 1, gem.score);
            Assert.Equal(data.colorNormalGems[id], gem.col);
            GoodGemInfo good = data.GetGoodGem();
            Assert.Same(data.goodGems[good.value], good.spr);
            // With bounds 1 and 2, the pick is always element 1.
            Assert.Same(data.walkBlocks[1], data.GetWalkBlock(1, 2));
        }
    }

    static Level Win(int score, float seconds)
    {
        Level level = Play();
        Gem(score);
        Engine.Run(seconds);
        Enter(level.exit, level);
        // Five seconds covers the counting up in the win dialog.
        Engine.Run(5f);
        return level;
    }

    [Fact]
    public void WinningCountsUpAndSavesProgress()
    {
        Level level = Win(400, 7.9f);
        Assert.True(level.winDialog.activeSelf);
        Assert.False(level.stats.gameObject.activeSelf);
        Assert.Equal("00:06", level.timer.text);
        Assert.Equal(new[] { "+400", "00:06" }, level.win.Take(2).Select(t => t.text));
        Assert.True(level.winDialog.GetComponentsInChildren<Button>()[0].interactable);
        Assert.Equal(3, level.StarsPlayed());
        // The fourth field of the record holds the stars and the fifth holds the seconds.
        Assert.Equal(208, PlayerPrefs.GetInt("SaveScore"));
        Assert.Equal("0;1000;1;3;6;0", PlayerPrefs.GetString("Level0"));
        Assert.Equal("0;1000;1;0;0;1", PlayerPrefs.GetString("Level1"));
        Assert.Equal(400, PlayerPrefs.GetInt("GemScore0"));
    }

    [Fact]
    public void StarsFollowTheBandAndTheBestIsKept()
    {
        Assert.Equal(2, Win(300, 9.9f).StarsPlayed());
        // 300 gems in 9.9 s gives two stars and a time of 8.
        Assert.Equal("0;1000;1;2;8;0", PlayerPrefs.GetString("Level0"));
        Assert.Equal(1, Win(230, 3.9f).StarsPlayed());
        // The fewer stars from this run do not replace the stored two, but the shorter time of 2
        // does. The best of each is kept separately.
        Assert.Equal("0;1000;1;2;2;0", PlayerPrefs.GetString("Level0"));
        Assert.Equal(3, Win(370, 5.9f).StarsPlayed());
        Assert.Equal("0;1000;1;3;2;0", PlayerPrefs.GetString("Level0"));
    }

    [Fact]
    public void BeginnerTutorialRunsOnce()
    {
        Level level = Play();
        Enter(level.trigger, level);
        Assert.True(level.cinema.gameObject.activeSelf);
        Assert.Equal(LangDictionary.instance.GetText("TeachStart"), level.cinema.text);
        Engine.Run(1f);
        // The intro camera pans to x 14 and is back at 0 once the 5.5 s scene ends.
        Assert.Equal(14f, level.stats.cam.transform.position.x);
        Engine.Run(4.5f);
        Assert.False(level.cinema.gameObject.activeSelf);
        Assert.Equal(0f, level.stats.cam.transform.position.x);
        Text teachText = level.teachText.GetComponent<Text>();
        Assert.Equal(LangDictionary.instance.GetText("TeachPurpose"), teachText.text);

        Touch(level.pad, 0, 0, true);
        Touch(level.pad, 20, 0, false);
        Engine.Run(1.1f);
        Assert.Equal(LangDictionary.instance.GetText("TeachControl"), teachText.text);
        level.run.IsRun = true;
        Engine.Run(0.8f);
        Assert.False(level.teach);
        // Each finished tutorial appends its name and a ';' to NamesTeach.
        Assert.Equal("Traps;001;", PlayerPrefs.GetString("NamesTeach"));
    }

    [Fact]
    public void SeenTutorialsDoNotComeBack()
    {
        PlayerPrefs.SetString("NamesTeach", "Traps;001;Shield;");
        Level level = Play();
        // Tutorials named in NamesTeach have their triggers destroyed on load.
        Assert.False(level.trigger);
        Assert.False(level.shieldTrigger);
        Assert.False(level.teach);
        Assert.False(level.pad.GetComponent<TeachControl>());
        level.stats.SetLvlShield(1);
        Engine.Run(0.1f);
        Assert.False(level.cinema.gameObject.activeSelf);
    }
}
