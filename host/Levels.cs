// The part that the engine's level files play: for each level it creates the objects that the
// scripts look up, are given or are attached to, with their fields set, sizes as localScale and
// blank art. Prefabs are inactive objects; sounds are clips with only a name and a length.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Each level is stored under its scene name as a builder. The three run scenes share one
    /// builder and differ only in the effect type they pass to WayConstructor.
    /// </summary>
    public static void Register()
    {
        Add("SceneMainMenu", MainMenu);
        Add("SceneLoad", Load);
        Add("SceneWay1", () => Way(WayConstructor.EffectType.geyser));
        Add("SceneWay2", () => Way(WayConstructor.EffectType.bubbles));
        Add("SceneWay3", () => Way(WayConstructor.EffectType.fog));
    }

    /// <summary>
    /// The wrapper captures name, so the "Level" line is printed each time the level is built, not
    /// at registration, and always before any of its objects exist.
    /// </summary>
    static void Add(string name, Action build)
    {
        Engine.levels[name] = () =>
        {
            Console.WriteLine("Level " + name);
            build();
        };
    }

    static void MainMenu()
    {
        // GameManager sits on its own root object and starts in StandardLoadMode.
        New("GameManager").AddComponent<GameManager>().loadType = GameManager.LoadConfiguration.StandardLoadMode;
        GameObject musicObject = New("MusicManager");
        // The AudioSource is on the same object as MusicManager.
        musicObject.AddComponent<AudioSource>();
        MusicManager music = musicObject.AddComponent<MusicManager>();
        // Three tracks are paired with three volumes; the two arrays have the same count.
        music.music = new[] { new AudioClip("Track1", 4f), new AudioClip("Track2", 5f), new AudioClip("Track3", 6f) };
        music.MusicVolume = new[] { 0.6f, 0.7f, 0.8f };
        music.effect = new AudioClip("Effect", 2f);
        New("LeadBoltAd").AddComponent<LeadBoltAd>();
        New("Background").AddComponent<UITiledSprite>();

        // Every menu panel starts inactive. Which panel is shown first is left to the scripts,
        // through the buttons' CurrentMenu and TargetMenu.
        GameObject main = New("MainMenu", null, false);
        GameObject result = New("Result", null, false);
        GameObject locations = New("Locations", null, false);
        GameObject unlock2 = New("UnlockPanel2", null, false);
        GameObject unlock3 = New("UnlockPanel3", null, false);
        GameObject upgrade = New("Upgrade", null, false);
        GameObject settings = New("Settings", null, false);
        GameObject rate = New("RatePanel", null, false);

        MenuGameLoader game = New("MenuGameLoader").AddComponent<MenuGameLoader>();
        // ResultLoader holds the main menu and the result panel together with the MenuGameLoader,
        // whose labels it fills.
        ResultLoader results = New("ResultLoader").AddComponent<ResultLoader>();
        results.menu = main;
        results.result = result;
        results.mGame = game;
        // The names must match public fields of ResultLoader, because Labels sets each field by
        // reflection.
        Labels(results, result, "distance", "distanceNew", "pump", "pumpRecord", "allPumps");
        Button("Continue", result, ButtonScript.ButtonAction.Transition, result, main);

        Button("Play", main, ButtonScript.ButtonAction.Transition, main, locations);
        Button("Upgrades", main, ButtonScript.ButtonAction.Transition, main, upgrade);
        Button("Options", main, ButtonScript.ButtonAction.Transition, main, settings);
        // RateExit leads to the rate panel rather than leaving directly, and Escape on the main
        // menu does the same through the BackScript below.
        Button("RateExit", main, ButtonScript.ButtonAction.RateExit, main, rate);
        Back(main, BackScript.BackAction.RateExit, rate);

        // StartWay1 has no target panel. StartWay2 and StartWay3 name their unlock panels as
        // targets, which the button can show while the location is still locked.
        Button("StartWay1", locations, ButtonScript.ButtonAction.StartWay1, locations, null);
        Button("StartWay2", locations, ButtonScript.ButtonAction.StartWay2, locations, unlock2);
        Button("StartWay3", locations, ButtonScript.ButtonAction.StartWay3, locations, unlock3);
        // This must run before the UnlockPanel calls below, since they read game.Pumps, which is
        // null until this line sets it.
        Labels(game, locations, "l1Distance", "l1Pumps", "l2Distance", "l2Pumps", "l3Distance", "l3Pumps", "Pumps");
        // Each lock checker holds a pair of labels, Lock and Open. The same pair is later handed
        // to the matching LocationUnlocker, so both scripts switch the same objects.
        Location2CheckLock check2 = New("Location2CheckLock", locations).AddComponent<Location2CheckLock>();
        check2.Lock = Label("Lock2", locations, "Locked: 500 pumps").gameObject;
        check2.Unlock = Label("Open2", locations, "Open").gameObject;
        Location3CheckLock check3 = New("Location3CheckLock", locations).AddComponent<Location3CheckLock>();
        check3.Lock = Label("Lock3", locations, "Locked: 1000 pumps").gameObject;
        check3.Unlock = Label("Open3", locations, "Open").gameObject;
        Button("Back", locations, ButtonScript.ButtonAction.Transition, locations, main);
        Back(locations, BackScript.BackAction.Transition, main);
        // Location 2 gets number 2, and with it the 500-pump price text and the UnlockWay2 action.
        // Location 3 gets 1000 and UnlockWay3.
        UnlockPanel(unlock2, locations, 2, check2.Lock, check2.Unlock, game.Pumps, ButtonScript.ButtonAction.UnlockWay2);
        UnlockPanel(unlock3, locations, 3, check3.Lock, check3.Unlock, game.Pumps, ButtonScript.ButtonAction.UnlockWay3);

        Labels(game, upgrade, "UpgradePumps", "UpLifeLevel", "UpLifeCurrent", "UpLifeNext", "UpLifePrice",
            "UpBonLifeLevel", "UpBonLifeCurrent", "UpBonLifeNext", "UpBonLifePrice",
            "UpBonStrongLevel", "UpBonStrongCurrent", "UpBonStrongNext", "UpBonStrongPrice");
        // Each upgrade button reaches the upgrade labels and the pump count through menu, which is
        // the MenuGameLoader.
        New("btnLife", upgrade).AddComponent<btnLife>().menu = game;
        New("btnBonusLife", upgrade).AddComponent<btnBonusLife>().menu = game;
        New("btnBonusStrong", upgrade).AddComponent<btnBonusStrong>().menu = game;
        Button("Back", upgrade, ButtonScript.ButtonAction.Transition, upgrade, main);
        Back(upgrade, BackScript.BackAction.Transition, main);

        // The controller sits on the settings panel itself and holds two inactive children, one
        // for mouse platforms and one for touch. Only the touch child has any widgets.
        MenuSettingsController controller = settings.AddComponent<MenuSettingsController>();
        controller.MenuForMousePlatform = New("MouseSettings", settings, false);
        // The chained assignment stores the touch panel both in the controller and in touch.
        GameObject touch = controller.MenuForTouchPlatform = New("TouchSettings", settings, false);
        MenuSettingsLoader loader = touch.AddComponent<MenuSettingsLoader>();
        loader.chMusic = Checkbox("Music", touch, SoundMenu.SoundType.Music);
        loader.chSound = Checkbox("Sound", touch, SoundMenu.SoundType.Sound);
        GameObject control = New("Control", touch);
        loader.controlList = control.AddComponent<UIPopupList>();
        // The list starts with no selection, so its selection stays null until a "select" command
        // or a script sets it.
        loader.controlList.items = new List<string> { "kTouchScreen", "kButtons" };
        // PopupListControl shares the object with the popup list and holds the two hint labels,
        // one for each control item.
        PopupListControl hints = control.AddComponent<PopupListControl>();
        hints.label1 = Label("HintTouch", touch, "Swipe sideways to steer, swipe up to jump").gameObject;
        hints.label2 = Label("HintButtons", touch, "Hold the on-screen buttons to steer and jump").gameObject;
        Button("Back", settings, ButtonScript.ButtonAction.Transition, settings, main);
        Back(settings, BackScript.BackAction.Transition, main);

        Label("RateText", rate, "Do you like the game? Rate it!");
        // LinkExit and Exit have no target panel; they only carry their action.
        Button("LinkExit", rate, ButtonScript.ButtonAction.LinkExit, rate, null);
        Button("Exit", rate, ButtonScript.ButtonAction.Exit, rate, null);
        Back(rate, BackScript.BackAction.Exit, null);
    }

    /// <summary>
    /// Builds one unlock dialog. The LocationUnlocker on the panel gets the location number, the
    /// two lock-state labels and the pump-count label. For example, number 3 gives the text "Open
    /// location 3 for 1000 pumps?" and a button named UnlockWay3.
    /// </summary>
    static void UnlockPanel(GameObject panel, GameObject locations, int number, GameObject lockIcon, GameObject openIcon,
        UILabel wallet, ButtonScript.ButtonAction action)
    {
        LocationUnlocker unlocker = panel.AddComponent<LocationUnlocker>();
        unlocker.LocationNumber = number;
        unlocker.LockPanel = lockIcon;
        unlocker.UnlockPanel = openIcon;
        unlocker.pumps = wallet;
        Label("Price" + number, panel, "Open location " + number + " for " + (number == 2 ? 500 : 1000) + " pumps?");
        // The confirm button gets the unlocker, so its click reaches the LocationUnlocker on this
        // panel. It then moves from the panel to locations.
        Button("UnlockWay" + number, panel, action, panel, locations).Unlocker = unlocker;
        Button("Back", panel, ButtonScript.ButtonAction.Transition, panel, locations);
        Back(panel, BackScript.BackAction.Transition, locations);
    }

    static void Load()
    {
        New("LoadScene").AddComponent<LoadScene>();
        // The loading label has no parent and is the only label in this level.
        Label("Loading", null, "Loading...");
    }

    static void Way(WayConstructor.EffectType effect)
    {
        New("Display").AddComponent<DisplayScript>();

        // The bonus label is created active at the root and handed to the player controller below.
        GameObject bonusPanel = Label("BonusPanel", null, "Strong").gameObject;
        // The player is a 1 x 2 x 1 box with no collider, so CharacterController.Move never treats
        // it as ground for another mover. At y = 1.5 its bottom is at 1.5 - 2/2 = 0.5.
        GameObject player = Box("Player", new Vector3(1f, 2f, 1f), "Player", false);
        player.transform.position = new Vector3(0f, 1.5f, 0f);
        player.AddComponent<CharacterController>();
        // The indexer creates the LOSE state on first access; its length is set here to 1.5
        // seconds, which is 75 frames of 0.02.
        player.AddComponent<Animation>()["LOSE"].length = 1.5f;
        player.AddComponent<AudioSource>();
        // The echo child holds its own AudioSource and the SoundEho script, which SoundManager
        // reaches through s.
        GameObject echo = New("SoundEho", player);
        echo.AddComponent<AudioSource>();
        SoundManager sound = player.AddComponent<SoundManager>();
        sound.s = echo.AddComponent<SoundEho>();
        sound.fight = new AudioClip("Fight", 0.5f);
        sound.pump = new AudioClip("Pump", 0.3f);
        sound.bonus = new AudioClip("Bonus", 0.5f);
        sound.cry = new AudioClip("Cry", 1f);
        player.AddComponent<PlayerRunnerController>().bonusPanel = bonusPanel;

        GameObject config = New("Config");
        // ConfigGameLoader, LocalInf and Config share the Config object. The same LocalInf is
        // later given to the distance label.
        ConfigGameLoader loader = config.AddComponent<ConfigGameLoader>();
        LocalInf inf = config.AddComponent<LocalInf>();
        config.AddComponent<Config>();
        loader.labelHP = Label("HP", config, "");
        loader.sliderHP = New("HPSlider", config).AddComponent<UISlider>();
        loader.hitObject = Label("Hit", config, "").gameObject;
        // HitLabelBehavior is added before the hit label is switched off, so it is attached but
        // inactive until a script shows the label.
        loader.hitObject.AddComponent<HitLabelBehavior>();
        loader.hitObject.SetActive(false);
        loader.ControlPanel = New("ControlPanel", config);
        // The three pads sit at x = -300, -150 and 300 within ControlPanel, which stays active.
        Pad<MoveLeftButton>("MoveLeft", loader.ControlPanel, -300f);
        Pad<MoveRightButton>("MoveRight", loader.ControlPanel, -150f);
        Pad<MoveUpButton>("MoveUp", loader.ControlPanel, 300f);
        // The tutorial and its three hints all start inactive; ConfigGameLoader holds each one as
        // Control1, Control2 and Control3.
        loader.Tutorial = New("Tutorial", config, false);
        loader.Control1 = Hint("Control1", loader.Tutorial, "Arrows steer, space jumps; press to start");
        loader.Control2 = Hint("Control2", loader.Tutorial, "Swipe sideways to steer, up to jump; touch to start");
        loader.Control3 = Hint("Control3", loader.Tutorial, "Hold the buttons to steer and jump; touch to start");

        GameObject cam = New("MainCamera");
        // The tag is what makes Camera.main find this camera.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 4.5f, -7f);
        cam.AddComponent<Camera>();
        cam.AddComponent<PlayerCameraScript>().target = player;
        // The viewport's two corners are children of the camera, ten units in front of it, so they
        // move with it.
        UIViewport viewport = New("ViewportCamera").AddComponent<UIViewport>();
        viewport.topLeft = New("TopLeft", cam).transform;
        viewport.topLeft.localPosition = new Vector3(-4f, 2f, 10f);
        viewport.bottomRight = New("BottomRight", cam).transform;
        viewport.bottomRight.localPosition = new Vector3(-2f, 1f, 10f);

        GameObject builder = New("WayConstructor");
        // Both builders sit on one object. WayConstructor spawns copies of the inactive platform,
        // effect and grass templates near the player.
        WayConstructor way = builder.AddComponent<WayConstructor>();
        ObjectConstructor objects = builder.AddComponent<ObjectConstructor>();
        way.target = player;
        way.LOD = 80f;
        way.minJumpRange = 3f;
        way.maxJumpRange = 6f;
        // Platforms are solid, so CharacterController.Move can land the player on their tops. Jump
        // platforms are told apart by their JumpPlato tag.
        way.plato = Prefab("Plato", new Vector3(7f, 1f, 20f), "Untagged", true);
        way.plato.AddComponent<Plato>();
        way.minScaleSize = 10f;
        way.maxScaleSize = 90f;
        way.spPlato = Prefab("JumpPlato", new Vector3(5f, 1f, 10f), "JumpPlato", true);
        way.spChance = 25;
        way.minSpJumpRange = 10f;
        way.maxSpJumpRange = 12f;
        way.DX = 1.5f;
        // Effect and grass templates have no collider, so the player passes through them.
        way.effect = Prefab("Effect", new Vector3(1f, 2f, 1f), "Untagged", false);
        way.effect.AddComponent<ObjectCleaner>();
        way.effChance = 50;
        way.effType = effect;
        way.grass = new[] { Prefab("Grass1", new Vector3(0.5f, 0.5f, 0.5f), "Untagged", false),
            Prefab("Grass2", new Vector3(0.3f, 0.8f, 0.3f), "Untagged", false) };
        way.grassRange = 5f;

        objects.pump = Prefab("Pump", new Vector3(0.5f, 0.5f, 0.5f), "Untagged", false);
        objects.pump.AddComponent<PumpScript>();
        objects.baseBChance = 60;
        // The two bonus templates pair with the two entries of bonusChance, and each gets its own
        // script.
        objects.bonus = new[] { Prefab("Bonus1", new Vector3(0.6f, 0.6f, 0.6f), "Untagged", false),
            Prefab("Bonus2", new Vector3(0.6f, 0.6f, 0.6f), "Untagged", false) };
        objects.bonus[0].AddComponent<Bonus1>();
        objects.bonus[1].AddComponent<Bonus2>();
        objects.bonusChance = new[] { 70, 50 };
        // Trees and static enemies are solid and tagged. Each template array has a matching DY
        // array of the same count, here one entry of 0.
        objects.tree = new[] { Prefab("Tree", new Vector3(1f, 3f, 1f), "Tree", true) };
        objects.tree[0].transform.position = new Vector3(0f, -50f, 0f);
        objects.treeDY = new[] { 0f };
        objects.treeRange = 4f;
        objects.enemy = new[] { Prefab("StaticEnemy", new Vector3(1f, 1f, 1f), "StaticEnemy", true) };
        objects.enemy[0].transform.position = new Vector3(0f, -50f, 0f);
        objects.enemyDY = new[] { 0f };
        objects.enemyRange = 3f;
        // The boar is solid, tagged Enemy and carries an Animation.
        objects.boar = Prefab("Boar", new Vector3(1f, 1f, 2f), "Enemy", true);
        objects.boar.AddComponent<BoarScript>();
        objects.boar.AddComponent<Animation>();

        // Ameba and Bug are spawned at height 1, the other two at height 0. Each of the four kinds
        // gets its own EnemyConstructor aimed at the player.
        Flyer<AmebaScript>("Ameba", player, 1f);
        Flyer<BugScript>("Bug", player, 1f);
        Flyer<Enemy1Script>("Enemy1", player, 0f);
        Flyer<Enemy1Super>("Enemy1Super", player, 0f);

        // The water is a flat 100 x 0.1 x 100 box with no collider, so CharacterController.Move
        // never lands the player on it.
        WaterScript water = Box("Water", new Vector3(100f, 0.1f, 100f), "Untagged", false).AddComponent<WaterScript>();
        water.target = player;
        water.Distance = 40f;
        water.DZ = 30f;
        GameObject ambience = New("SoundStarter");
        // The ambience clip lasts 60 seconds, 3000 frames, so it counts as playing for that long
        // after Play.
        ambience.AddComponent<AudioSource>().clip = new AudioClip("Ambience", 60f);
        ambience.AddComponent<SoundStarter>();
        // The distance label reads LocalInf from the Config object and follows the player.
        DistanceLabel distance = Label("DistanceLabel", null, "0 m").gameObject.AddComponent<DistanceLabel>();
        distance.inf = inf;
        distance.target = player;
        Label("PumpLabel", null, "0");
    }

    /// <summary>
    /// Builds one flying enemy kind: a solid inactive template tagged Enemy with script T, and an
    /// EnemyConstructor named after it. The three per-stage arrays each hold three entries.
    /// </summary>
    static void Flyer<T>(string name, GameObject player, float height) where T : Component
    {
        GameObject prefab = Prefab(name, new Vector3(1f, 1f, 1f), "Enemy", true);
        prefab.AddComponent<T>();
        EnemyConstructor constructor = New(name + "Constructor").AddComponent<EnemyConstructor>();
        constructor.target = player;
        constructor.enemy = prefab;
        constructor.minDistance = 60;
        constructor.maxDistance = 90;
        constructor.enemyDY = height;
        constructor.EnemyTime = new[] { 8f, 6f, 4f };
        constructor.EnemyChance = new[] { 40, 60, 80 };
        constructor.HardLevelTime = new[] { 20f, 20f, 20f };
    }

    /// <summary>An on-screen button at pixel x, y = 100 (its local position is measured from the
    /// centre of the 800 x 550 rendering).</summary>
    static void Pad<T>(string name, GameObject panel, float x) where T : Component
    {
        // The shown text drops the first four letters of the name, so "MoveLeft" shows "Left" and
        // "MoveUp" shows "Up".
        GameObject pad = Label(name, panel, name.Substring(4)).gameObject;
        pad.transform.localPosition = new Vector3(x, -175f, 0f);
        pad.AddComponent<T>();
    }

    /// <summary>A tutorial hint, hidden until ConfigGameLoader picks it.</summary>
    static GameObject Hint(string name, GameObject tutorial, string text)
    {
        GameObject hint = Label(name, tutorial, text).gameObject;
        hint.SetActive(false);
        return hint;
    }

    /// <summary>
    /// A null parent leaves the object at the root. Deactivation happens after parenting, so the
    /// object is inactive itself and not only through its parent.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Every box gets a Renderer, whose bounds are its localScale around its position. Only solid
    /// boxes get a BoxCollider, which is what CharacterController.Move collides with.
    /// </summary>
    static GameObject Box(string name, Vector3 size, string tag, bool solid)
    {
        GameObject go = New(name);
        go.tag = tag;
        go.transform.localScale = size;
        go.AddComponent<Renderer>();
        if (solid) go.AddComponent<BoxCollider>();
        return go;
    }

    static GameObject Prefab(string name, Vector3 size, string tag, bool solid)
    {
        // Deactivating a Box turns it into a template that WayConstructor, ObjectConstructor and
        // EnemyConstructor can hold without it acting in the level.
        GameObject go = Box(name, size, tag, solid);
        go.SetActive(false);
        return go;
    }

    static UILabel Label(string name, GameObject parent, string text)
    {
        // The label is created active under parent, or at the root when parent is null.
        UILabel label = New(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>A label for each named field of the owner, named as the field.</summary>
    static void Labels(object owner, GameObject panel, params string[] fields)
    {
        // Each name must be a public instance field of the owner's type able to hold a UILabel.
        // Otherwise GetField returns null and the call throws before the remaining labels are
        // made.
        foreach (string field in fields)
            owner.GetType().GetField(field).SetValue(owner, Label(field, panel, ""));
    }

    static ButtonScript Button(string name, GameObject panel, ButtonScript.ButtonAction action, GameObject current, GameObject target)
    {
        // The button is a child of panel. CurrentMenu and TargetMenu are the panels it switches
        // between, and either can be null when the action doesn't change panels.
        ButtonScript button = New(name, panel).AddComponent<ButtonScript>();
        button.action = action;
        button.CurrentMenu = current;
        button.TargetMenu = target;
        return button;
    }

    static void Back(GameObject panel, BackScript.BackAction action, GameObject target)
    {
        // BackScript goes on the panel itself, with the panel as its current menu, so it acts only
        // on the panel it belongs to.
        BackScript back = panel.AddComponent<BackScript>();
        back.action = action;
        back.CurrentMenu = panel;
        back.TargetMenu = target;
    }

    /// <summary>The checkbox is added first, so that a click toggles it before SoundMenu reads it.</summary>
    static UICheckbox Checkbox(string name, GameObject parent, SoundMenu.SoundType type)
    {
        GameObject go = New(name, parent);
        UICheckbox box = go.AddComponent<UICheckbox>();
        SoundMenu menu = go.AddComponent<SoundMenu>();
        menu.SoundConfig = type;
        menu.ch = box;
        return box;
    }
}
