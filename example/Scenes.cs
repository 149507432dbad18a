// The host's part: each scene of the game built in code, standing in for the scene assets.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene builders are registered under scene names; Game.Start calls Register after Engine.Reset
/// and before loading "Main Menu", so every load goes through one of the methods below.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The same name is given to MainMenuLogic.levelToLoad, so the menu's level load reaches
    /// BuildLevel.
    /// </summary>
    public const string Level = "Forest";
    /// <summary>
    /// Every position placed through At is an offset from this point.
    /// </summary>
    static readonly Vector3 Origin = new Vector3(960, 166.5f, 1887);

    public static void Register()
    {
        // The main menu and the finish screen share one builder; only the main menu gets
        // MainMenuLogic.
        SceneManager.Register("Main Menu", () => Menu(true));
        SceneManager.Register("FinishScreen", () => Menu(false));
        SceneManager.Register(Level, BuildLevel);
        SceneManager.Register("Day0", Day0);
        // Each later day scene is a single object carrying that day's event script.
        SceneManager.Register("Day1", () => Add<Day1_Events>(Obj("Day1Events")));
        SceneManager.Register("Day2", () => Add<Day2_Events>(Obj("Day2Events")));
        SceneManager.Register("Day3", () => Add<Day3_Events>(Obj("Day3Events")));
        SceneManager.Register("Day4", () => Add<Day4_Events>(Obj("Day4Events")));
    }

    /// <summary>
    /// Both menus get UnlockCamera with LockAndhide off; the menu object is named after the scene
    /// it belongs to.
    /// </summary>
    static void Menu(bool mainMenu)
    {
        GameObject menu = Obj(mainMenu ? "MainMenu" : "FinishScreen");
        if (mainMenu) Add<MainMenuLogic>(menu).levelToLoad = Level;
        Add<UnlockCamera>(menu).LockAndhide = false;
    }

    static void Day0()
    {
        // At(0, 20) is Origin + (0, 0, 20) = (960, 166.5, 1907); the 14×6×14 trigger box is
        // centred there.
        GameObject events = Obj("Day0Events", At(0, 20));
        Box(events, new Vector3(14, 6, 14), true);
        var day0 = Add<Day0_Events>(events);
        day0.audioMixer = new AudioMixer("LowpassSimpleCutoffFreq");
        day0.outsideFog = Obj("OutsideFog");
        day0.outsideSnow = Obj("OutsideSnow");
    }

    // ---- helpers ----
    public static Vector3 At(float x, float z, float y = 0) => Origin + new Vector3(x, y, z);

    /// <summary>
    /// Every object in this file is made here. The parent is set before localPosition because
    /// SetParent keeps the world position, so assigning localPosition afterwards makes the given
    /// position relative to the parent. Activation comes last; an inactive object is skipped by
    /// GameObject.Find.
    /// </summary>
    static GameObject Obj(string name, Vector3 position = default, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = position;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();
    /// <summary>
    /// The child sits at its parent's origin.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true) => Obj(name, Vector3.zero, parent.transform, active);
    /// <summary>
    /// The Text sits on its own child object named after the label.
    /// </summary>
    static Text Label(GameObject parent, string name, bool active = true) => Add<Text>(Child(parent, name, active));
    static AudioSource Sound(GameObject parent, string name) => Add<AudioSource>(Child(parent, name));

    static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false, Vector3 center = default)
    {
        var box = Add<BoxCollider>(g);
        box.size = size;
        box.isTrigger = trigger;
        box.center = center;
        return box;
    }

    /// <summary>Sets a field the inspector would, private ones too.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Each clip tuple gives a state name, its length in seconds, an optional event function name
    /// and that event's time. For example ("a_AxeSwing", 0.8f, "Shoot", 0.4f) is a 0.8 s swing with
    /// Shoot at 0.4 s. Clips are keyed by state, so a repeated state name replaces the earlier
    /// clip.
    /// </summary>
    static Animator Anim(GameObject g, string defaultState, params (string state, float length, string function, float at)[] clips)
    {
        var animator = Add<Animator>(g);
        animator.defaultState = defaultState;
        foreach (var c in clips) animator.clips[c.state] = new Animator.Clip { length = c.length, eventFunction = c.function, eventTime = c.at };
        return animator;
    }

    /// <summary>
    /// Builds a Canvas child with a Text child under it and returns that Text, which carries a
    /// label's text.
    /// </summary>
    static Text Labelled(GameObject g)
    {
        GameObject canvas = Child(g, "Canvas");
        Add<Canvas>(canvas);
        return Label(canvas, "Text");
    }

    /// <summary>
    /// A unit trigger box with either MaterialPickup, which has a name string, a 2 s fade and a
    /// canvas label, or, when label is false, MaterialPickupNoUI with only the item ID and amount.
    /// Item IDs used in this file: wood and logs 0, stone and rock 1, raw meat 2, flashlight 3,
    /// canteen 4, rifle 5, ammo 6, pickaxe 7, radio 8.
    /// </summary>
    static GameObject Pickup(string name, int id, int amount, Vector3 position, Transform parent = null, bool label = true)
    {
        GameObject g = Obj(name, position, parent);
        Box(g, Vector3.one, true);
        if (label)
        {
            var pickup = Add<MaterialPickup>(g);
            pickup.itemID = id; pickup.amount = amount; pickup.myString = name; pickup.fadeTime = 2;
            Labelled(g);
        }
        else
        {
            var pickup = Add<MaterialPickupNoUI>(g);
            pickup.itemID = id; pickup.amount = amount;
        }
        return g;
    }

    /// <summary>
    /// The animal root is tagged Enemy and carries a NavMeshAgent, an Animator and AnimalHealth. It
    /// has three body parts, each with a box collider and a Rigidbody and tagged with its own name
    /// (Leg, Body, Head). AnimalHealth has 50 maximum health, corpse health 3 and a drop of 2 of
    /// the meat object.
    /// </summary>
    static GameObject Animal(string name, Vector3 position, Transform parent, string walk, GameObject meat, GameObject fx)
    {
        GameObject g = Obj(name, position, parent, tag: "Enemy");
        Add<UnityEngine.AI.NavMeshAgent>(g);
        Anim(g, walk);
        // Tuples are (name, height, forward offset, box size): the head sits 1.5 up and 1.2 back
        // along z, the leg box 0.5 tall centred at 0.25.
        foreach (var (part, y, z, size) in new[] { ("Leg", 0.25f, 0f, new Vector3(0.3f, 0.5f, 0.3f)), ("Body", 1f, 0f, new Vector3(1, 1, 2)), ("Head", 1.5f, -1.2f, new Vector3(0.6f, 0.6f, 0.6f)) })
        {
            GameObject p = Obj(part, new Vector3(0, y, z), g.transform, tag: part);
            Box(p, size);
            Add<Rigidbody>(p);
            // Only the body gets the outline pieces, and its Outline starts disabled.
            if (part != "Body") continue;
            Add<Outline>(p).enabled = false;
            Add<OutlineDetectee>(p);
        }
        var health = Add<AnimalHealth>(g);
        health.maxHealth = 50; health.drop = meat; health.dropAmount = 2; health.corpseHealth = 3;
        health.animalDeathNoise = Add<AudioSource>(g);
        health.animalPoofEffect = fx;
        return g;
    }

    /// <summary>
    /// A wolf is an animal with the wolf walk state and WolfDetect (10 damage, its own bite
    /// AudioSource). The active flag is applied only after all components are added, so an inactive
    /// wolf is built active and then switched off.
    /// </summary>
    static GameObject Wolf(string name, Vector3 position, Transform parent, GameObject meat, GameObject fx, bool active = true)
    {
        GameObject g = Animal(name, position, parent, "a_Wolf_Walk", meat, fx);
        var detect = Add<WolfDetect>(g);
        detect.wolfAnimator = g.GetComponent<Animator>();
        detect.damage = 10;
        detect.biteSFX = Add<AudioSource>(g);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Prefabs are built first because later objects reference them: weapons feed CraftingLogic,
    /// the tree feeds TreePlacer, and meat and fx feed every animal. The world, player, UI, logic
    /// objects and places follow.
    /// </summary>
    static void BuildLevel()
    {
        // ---- prefabs ----
        GameObject fx = GameObject.Prefab("Particles");
        // The pickup is a child of the prefab object. IsPrefab in Core checks the root's prefab
        // flag, so this pickup also stays out of Find and the scene, even though it is built with
        // Obj.
        GameObject meat = Pickup("RawMeat", 2, 1, Vector3.zero, GameObject.Prefab("RawMeatPrefab").transform, false);
        GameObject rock = Pickup("Rock", 1, 1, Vector3.zero, GameObject.Prefab("RockPrefab").transform, false);
        // A rock pickup's trigger box is shrunk to 0.04 a side, down from Pickup's unit box.
        rock.GetComponent<BoxCollider>().size = Vector3.one * 0.04f;
        GameObject chopSfx = GameObject.Prefab("WoodChopSFX");
        Add<AudioSource>(chopSfx);

        GameObject arrow = GameObject.Prefab("Arrow");
        // The tag and collider sit on the prefab so that every copy carries them.
        arrow.tag = "Arrow";
        Box(arrow, Vector3.one * 0.1f);
        var arrowLogic = Add<ArrowLogic>(arrow);
        arrowLogic.damage = 10;
        // One particle object serves all four hit kinds (blood, dirt, wood, stone); the same holds
        // for the other weapons below.
        arrowLogic.bloodParticles = arrowLogic.dirtParticles = arrowLogic.woodParticles = arrowLogic.stoneParticles = fx;
        Add<Rigidbody>(arrow);

        GameObject thrownSpear = GameObject.Prefab("ThrownSpear");
        Box(thrownSpear, Vector3.one * 0.2f);
        var throwable = Add<SpearThrowable>(thrownSpear);
        throwable.damage = 10;
        throwable.bloodParticles = throwable.dirtParticles = fx;
        Add<Rigidbody>(thrownSpear);

        GameObject bow = GameObject.Prefab("Bow");
        // The shoot clip lasts 0.5 s and the uncharge clip 0.3 s; neither has an event.
        Anim(bow, "a_Bow_Idle", ("a_Bow_Shoot", 0.5f, null, 0), ("a_Bow_Uncharge", 0.3f, null, 0));
        Child(bow, "BowUI");
        var bowLogic = Add<BowLogic>(bow);
        // The arrow spawn point is local to the bow: 1.112 up and 1.2 forward.
        bowLogic.spawn = Obj("Spawn", new Vector3(0, 1.112f, 1.2f), bow.transform).transform;
        // The field holds the prefab's Rigidbody. Core's Instantiate, given a component, copies
        // that component's whole object and returns the matching component on the copy.
        bowLogic.arrowObj = arrow.GetComponent<Rigidbody>();
        bowLogic.bowArrow = Child(bow, "BowArrow");
        Add<AudioSource>(bowLogic.bowArrow);
        bowLogic.bowSound = Add<AudioSource>(bow);
        // Both fields are private, so they are set by reflection; the bow uses 100/100 and the
        // spear uses 10/10.
        Set(bowLogic, "chargeMax", 100f);
        Set(bowLogic, "chargeRate", 100f);

        GameObject axe = GameObject.Prefab("Axe");
        // The swing lasts 0.8 s, with a Shoot event at 0.4 s; the pickaxe below uses the same
        // timing.
        Anim(axe, "a_AxeIdle", ("a_AxeSwing", 0.8f, "Shoot", 0.4f));
        var axeLogic = Add<AxeLogic>(axe);
        axeLogic.WoodChopSFX = chopSfx;
        axeLogic.bloodParticles = axeLogic.woodParticles = axeLogic.stoneParticles = axeLogic.dirtParticles = fx;
        axeLogic.animalHarvestSound = Add<AudioSource>(axe);

        GameObject spear = GameObject.Prefab("Spear");
        Anim(spear, "a_SpearIdle", ("a_SpearAttack", 0.8f, null, 0));
        var spearLogic = Add<SpearLogic>(spear);
        spearLogic.damage = 10;
        spearLogic.spawn = Obj("Spawn", new Vector3(0, 1.186f, 1.2f), spear.transform).transform;
        spearLogic.spearOBJ = thrownSpear.GetComponent<Rigidbody>();
        spearLogic.bloodParticles = spearLogic.dirtParticles = fx;
        Set(spearLogic, "chargeMax", 10f);
        Set(spearLogic, "chargeRate", 10f);

        GameObject pickaxe = GameObject.Prefab("Pickaxe");
        Anim(pickaxe, "a_PickaxeIdle", ("a_Pickaxe_Swing", 0.8f, "Shoot", 0.4f));
        var pickaxeLogic = Add<PickaxeLogic>(pickaxe);
        pickaxeLogic.bloodParticles = pickaxeLogic.stoneParticles = pickaxeLogic.dirtParticles = pickaxeLogic.woodParticles = fx;
        pickaxeLogic.pickaxeSound = Add<AudioSource>(pickaxe);
        // One AudioSource serves as both the pickaxe sound and the animal harvest sound.
        pickaxeLogic.animalHarvestSound = pickaxeLogic.pickaxeSound;

        GameObject rifle = GameObject.Prefab("Rifle");
        // The shoot clip lasts 1 s with PlayRifleCock at 0.8 s; the reload clip lasts 4.5 s and
        // has no event.
        Anim(rifle, "a_Rifle_Idle", ("a_Rifle_Shoot", 1f, "PlayRifleCock", 0.8f), ("a_Rifle_Reload", 4.5f, null, 0));
        var rifleLogic = Add<RifleLogic>(rifle);
        rifleLogic.bloodParticles = rifleLogic.dirtParticles = rifleLogic.woodParticles = rifleLogic.stoneParticles = fx;

        GameObject tree = GameObject.Prefab("Tree");
        tree.tag = "Wood";
        // The 1×5×1 box is centred 2.5 up, so it spans from the tree's base to a height of 5.
        Box(tree, new Vector3(1, 5, 1), center: new Vector3(0, 2.5f, 0));
        Add<Outline>(tree).enabled = false;
        Add<OutlineDetectee>(tree);
        var treeLogic = Add<TreeLogic>(tree);
        treeLogic.health = 6;
        GameObject[] segments = new GameObject[5];
        // Five inactive Log pickups (ID 0, one each) are stacked 1.5 to the side at heights 0.5 to
        // 4.5. As children of the prefab they are copied with every tree, and Core's Remap points
        // each copy's segment fields at that copy's own logs.
        for (int i = 0; i < 5; i++)
        {
            segments[i] = Pickup("Log", 0, 1, new Vector3(1.5f, i + 0.5f, 0), tree.transform, false);
            segments[i].SetActive(false);
        }
        (treeLogic.segment1, treeLogic.segment2, treeLogic.segment3, treeLogic.segment4, treeLogic.segment5) = (segments[0], segments[1], segments[2], segments[3], segments[4]);

        // ---- the world ----
        GameObject ground = Obj("Ground", At(0, 0, -0.5f), tag: "Dirt");
        // The 400×400 ground slab is 1 thick and centred half a unit below Origin, so its top is
        // at Origin.y, 166.5.
        Box(ground, new Vector3(400, 1, 400));
        GameObject sun = Obj("Sun");
        Add<Light>(sun).type = LightType.Directional;
        Add<kys>(Obj("Kys"));

        // The player starts 1 above Origin.
        GameObject player = Obj("Player", At(0, 0, 1), tag: "Player");
        Add<CharacterController>(player);
        var controller = Add<PlayerController>(player);
        // The camera sits 0.7 up, local to the player, and carries the MainCamera tag.
        GameObject camera = Obj("Camera", new Vector3(0, 0.7f, 0), player.transform, tag: "MainCamera");
        Add<Camera>(camera);
        Set(controller, "playerCamera", camera.transform);
        controller.flashlightObj = Child(camera, "Flashlight", false);
        // Game.Status reads the active child of WeaponList to report the current weapon.
        GameObject weapons = Child(camera, "WeaponList");
        Add<weaponChange>(weapons).rightArm = Child(camera, "RightArm");
        // The pickup range starts inactive, with tag PlayerPickUp and a 2.5 radius trigger sphere
        // added after creation.
        controller.pickUpRange = Obj("PickUpRange", Vector3.zero, player.transform, false, "PlayerPickUp");
        Add<SphereCollider>(controller.pickUpRange).radius = 2.5f;
        controller.pickUpRange.GetComponent<SphereCollider>().isTrigger = true;
        // The survival sense is an active trigger sphere with an OutlineDetector (lerpTimer 1.5)
        // and a Renderer.
        GameObject sense = Obj("SurvivalSense", Vector3.zero, player.transform, tag: "SurvivalSense");
        Add<SphereCollider>(sense).isTrigger = true;
        Add<OutlineDetector>(sense).lerpTimer = 1.5f;
        Add<Renderer>(sense);
        Add<SurvivalSenseLogic>(sense);
        // Both objects are handed to MasterReferencer at the end.
        GameObject playerFog = Child(player, "PlayerFog"), playerSnow = Child(player, "PlayerSnow");

        // ---- UI ----
        GameObject ui = Obj("---UI---");
        Child(ui, "OriginCrosshair");
        Label(ui, "ArrowCount");
        Label(Child(ui, "SpearUI"), "SpearCount");
        GameObject inventoryUI = Child(ui, "InventoryUI");
        // These panels are bare children with no components.
        foreach (string panel in new[] { "BowPanel", "AxePanel", "SpearPanel", "ArrowPanel", "Functions" }) Child(ui, panel);
        GameObject deathFade = Child(ui, "DeathFade");
        // The DeathFade Text is handed to DayTrackerLogic as deathFadeText further down.
        Text deathText = Add<Text>(deathFade);
        Child(ui, "DamageIndicator");
        Anim(Child(ui, "Diary"), "DiaryIdle");
        GameObject rifleUI = Child(ui, "RifleUI");
        // MagicalPath is created with no components.
        GameObject path = Obj("MagicalPath", At(0, 6));
        // The PathInstructions Animator has a 3 s Path clip and no event.
        Anim(Child(ui, "PathInstructions"), "Idle", ("Path", 3, null, 0));
        GameObject heliWinFade = Child(ui, "HeliWinFade");

        // ---- logic ----
        GameObject master = Obj("MasterLogic");
        // Game.Status looks up MasterLogic and reads PlayerStats and PlayerInventory from it, so
        // both must stay on this object.
        var stats = Add<PlayerStats>(master);
        (stats.healthBar, stats.staminaBar, stats.hungerBar, stats.thirstBar) = (Add<Image>(Child(ui, "HealthBar")), Add<Image>(Child(ui, "StaminaBar")), Add<Image>(Child(ui, "HungerBar")), Add<Image>(Child(ui, "ThirstBar")));
        (stats.healthBarInv, stats.staminaBarInv, stats.hungerBarInv, stats.thirstBarInv) = (Add<Slider>(Child(inventoryUI, "HealthSlider")), Add<Slider>(Child(inventoryUI, "StaminaSlider")), Add<Slider>(Child(inventoryUI, "HungerSlider")), Add<Slider>(Child(inventoryUI, "ThirstSlider")));
        (stats.healthBarTxt, stats.staminaBarTxt, stats.hungerBarTxt, stats.thirstBarTxt) = (Label(inventoryUI, "HealthText"), Label(inventoryUI, "StaminaText"), Label(inventoryUI, "HungerText"), Label(inventoryUI, "ThirstText"));
        GameObject sounds = Obj("Sounds");
        // Each name becomes an AudioSource on its own child of Sounds.
        foreach (string s in new[] { "StaminaDrain", "HealthNoise", "HungerNoise", "RadioSound", "BuildingSounds", "WolfAudioSnarl", "StoneSoundEffect", "RifleShootSFX", "RifleCockSFX" }) Sound(sounds, s);

        var inventory = Add<PlayerInventory>(master);
        (inventory.woodCounter, inventory.stoneCounter, inventory.arrowCounter, inventory.rawMeatCounter, inventory.cookedMeatCounter, inventory.waterCounter) =
            (Label(inventoryUI, "WoodCount"), Label(inventoryUI, "StoneCount"), Label(inventoryUI, "ArrowCounter"), Label(inventoryUI, "RawMeatCount"), Label(inventoryUI, "CookedMeatCount"), Label(inventoryUI, "WaterCount"));
        // Each restore amount is 30.
        inventory.hungerRestoreAmount = 30;
        inventory.thirstRestoreAmount = 30;
        // RadioAnim starts inactive.
        inventory.radioAnim = Child(ui, "RadioAnim", false);

        var crafting = Add<CraftingLogic>(master);
        (crafting.bow, crafting.axe, crafting.spear, crafting.pickaxe, crafting.rifle) = (bow, axe, spear, pickaxe, rifle);

        var lighting = Add<LightingManager>(master);
        var preset = ScriptableObject.CreateInstance<LightingPreset>();
        // Each gradient runs dark at 0, bright at 0.5 and back to dark at 1.
        preset.AbientColor = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0.1f, 0.1f, 0.2f), 0), new GradientColorKey(new Color(0.9f, 0.9f, 0.8f), 0.5f), new GradientColorKey(new Color(0.1f, 0.1f, 0.2f), 1) } };
        preset.DirectionalColor = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0.2f, 0.2f, 0.4f), 0), new GradientColorKey(new Color(1, 0.95f, 0.8f), 0.5f), new GradientColorKey(new Color(0.2f, 0.2f, 0.4f), 1) } };
        preset.FogColor = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0, 0, 0.1f), 0), new GradientColorKey(new Color(0.7f, 0.7f, 0.7f), 0.5f), new GradientColorKey(new Color(0, 0, 0.1f), 1) } };
        // Preset is private, so Set fills it by reflection.
        Set(lighting, "Preset", preset);
        // The clock starts at 17; Game.Status prints it as "clock".
        lighting.TimeOfDay = 17;

        var soundManager = Add<SoundManager>(master);
        GameObject ambient = Obj("Ambient");
        // Every public field declared on SoundManager itself is filled: an AudioClip field gets a
        // clip named after the field; any other field gets an inactive child of Ambient with that
        // name. Every other such field must therefore accept a GameObject, or SetValue throws.
        foreach (FieldInfo f in typeof(SoundManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            f.SetValue(soundManager, f.FieldType == typeof(AudioClip) ? new AudioClip { name = f.Name } : Child(ambient, f.Name, false));
        Add<AnalyticsTracking>(master);

        GameObject uiLogic = Obj("UILogic");
        // Objective2 starts inactive.
        Add<ObjectivesLogic>(uiLogic).objective2Text = Child(ui, "Objective2", false);
        var pause = Add<PauseMenuLogic>(uiLogic);
        (pause.pauseMenuUI, pause.craftingMenuUI) = (Child(ui, "PauseMenu", false), Child(ui, "CraftingMenu", false));
        Add<DiaryLogic>(uiLogic);

        // The object must be named DayTrackerLogic, because Game.Status finds it by that name to
        // read currentDay.
        var days = Add<DayTrackerLogic>(Obj("DayTrackerLogic"));
        days.changeScene = true;
        days.dayFadeIn = Child(ui, "DayFadeIn");
        // The fade-in Text sits on the DayFadeIn object itself.
        days.dayFadeInText = Add<Text>(days.dayFadeIn);
        GameObject dayFadeOut = Child(ui, "DayFadeOut");
        // SleepingLogic is given this same DayFadeOut object below.
        days.dayFadeOutText = Add<Text>(dayFadeOut);
        (days.dailyObjectives1, days.dailyObjectives2, days.dailyObjectives3) = (Label(ui, "DailyObjectives1"), Label(ui, "DailyObjectives2"), Label(ui, "DailyObjectives3"));
        days.deathFadeText = deathText;
        // The day 1 instructions start inactive.
        days.instructionsDay1 = Child(ui, "InstructionsDay1", false);
        days.inventoryInstructionsDay1 = Child(ui, "InventoryInstructionsDay1", false);

        // ---- places ----
        Pickup("Flashlight", 3, 1, At(2, 3));
        // The flashlight and canteen pickups sit 3 ahead of Origin, one on each side.
        Pickup("Canteen", 4, 1, At(-2, 3));
        GameObject twigs = Obj("TwigGroup");
        Pickup("Wood", 0, 5, At(8, -6), twigs.transform);
        Pickup("Wood", 0, 5, At(11, -6), twigs.transform);
        // The stones have no label, unlike the wood, and sit 3 behind the wood.
        Pickup("Stone", 1, 5, At(8, -9), twigs.transform, false);
        Pickup("Stone", 1, 5, At(11, -9), twigs.transform, false);
        Pickup("Radio", 8, 1, At(20, -20));
        Pickup("Pickaxe", 7, 1, At(-5, 16));
        Pickup("Rifle", 5, 1, At(-5, 19));
        // The ammo pickup gives 12.
        Pickup("Ammo", 6, 12, At(-5, 22));

        // The label shows "Crash site", fades over 2 s and turns to face the camera.
        var crash = Add<FadeUI>(Obj("CrashSiteLabel", At(5, -5)));
        (crash.myString, crash.fadeTime, crash.checkTextAutomatically, crash.makeCanvasLookAtCamera) = ("Crash site", 2, true, true);
        // The canvas Text is set from myString.
        Labelled(crash.gameObject).text = crash.myString;
        var note = Add<PickUp>(Obj("NoteLabel", At(-3, -5)));
        (note.myString, note.fadeTime) = ("A note", 2);
        Labelled(note.gameObject);

        // The cabin door has a 4×3×4 trigger and an Animator whose default state is "Closed", with
        // no clips; the time-out is 5.
        GameObject cabinDoor = Obj("CabinDoor", At(0, 13));
        Box(cabinDoor, new Vector3(4, 3, 4), true);
        var door = Add<CabinDoorScript>(cabinDoor);
        (door._animator, door.DefaultTimeOut, door.myString, door.fadeTime) = (Anim(cabinDoor, "Closed"), 5, "E to open", 2);
        Labelled(cabinDoor);
        // The back door sits 14 past the front door on z and plays its sound from its own
        // AudioSource.
        GameObject backDoor = Obj("LogCabinDoor", At(0, 27));
        Box(backDoor, new Vector3(4, 3, 4), true);
        var logDoor = Add<LogCabinDoorLogic>(backDoor);
        (logDoor.myAnim, logDoor.doorsound) = (Anim(backDoor, "Closed"), Add<AudioSource>(backDoor));

        GameObject bed = Obj("Bed", At(-4, 24));
        Box(bed, new Vector3(2, 3, 3), true);
        var sleep = Add<SleepingLogic>(bed);
        (sleep.dayFadeOut, sleep.SleepTooEarly, sleep.SleepRightTime) = (dayFadeOut, Child(ui, "SleepTooEarly"), Child(ui, "SleepRightTime"));

        GameObject fireplace = Obj("FireplaceTrigger", At(4, 24));
        Box(fireplace, new Vector3(3, 3, 3), true);
        Add<FireplaceSwitch>(fireplace);
        Obj("CabinFireplace", At(4, 25.5f));
        Label(ui, "FirePlaceUI");

        // BuildingLogic serves both the roof and the bridge; the flag picks which one a trigger
        // builds.
        GameObject roof = Obj("TableJalvozoBuildTrigger", At(0, 18));
        Box(roof, new Vector3(3, 3, 3), true);
        Add<BuildingLogic>(roof).buildRoof = true;
        Label(ui, "TableJalvozoBuildText");
        // The roof slates are 5 above ground level at the build spot.
        Obj("RoofSlates", At(0, 20, 5));

        GameObject water = Obj("Water", At(-15, 0));
        Box(water, new Vector3(6, 3, 6), true);
        // The water spot is a 6×3×6 trigger with DrinkLogic.
        Add<DrinkLogic>(water);

        GameObject bushes = Obj("BerryBushes");
        GameObject bush = Obj("BerryBush", At(15, 0), bushes.transform);
        Box(bush, new Vector3(3, 3, 3), true);
        // BerryText is the bush's own child.
        Add<BerryBush>(bush).berryText = Child(bush, "BerryText");

        // A plain object and the logic object share one spot; only the Off object has a trigger
        // and CampfireLogic.
        Obj("CampfireOutside", At(0, -10));
        GameObject campfire = Obj("CampfireOutsideOff", At(0, -10));
        Box(campfire, new Vector3(4, 3, 4), true);
        var fire = Add<CampfireLogic>(campfire);
        (fire.canvasOn, fire.canvasOff, fire.cookTime, fire.targetColour) = (Child(campfire, "CanvasOn", false), Child(campfire, "CanvasOff"), 10, new Color(0.4f, 0.2f, 0.1f));
        GameObject[] spots = new GameObject[3];
        // The assignment inside the call both stores each Meat child in spots and gives it a
        // Renderer whose material colour is set to pink.
        for (int i = 0; i < 3; i++) Add<Renderer>(spots[i] = Child(campfire, "Meat" + (i + 1))).sharedMaterial.color = new Color(0.9f, 0.4f, 0.4f);
        (fire.pos1, fire.pos2, fire.pos3) = (spots[0], spots[1], spots[2]);

        GameObject rocks = Obj("Rocks");
        // The stone node is 1.5 above the ground and scaled by 30.
        GameObject node = Obj("StoneNode", At(-10, -10, 1.5f), rocks.transform, tag: "StoneNode");
        node.transform.localScale = Vector3.one * 30;
        // Unity scales colliders with their object, so this 0.1 box spans 3 units under the node's
        // scale of 30.
        Box(node, Vector3.one * 0.1f);
        Add<StoneNodeLogic>(node).rock = rock;
        Add<Outline>(node).enabled = false;
        Add<OutlineDetectee>(node);
        // The spawner shares the StoneNode tag with the node; its 2-unit box is centred 1 up, so
        // it rests on the ground.
        GameObject spawner = Obj("RockSpawner", At(-16, -10), tag: "StoneNode");
        Box(spawner, Vector3.one * 2, center: Vector3.up);
        var rockLogic = Add<RockLogic>(spawner);
        (rockLogic.health, rockLogic.rock) = (15, rock);

        // Core's Clone does not copy the prefab flag, so each copy, named Tree(Clone), lands in
        // the scene active, while its logs stay inactive.
        UnityEngine.Object.Instantiate(tree, At(12, 10), Quaternion.identity);
        UnityEngine.Object.Instantiate(tree, At(16, 10), Quaternion.identity);
        GameObject placer = Obj("TreePlacer", At(-30, -30));
        Box(placer, new Vector3(20, 1, 20), true);
        // The placer's only prefab is the tree; it is asked for 3 trees within its 20×20 trigger
        // area.
        var treePlacer = Add<TreePlacer>(placer);
        (treePlacer.treePrefabs, treePlacer.numberOfTreesToInstantiate) = (new[] { tree }, 3);

        GameObject deer = Obj("AllDeer");
        GameObject fleeing = Animal("Deer", At(0, 45), deer.transform, "a_Deer_walk", meat, fx);
        Add<DeerFleeing>(fleeing).deerAnimator = fleeing.GetComponent<Animator>();
        GameObject idle = Animal("IdleDeer", At(-10, 45), deer.transform, "a_Deer_Idle", meat, fx);
        Add<DeerFleeingIdle>(idle).deerAnimator = idle.GetComponent<Animator>();
        var wander = Add<DeerWandertest>(Animal("WanderDeer", At(10, 45), deer.transform, "a_Deer_walk", meat, fx));
        (wander.wanderRadius, wander.wanderTimer) = (10, 5);
        // "Enemy" and "Wolf" are built with Animal under AllDeer and differ only in their
        // behaviour script; the Wolf helper is not used for this "Wolf", so it has no WolfDetect.
        GameObject enemy = Animal("Enemy", At(60, 40), deer.transform, "a_Deer_walk", meat, fx);
        Add<DeerWolfFlee>(enemy).deerAnimator = enemy.GetComponent<Animator>();
        GameObject hunter = Animal("Wolf", At(80, 40), deer.transform, "a_Wolf_Walk", meat, fx);
        Add<WolfDetectDeer>(hunter).wolfAnimator = hunter.GetComponent<Animator>();

        // LoneWolf has no parent.
        Wolf("LoneWolf", At(30, 30), null, meat, fx);
        GameObject wolfies = Obj("Wolfies"), wolfiesDay3 = Obj("WolfiesDay3");
        // Each group gets two wolves 4 apart: Wolfie0 at (-30, 40), Wolfie1 at (-34, 40),
        // WolfieDay30 at (30, -30), WolfieDay31 at (34, -30), all relative to Origin.
        for (int i = 0; i < 2; i++)
        {
            Wolf("Wolfie" + i, At(-30 - 4 * i, 40), wolfies.transform, meat, fx);
            Wolf("WolfieDay3" + i, At(30 + 4 * i, -30), wolfiesDay3.transform, meat, fx);
        }
        // The spawner's eight wolves start inactive and sit 3 apart along x, local to the spawner.
        // Each has only a NavMeshAgent and WolfChase (10 damage), without Animal's body parts or
        // health.
        var wolfSpawner = Add<WolfSpawnerV2>(Obj("WolfSpawner", At(-60, -60)));
        GameObject[] pack = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            pack[i] = Obj("PackWolf" + i, new Vector3(3 * i, 0, 0), wolfSpawner.transform, false);
            Add<UnityEngine.AI.NavMeshAgent>(pack[i]);
            Add<WolfChase>(pack[i]).damage = 10;
        }
        (wolfSpawner.wolf1, wolfSpawner.wolf2, wolfSpawner.wolf3, wolfSpawner.wolf4, wolfSpawner.wolf5, wolfSpawner.wolf6, wolfSpawner.wolf7, wolfSpawner.wolf8) = (pack[0], pack[1], pack[2], pack[3], pack[4], pack[5], pack[6], pack[7]);

        GameObject bridge = Obj("BridgeTrigger", At(0, 56));
        Box(bridge, new Vector3(6, 3, 4), true);
        Add<BuildingLogic>(bridge).buildBridge = true;
        Label(ui, "BridgeUI");
        Obj("AllBridgePlanks", At(0, 60));
        // The barrier is solid, not a trigger: 400 wide and 2 deep at z 60, centred 5 up with a
        // height of 10, so it blocks the river line everywhere along x.
        Box(Obj("RiverBarrier", At(0, 60, 5)), new Vector3(400, 10, 2));

        Obj("FinishHeli", At(0, 80));
        GameObject heliTrigger = Obj("HeliWinTrigger", At(0, 80));
        // The win zone sits at its parent's origin as an 8×4×8 trigger with WinningTrigger.
        GameObject zone = Obj("TriggerZoneForWinningThisGame", Vector3.zero, heliTrigger.transform);
        Box(zone, new Vector3(8, 4, 8), true);
        Add<WinningTrigger>(zone);

        var referencer = Add<MasterReferencer>(Obj("Referencer"));
        (referencer.playerFog, referencer.playerSnow, referencer.berryBushes) = (playerFog, playerSnow, bushes);
        (referencer.rifleUI, referencer.rifleClipcount, referencer.rifleMaxAmmo) = (rifleUI, Label(rifleUI, "RifleClip").gameObject, Label(rifleUI, "RifleMax").gameObject);
    }
}
