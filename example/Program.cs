// Plays the engine's part through the stand-in: loads each scene that Application.loadedLevel names
// (Scenes) and plays one pass as a player would, printing what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

static class Program
{
    static int Main()
    {
        // Load reads Application.loadedLevel, so the number must be set before each Load; 1 builds
        // the menu.
        Application.LoadLevel(1);
        Menu menu = (Menu)Load();
        Say("menu", menu.Show());
        // BuildMenu gave this RSBuyer the SKU lives_5 and goodsCount 5; the lives label is read
        // afterwards.
        menu.store.Buy();
        Say("store", "bought 5 lives, the store answers unpaid: lives " + menu.lives.text);

        // The next Load picks the scene from Application.loadedLevel and
        // TempVars.instance.LastLevel as StartLevel leaves them, both printed first.
        menu.levels[0].StartLevel();
        Say("level map", "level 0 started, scene " + Application.loadedLevel + ", level " + TempVars.instance.LastLevel);
        PlayLevel((Level)Load());

        // The win dialog's menu button.
        Application.LoadLevel(1);
        // The menu is built anew, so its labels show what the level stored, not the state of the
        // first menu object.
        menu = (Menu)Load();
        Say("menu", menu.Show());
        // Dialogs then lists whichever menu dialogs are on, adding the missing amount while the
        // no-treasure dialog is open.
        menu.levels[1].BuyLevel();
        Say("level map", "buy level 1: " + menu.Dialogs());
        menu.loadMiniGame.StartGame();
        Say("mini-game entry", "scene " + Application.loadedLevel + ", level " + TempVars.instance.LastLevel);
        // Load builds the mini-game only if StartGame left LastLevel below 0.
        PlayMiniGame((MiniGame)Load());

        // The end dialog's menu button.
        Application.LoadLevel(1);
        menu = (Menu)Load();
        Say("menu", menu.Show());
        return 0;
    }

    static void Say(string where, string what)
    {
        Console.WriteLine("[" + where + "] " + what);
    }

    static string Shown(params GameObject[] objects)
    {
        // Unity's bool test makes a destroyed object false, reported as gone; otherwise
        // activeInHierarchy decides, so a child of a hidden parent reads hidden.
        return string.Join(", ", objects.Select(o => o.name + (!o ? " gone" : o.activeInHierarchy ? " shown" : " hidden")));
    }

    static void PlayLevel(Level level)
    {
        PlayerStats p = level.stats;
        Text teachText = level.teachText.GetComponent<Text>();
        Say("level", "loaded: " + Shown(p.gameObject, level.shadow) + ", lives " + level.lives.text);
        // 1.1 s outlasts the one-second wait in LevelSave.StartLoad, after which the start
        // checkpoint teleports the player to x 0 and switches it on.
        Engine.Run(1.1f);
        Say("level", "start checkpoint: " + Shown(p.gameObject, level.shadow) + ", player x " + p.transform.position.x);

        // x 2 is where the TeachTrigger point stands.
        p.transform.position = new Vector3(2, 0, 0);
        Enter(level.trigger, level);
        Say("tutorial", Shown(level.cinema.gameObject) + ": \"" + level.cinema.text + "\"");
        // At speedToTarget 20 the camera covers the 14 units to the spear trap in 0.7 s and holds
        // 1.5 s; the next 4.5 s cover the 12-unit return to x 2 in 0.6 s and the second hold.
        Engine.Run(1f);
        Say("tutorial", "camera x " + p.cam.transform.position.x);
        Engine.Run(4.5f);
        Say("tutorial", "camera back at x " + p.cam.transform.position.x + ", " + Shown(level.cinema.gameObject, level.teachText) + ": \"" + teachText.text + "\"");

        // Down at (100, 100), then a drag to (160, 100): 60 pixels to the right, sent to every
        // handler on the pad.
        Touch(level.pad, 100, 100, true);
        Touch(level.pad, 160, 100, false);
        Say("movement", "drag right: velocity x " + p.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(1.5f);
        Say("tutorial", "after the drag: \"" + teachText.text + "\"");
        // Running is switched on directly through RunEnerg.IsRun, not by a touch.
        level.run.IsRun = true;
        Touch(level.pad, 200, 100, false);
        Say("movement", "running: velocity x " + p.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(1f);
        Say("movement", "run energy " + level.energy.value.ToString("F2") + ", " + Shown(level.teach));
        Engine.Run(1f);
        Say("movement", "run energy " + level.energy.value.ToString("F2") + ", running " + level.run.IsRun + ", velocity x " + p.GetComponent<Rigidbody2D>().velocity.x);

        // The checkpoint at x 10 becomes the save point and stores the score, so the later hit
        // returns the player there.
        Enter(level.checkpoint, level);
        Enter(level.button, level);
        // The waits outlast the button's timeSleep 1.5 and the trap's pingToSpear 2 set in
        // BuildLevel.
        Engine.Run(2.5f);
        Say("traps", "on the button: " + Shown(level.detect));
        Leave(level.button, level);
        Engine.Run(4f);
        Say("traps", "off the button: " + Shown(level.detect));
        // Hit sends OnCollisionEnter2D to the player with the spear's collider, which BuildLevel
        // tagged Damage.
        Hit(level);
        Say("damage", "hit by the spear: " + Shown(p.gameObject, level.shadow) + ", lives " + level.lives.text);
        // 1.5 s again outlasts StartLoad's one-second wait.
        Engine.Run(1.5f);
        Say("damage", "back at the checkpoint: " + Shown(p.gameObject) + ", player x " + p.transform.position.x + ", lives " + level.lives.text);

        Enter(level.portalIn, level);
        Say("secret room", "in: player x " + p.transform.position.x + ", in the room " + p.InSecretRoom + ", " + Shown(level.portalIn));
        Enter(level.portalOut, level);
        Say("secret room", "out: player x " + p.transform.position.x + ", in the room " + p.InSecretRoom);

        Say("score", "timer " + level.timer.text + ", score " + level.score.text);
        // The exit portal stands at x 30; the win dialog and its star animators are read 4 s
        // later.
        Enter(level.exit, level);
        Engine.Run(4f);
        Say("finish", Shown(level.winDialog, p.gameObject) + ": score " + level.win[0].text + ", time " + level.win[1].text
            + ", stars " + level.StarsPlayed());
    }

    static void PlayMiniGame(MiniGame game)
    {
        Say("mini-game", "first run: " + Shown(game.teach.gameObject, game.start.gameObject) + ", timer " + game.timer.text);
        // The overlay is dismissed by hand: its control objects, the start button and the score,
        // are switched on first, then the overlay is hidden.
        game.teach.SetActiveControlObj(true);
        game.teach.gameObject.SetActive(false);
        game.start.StartGame();
        game.limit.MinusLimit();
        int taps = 0;
        // Every 0.3 s each chest whose Animator last got "Open" is tapped once through Activate
        // and counted; the loop stops once the end dialog itself is active.
        while (!game.endDialog.activeSelf)
        {
            Engine.Run(0.3f);
            foreach (NormalChestMini chest in game.chests.Where(IsOpen))
            {
                chest.Activate();
                taps++;
            }
        }
        Say("mini-game", "time up after " + taps + " taps: " + Shown(game.endDialog) + ", score " + game.score.text + ", lives " + game.lives.text);
    }
}
