// The engine's part of loading a scene, through the stand-in: each builder makes the scene's objects
// with their scripts and inspector values, blank art and sound, and switches them on together.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>
    /// Root objects made since the last Open; they stay inactive until Open switches them on and
    /// empties the list.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// A root is always created inactive and queued, whatever active says; a child takes its own
    /// flag, so with active false it stays hidden after Open. Because roots are off, components
    /// added under them get their fields set before the scene wakes.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
            roots.Add(go);
        }
        else
        {
            go.transform.SetParent(parent.transform);
            go.SetActive(active);
        }
        return go;
    }

    /// <summary>Builds the scene that Application.loadedLevel names: 1 the menu, 2 a level, or the mini-game for level -1.</summary>
    public static object Load()
    {
        if (Application.loadedLevel == 1)
            return BuildMenu();
        // LastLevel below 0 builds the mini-game, so -1 gives it and 0 or more gives a level; the
        // cast to object gives the conditional a type, as MiniGame and Level share none.
        return TempVars.instance.LastLevel < 0 ? BuildMiniGame() : (object)BuildLevel();
    }

    /// <summary>
    /// set runs right after AddComponent; under an inactive root that is before the component's
    /// Awake, so its inspector values are in place when it wakes.
    /// </summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static Text Label(string name, GameObject parent, bool active = true)
    {
        return Add<Text>(Obj(name, parent, active));
    }

    /// <summary>
    /// Clearing the list makes the next builder start from none; Engine.Run(0) then runs the engine
    /// with no time passing before the scene is returned.
    /// </summary>
    public static void Open()
    {
        foreach (GameObject go in roots)
            go.SetActive(true);
        roots.Clear();
        Engine.Run(0);
    }

    /// <summary>
    /// ObjectData and TempVars are built in every scene; TempVars' Awake keeps only its first
    /// instance, marked DontDestroyOnLoad, so LastLevel from an earlier scene is still read after a
    /// rebuild.
    /// </summary>
    public static void Kept()
    {
        GameObject data = Obj("ObjectData");
        // The first icon is named "star", the very sprite name Menu.Show counts a level's stars
        // by.
        Sprite[] icons = new[] { "star", "gem1", "gem2", "gem3", "gem4" }.Select(n => new Sprite { name = n }).ToArray();
        GameObject effect = Obj("ItemEffect", data, false);
        Add<ObjectData>(data, d =>
        {
            d.UIIcons = icons;
            d.walkBlocks = new[] { new Sprite(), new Sprite() };
            d.goodGems = new[] { new Sprite(), new Sprite() };
            d.normalGems = new[] { new Sprite(), new Sprite(), new Sprite() };
            // Three colours, one for each normal gem sprite in the line above.
            d.colorNormalGems = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
            // The effect is an inactive child of ObjectData and carries the SpriteRenderer handed
            // over with it.
            d.destroyItemEffect = effect.transform;
            d.destroyItemSpriteColor = Add<SpriteRenderer>(effect);
        });
        Add<TempVars>(Obj("TempVars"));
    }

    public static GameObject Managers()
    {
        GameObject m = Obj("Managers");
        Add<PlayerLifeCount>(m);
        Add<InfoAboutTreasures>(m);
        Add<RatingScore>(m);
        Add<LangDictionary>(m);
        Add<AudioSource>(m);
        // Six clips, clip0 to clip5, so AudioData.PlayAudioClip takes indices 0 to 5 and any other
        // index throws.
        Add<AudioData>(m, a => a.clips = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "clip" + i }).ToArray());
        return m;
    }

    public class Menu
    {
        public ButtonLevelIn[] levels;
        /// <summary>
        /// labels[n] holds level n's seven labels in BuildMenu's name order: 0 Open, 1 Stars, 2
        /// Time, 3 Locked, 4 Price, 5 Currency, 6 NotPassed.
        /// </summary>
        public LabelComp[][] labels;
        public Text[] gems;
        public Text keys, lives, collection, achievements;
        public Animator lifeIcons;
        public GameObject[] dialogs;
        public Text need, price;
        public DialogsManager dialogsManager;
        public BestTreasure[] treasures;
        public AchivInfo[] achivs;
        public RSBuyer store;
        public LoadMiniGame loadMiniGame;
        public GameObject buyLifeHint;

        /// <summary>
        /// A level reads open while its Open label is active; its stars are the Star images whose
        /// sprite is named "star", 0 to 3; the currency is the Currency image's sprite name; the
        /// not-passed note shows only while NotPassed is active. buyLifeHint uses Unity's bool
        /// test, so a destroyed hint reads gone.
        /// </summary>
        public string Show()
        {
            string map = string.Join(" | ", levels.Select(b =>
            {
                LabelComp[] l = labels[b.numLevel];
                return "level " + b.numLevel + ": " + (l[0].gameObject.activeSelf ? "open" : "locked")
                    + ", stars " + l[1].GetComponentsInChildren<Image>().Count(i => i.sprite && i.sprite.name == "star")
                    + ", time " + l[2].GetComponent<Text>().text + ", price " + l[4].GetComponent<Text>().text
                    + " " + l[5].GetComponent<Image>().sprite.name + (l[6].gameObject.activeSelf ? ", level before not passed" : "");
            }));
            return map + "\n  treasures " + string.Join("/", gems.Select(g => g.text)) + ", keys " + keys.text
                + ", lives " + lives.text + " (icons " + lifeIcons.GetInteger("LifeCount") + ")\n  "
                + collection.text + ", " + achievements.text + ", buy-life hint " + (buyLifeHint ? "shown" : "gone");
        }

        public string Dialogs()
        {
            // Need is a child of NoTreasureDialog, so it counts as shown only while that dialog is
            // open.
            return string.Join(", ", dialogs.Where(d => d.activeSelf).Select(d => d.name)) + (need.gameObject.activeInHierarchy ? " (missing " + need.text + ")" : "");
        }
    }

    public static Menu BuildMenu()
    {
        Kept();
        Menu menu = new Menu();
        GameObject managers = Managers();
        // LevelCount 3 matches the three level buttons built below.
        Add<LevelDataBase>(managers, d => d.LevelCount = 3);
        Add<AchivScore>(managers);
        GameObject canvas = Obj("Canvas");
        menu.labels = new LabelComp[3][];
        // Button n gets numLevel n, which Show uses as the index into labels.
        menu.levels = Enumerable.Range(0, 3).Select(n =>
        {
            GameObject button = Obj("Level" + n, canvas);
            string[] names = { "Open", "Stars", "Time", "Locked", "Price", "Currency", "NotPassed" };
            menu.labels[n] = new LabelComp[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                GameObject label = Obj(name, button);
                menu.labels[n][i] = Add<LabelComp>(label);
                // Stars gets three Star child images, Currency one Image on the label itself, and
                // each other label a Text.
                if (name == "Stars")
                    for (int s = 0; s < 3; s++)
                        Add<Image>(Obj("Star", label));
                else if (name == "Currency")
                    Add<Image>(label);
                else
                    Add<Text>(label);
            }
            return Add<ButtonLevelIn>(button, b => b.numLevel = n);
        }).ToArray();
        // Four treasure counters with MainScoreText val 0 to 3; the inner Add runs inside the
        // outer set, on the same object.
        menu.gems = Enumerable.Range(0, 4).Select(v => Add<Text>(Obj("Gems" + v, canvas), t => Add<MainScoreText>(t.gameObject, s => s.val = v))).ToArray();
        menu.keys = Label("Keys", canvas);
        Add<InfoGoldKeys>(menu.keys.gameObject);
        menu.lives = Label("Lives", canvas);
        Add<MainLifeInfo>(menu.lives.gameObject);
        menu.lifeIcons = Add<Animator>(Obj("LifeIcons", canvas));
        Add<LifeInformator>(menu.lifeIcons.gameObject);

        GameObject collection = Obj("Collection", canvas);
        menu.collection = Label("AchivOpen", collection);
        // Treasure entries get ids 10 and 11 and achievements 1 to 3; BestTreasuresDataBase
        // receives all five entries and the AchivOpen label.
        menu.treasures = new[] { "10", "11" }.Select(id => Entry<BestTreasure>(collection, id)).ToArray();
        menu.achivs = new[] { "1", "2", "3" }.Select(id => Entry<AchivInfo>(collection, id)).ToArray();
        Add<BestTreasuresDataBase>(collection, b => { b.infoAchiv = menu.collection; b.treasures = menu.treasures; b.achivs = menu.achivs; });
        menu.achievements = Label("AchivScore", canvas);
        Add<InfoAchivScore>(menu.achievements.gameObject);

        // All five dialogs start hidden; the first four go to DialogsManager, and NoLimitDialog
        // goes to the mini-game button.
        menu.dialogs = new[] { "BuyLevelDialog", "NoTreasureDialog", "NotLevelPassDialog", "NoLifeDialog", "NoLimitDialog" }
            .Select(n => Obj(n, canvas, false)).ToArray();
        menu.need = Label("Need", menu.dialogs[1]);
        menu.price = Label("Price", menu.dialogs[0]);
        menu.dialogsManager = Add<DialogsManager>(canvas, d =>
        {
            d.buyLevelDialog = menu.dialogs[0];
            d.priceText = menu.price;
            d.noTreasureDialog = menu.dialogs[1];
            d.needTreasureText = menu.need;
            d.notLevelPassDialog = menu.dialogs[2];
            d.noLifeDialog = menu.dialogs[3];
        });
        GameObject store = Obj("StoreLives", canvas);
        Add<LifeGoods>(store);
        // LifeGoods sits on the same object as this RSBuyer.
        menu.store = Add<RSBuyer>(store, b => { b.SKU = "lives_5"; b.goodsCount = 5; });
        menu.loadMiniGame = Add<LoadMiniGame>(Obj("MiniGameButton", canvas), l => l.noLimitDialog = menu.dialogs[4]);
        menu.buyLifeHint = Obj("BuyLifeHint", canvas);
        Add<TeachBuyLife>(menu.buyLifeHint);
        Open();
        return menu;
    }

    /// <summary>
    /// An entry is a half-transparent black Image with a Closed child passed as closeInfo; T only
    /// has to derive from BestTreasure, so AchivInfo entries are built the same way.
    /// </summary>
    public static T Entry<T>(GameObject parent, string id) where T : BestTreasure, new()
    {
        GameObject entry = Obj("Entry" + id, parent);
        Add<Image>(entry, i => i.color = new Color(0, 0, 0, 0.5f));
        GameObject closed = Obj("Closed", entry);
        return Add<T>(entry, t => { t.id = id; t.closeInfo = closed; });
    }

    public class Level
    {
        public PlayerStats stats;
        public Collider2D player;
        public GameObject pad, shadow, detect, portalIn, portalOut, exit, teach, teachText;
        public Collider2D spearCollider;
        public LevelSave start, checkpoint;
        public BlockButton button;
        public BlockSpear trap;
        public TeachTrigger trigger, shieldTrigger;
        public RunEnerg run;
        public Slider energy;
        public Text score, timer, lives, cinema;
        public Text[] win;
        public GameObject winDialog, loseDialog;

        /// <summary>How many of the win dialog's stars have played.</summary>
        public int StarsPlayed()
        {
            // The three star Animators are the only Animators under the win dialog, so the count
            // runs 0 to 3; a star counts once its last trigger was "Start".
            return winDialog.GetComponentsInChildren<Animator>().Count(a => a.lastTrigger == "Start");
        }
    }

    public static GameObject Point(string name, GameObject parent, float x, float y)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    public static Level BuildLevel()
    {
        Kept();
        Level level = new Level();
        GameObject managers = Managers();
        Add<Animator>(managers);
        Add<UIEffects>(managers);
        // Tagged MainCamera so Camera.main finds it when the start checkpoint hands it to the
        // player; CinemaEffect keeps this z of -10 while it moves the camera.
        Add<Camera>(Obj("Camera"), c => { c.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); });

        GameObject world = Obj("World");
        // The world runs along x: start 0, teach trigger 2, checkpoint 10, floor button 12, spear
        // trap 14, portal 16, exit 30; the secret room lies at (50, 50).
        GameObject body = Point("Player", world, 0, 0);
        body.tag = "Player";
        // level.player is the collider that Enter and Leave pass to triggers.
        level.player = Add<Collider2D>(body);
        Add<Rigidbody2D>(body);
        // Three fireflies start hidden under the player, each with a trail; ShieldTrigger watches
        // the first.
        GameObject[] fireflies = Enumerable.Range(0, 3).Select(i => Obj("Firefly" + i, body, false)).ToArray();
        foreach (GameObject f in fireflies)
        {
            Add<TrailRenderer>(f);
            Add<ShieldTrailRender>(f);
        }
        level.stats = Add<PlayerStats>(body, p =>
        {
            p.fireflyShield = fireflies;
            p.effects = new[] { Obj("DieEffect", world, false), Obj("ShieldEffect", world, false) };
        });
        level.shadow = Obj("Shadow", world);
        Add<ShadowInLevel>(level.shadow);

        level.start = Add<LevelSave>(Point("Start", world, 0, 0), s => s.isStart = true);
        level.checkpoint = Add<LevelSave>(Point("Checkpoint", world, 10, 0));
        GameObject spearTrap = Point("SpearTrap", world, 14, 0);
        // The spear starts hidden and tagged Damage; Hit uses its collider directly, and
        // SpearDetect goes to the trap as onDetect.
        GameObject spear = Obj("Spear", spearTrap, false);
        spear.tag = "Damage";
        level.spearCollider = Add<Collider2D>(spear);
        level.detect = Obj("SpearDetect", spearTrap);
        Add<Animator>(spearTrap);
        Add<AudioSource>(spearTrap);
        BlockSpear trap = level.trap = Add<BlockSpear>(spearTrap, s => { s.spear = spear; s.onDetect = level.detect; s.pingToSpear = 2f; });
        GameObject floor = Point("FloorButton", world, 12, 0);
        Add<Animator>(floor);
        level.button = Add<BlockButton>(floor, b => { b.target = trap; b.timeSleep = 1.5f; });

        GameObject room = Point("SecretRoom", world, 50, 50);
        GameObject back = Point("BackFromRoom", world, 16, 1);
        level.portalIn = Point("PortalIn", world, 16, 0);
        // PortalIn lists two exits, the room and the spot at (16, 1) beside the portal; PortalOut
        // has only that spot.
        Add<PortalInSecretRoom>(level.portalIn, p => { p.isEnterInSecret = true; p.exitOutPortal = new[] { room.transform, back.transform }; });
        level.portalOut = Point("PortalOut", world, 52, 50);
        Add<PortalInSecretRoom>(level.portalOut, p => p.exitOutPortal = new[] { back.transform });
        level.exit = Point("Exit", world, 30, 0);
        Add<Animator>(level.exit);
        Add<EndLevelPortal>(level.exit);

        GameObject ui = Obj("UI");
        level.timer = Label("Timer", ui);
        level.score = Label("Score", ui);
        // The score label's Animator is added inside the set, so ScoreInLevel gets it as _anim.
        Add<ScoreInLevel>(ui, s => { s.UITimerText = level.timer; s.textPoly = level.score; s._anim = Add<Animator>(level.score.gameObject); });
        level.lives = Label("Lives", ui);
        Add<Animator>(level.lives.gameObject);
        Add<LifeCountInLvl>(level.lives.gameObject);
        // The bar starts full at 1; RunEnerg sits on the same object.
        level.energy = Add<Slider>(Obj("RunBar", ui), s => s.value = 1);
        level.run = Add<RunEnerg>(level.energy.gameObject);

        level.winDialog = Obj("WinDialog", ui, false);
        level.win = new[] { "Score", "Time", "GoodGems", "BestGems" }.Select(n => Label(n, level.winDialog)).ToArray();
        Add<WinMessage>(level.winDialog, w =>
        {
            w.texts = level.win;
            // The win dialog's only button, ToMenu, is built non-interactable.
            w.buttons = new[] { Add<Button>(Obj("ToMenu", level.winDialog), b => b.interactable = false) };
            w.stars = Enumerable.Range(0, 3).Select(i => Add<Animator>(Obj("Star" + i, level.winDialog))).ToArray();
            w.normalScore = 300;
        });
        level.loseDialog = Obj("LoseDialog", ui, false);
        Add<EndLevel>(ui, e => { e.winDialog = level.winDialog; e.loseDialog = level.loseDialog; });

        GameObject teach = level.teach = Obj("Teach", ui);
        GameObject next = Obj("Next", teach, false);
        level.teachText = Obj("TeachText", teach, false);
        // Five teaching objects, only the last, index 4, active at start.
        GameObject[] teachObj = Enumerable.Range(0, 5).Select(i => Obj("TeachObj" + i, teach, i == 4)).ToArray();
        TeachForBeginer beginer = Add<TeachForBeginer>(teach, t =>
        {
            t.teachObj = teachObj;
            t.buttonNext = next;
            t.buttonExit = Obj("Exit", teach, false);
            t.textForm = level.teachText;
            // TeachText starts hidden; its Text serves as infoText while the object itself is
            // textForm.
            t.infoText = Add<Text>(level.teachText);
            t.textKeys = new[] { "TeachPurpose", "TeachControl" };
        });
        // The pad carries both PlayerController and TeachControl, so Touch reaches the pointer
        // handlers of each.
        level.pad = Obj("TouchPad", ui);
        Add<PlayerController>(level.pad);
        Add<TeachControl>(level.pad, t => { t.tBeginer = beginer; t.btNext = next; });
        // The trigger at x 2 points the camera at the spear trap at speed 20, with the text key
        // TeachStart.
        level.trigger = Add<TeachTrigger>(Point("TeachTrigger", world, 2, 0), t =>
        {
            t.nameTeach = "Traps";
            t.target = trap.transform;
            t.speedToTarget = 20;
            t.textKey = "TeachStart";
        });
        // The shield lesson's object has no position of its own; ShieldTrigger below links it with
        // the first firefly.
        level.shieldTrigger = Add<TeachTrigger>(Obj("ShieldTeach", world), t => { t.nameTeach = "Shield"; t.target = body.transform; t.speedToTarget = 20; t.textKey = "TeachShield"; });
        Add<ShieldTrigger>(Obj("ShieldWatch", world), s => { s.firstShield = fireflies[0]; s.trigger = level.shieldTrigger; });
        GameObject cinema = Obj("Cinema", ui);
        // The cinema text starts hidden under an active Cinema object.
        level.cinema = Label("CinemaText", cinema, false);
        Add<CinemaEffect>(cinema, c => c.infoText = level.cinema);
        Open();
        return level;
    }

    public static void Touch(GameObject pad, float x, float y, bool down)
    {
        // Down events go to every IPointerDownHandler and other events to every IDragHandler on
        // the pad and its children; no pointer-up is ever sent.
        PointerEventData data = new PointerEventData { position = new Vector2(x, y) };
        if (down)
            foreach (IPointerDownHandler h in pad.GetComponentsInChildren<IPointerDownHandler>())
                h.OnPointerDown(data);
        else
            foreach (IDragHandler h in pad.GetComponentsInChildren<IDragHandler>())
                h.OnDrag(data);
    }

    /// <summary>The physics' part: the player enters or leaves a trigger, or runs into the spear.</summary>
    public static void Enter(Object trigger, Level level)
    {
        Of(trigger).SendMessage("OnTriggerEnter2D", level.player);
    }

    public static void Leave(Object trigger, Level level)
    {
        Of(trigger).SendMessage("OnTriggerExit2D", level.player);
    }

    static GameObject Of(Object o)
    {
        // A GameObject is taken as it is and a component gives its owner; any other Object fails
        // the cast.
        return o as GameObject ?? ((Component)o).gameObject;
    }

    public static void Hit(Level level)
    {
        // The collision carries the spear's collider, so the player meets the Damage tag as though
        // it ran into the spear.
        level.stats.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(level.spearCollider));
    }

    public class MiniGame
    {
        public MiniGameTeach teach;
        public StartMiniGame start;
        public MinusGameLimit limit;
        public NormalChestMini[] chests;
        public Text timer, score, lives;
        public GameObject endDialog;
    }

    /// <summary>A chest the round has opened plays its "Open" trigger.</summary>
    public static bool IsOpen(NormalChestMini chest)
    {
        return chest.GetComponent<Animator>().lastTrigger == "Open";
    }

    public static MiniGame BuildMiniGame()
    {
        Kept();
        MiniGame game = new MiniGame();
        Managers();
        GameObject chests = Obj("Chests");
        // Nine chests, each with its own Animator that IsOpen reads; ChestWorker sits on their
        // parent.
        game.chests = Enumerable.Range(0, 9).Select(i =>
        {
            GameObject chest = Obj("Chest" + i, chests);
            Add<Animator>(chest);
            return Add<NormalChestMini>(chest);
        }).ToArray();
        Add<ChestWorker>(chests);
        GameObject ui = Obj("UI");
        game.timer = Label("Timer", ui);
        Add<Timer>(game.timer.gameObject);
        game.score = Label("Score", ui);
        Add<TextScore>(game.score.gameObject);
        game.endDialog = Obj("EndDialog", ui, false);
        // The lives label lives inside the hidden end dialog and shows only with it.
        game.lives = Label("Lives", game.endDialog);
        Add<TextLife>(game.endDialog, t => t.lifeCount = game.lives);
        Add<DialogsManager>(ui, d => d.endDialog = game.endDialog);
        Add<Scores>(ui);
        GameObject button = Obj("StartButton", ui);
        game.start = Add<StartMiniGame>(button);
        game.limit = Add<MinusGameLimit>(button);
        // The start button and the score are the overlay's control objects, switched on when the
        // overlay is dismissed.
        game.teach = Add<MiniGameTeach>(Obj("TeachOverlay", ui), t => t.controlObj = new[] { button, game.score.gameObject });
        Open();
        return game;
    }
}
