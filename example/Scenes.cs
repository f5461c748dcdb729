/*
 * Builds the game's scenes in code, each as a builder that prints "scene NAME" and then makes the
 * objects, components and links that the game's scripts read. Every GameObject adds itself to
 * Engine.objects, so a builder's objects join the scene the engine is loading, and their scripts
 * get Awake and Start after it returns. Prefab takes an object back out, so only its Instantiate
 * copies take part.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Lays out each scene from the game's scripts as the editor would, with blank sprites for the art.
/// </summary>
public static class Scenes
{
    // Each scene prints its name as it loads.
    public static void Register()
    {
        var scenes = new (string, Action)[]
        {
            ("_Menu", Menu), ("_HelpMain", HelpMain), ("_HelpOther", HelpOther), ("_Shop", Shop), ("_Over", Over),
            ("Tap", Tap), ("Spell", Spell), ("Fall", Fall), ("Run", Run), ("Drive", Drive), ("Smash", Smash),
        };
        // Setting by key rather than with Add lets each new Host register again without a
        // duplicate-key error; name and build are fresh in each iteration, so each lambda keeps
        // its own scene.
        foreach (var (name, build) in scenes)
            SceneManager.scenes[name] = () =>
            {
                Console.WriteLine("scene " + name);
                build();
            };
    }

    static void Menu()
    {
        Add<Initializer>("Initializer");
        // The music plays on awake.
        Add<Preload>("Preload").gameObject.AddComponent<AudioSource>().Play();
        Add<AdsManager>("AdsManager");
        var menu = Add<MenuListener>("Menu");
        menu.on_sound = Blank("sound_on");
        menu.off_sound = Blank("sound_off");
        menu.start_button = Button("Start");
        menu.shop_button = Button("Shop");
        menu.help_button = Button("Help");
        menu.rate_button = Button("Rate");
        menu.sound_button = Button("Sound");
        menu.sound_button.image.sprite = menu.on_sound;
    }

    static void HelpMain()
    {
        var help = Add<HelpListener>("Help");
        help.button_tap = Button("Tap");
        help.button_spell = Button("Spell");
        help.button_fall = Button("Fall");
        help.button_run = Button("Run");
        help.button_drive = Button("Drive");
        help.button_smash = Button("Smash");
        help.button_back = Button("Back");
        help.sprite_tap = Blank("help_tap");
        help.sprite_spell = Blank("help_spell");
        help.sprite_fall = Blank("help_fall");
        help.sprite_run = Blank("help_run");
        help.sprite_drive = Blank("help_drive");
        help.sprite_smash = Blank("help_smash");
    }

    static void HelpOther()
    {
        Add<SetBackground>("Background").gameObject.AddComponent<SpriteRenderer>();
        Add<BackListener>("Back").button_back = Button("Back");
    }

    static void Shop()
    {
        var purchaser = Add<Purchaser>("Purchaser");
        Button("Buy").onClick.AddListener(purchaser.BuyNoAds);
        Button("Restore").onClick.AddListener(purchaser.RestorePurchases);
        // The lambda reads AdsManager.instance at each click, not when the scene is built, while
        // Buy and Restore are bound to this purchaser now.
        Button("Back").onClick.AddListener(() => AdsManager.instance.RemoveAdsStartOver());
    }

    static void Over()
    {
        Button("Continue").onClick.AddListener(() => AdsManager.instance.PlayRewardedAd());
        Button("Retry").onClick.AddListener(() => AdsManager.instance.PlayAd());
        Button("Menu").onClick.AddListener(() => AdsManager.instance.PlayAdStartOver());
    }

    static void Tap()
    {
        var tap = Add<TapListener>("Tap");
        tap.progress = Add<Slider>("Progress");
        tap.progress.maxValue = 100;
        tap.fill = Add<Image>("Fill");
        tap.knob = Add<Image>("Knob");
        (tap.difficulty, tap.lives, tap.timer) = Hud();
    }

    static void Spell()
    {
        var shuffle = Add<StringShuffle>("Shuffle");
        // words.txt is read from the program's own folder; File.ReadAllText throws if the file is
        // missing, and the scene load fails with it.
        shuffle.dictionary = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "words.txt")));
        shuffle.spellthis = Label("Spell this");
        var listener = Add<ButtonListener>("Letters");
        listener.answer = Label("Answer");
        shuffle.buttons = Enumerable.Range(1, 8).Select(i => Button("Letter " + i, "")).ToArray();
        // Append makes a new sequence, so Backspace shares the letters' handler but stays out of
        // shuffle.buttons; each lambda captures its own button and passes it to OnClicked.
        foreach (Button button in shuffle.buttons.Append(Button("Backspace", "<")))
            button.onClick.AddListener(() => listener.OnClicked(button));
        var finish = Add<SpellFinish>("Finish");
        // Finish is given the same two Text objects as the listener and the shuffle, not copies.
        finish.answer = listener.answer;
        finish.spellthis = shuffle.spellthis;
        (finish.difficulty, finish.lives, finish.timer) = Hud();
    }

    // Platforms hang from one wall, with a gap at the other.
    static void Fall()
    {
        var player = Player(0, 8, 0.6f, 1);
        player.AddComponent<PlayerController>().speed = 20;
        Box(Place("Wall", -5.5f, 0), 1, 30);
        Box(Place("Wall", 5.5f, 0), 1, 30);
        var spawner = Add<PlatformSpawner>("Platforms");
        // The walls' inner faces are at x = ±5. A platform 7 wide at x = -1.5 spans -5 to 2,
        // meeting the left wall and leaving a 3-wide gap on the right, and the one at 1.5 mirrors
        // it.
        spawner.prefabs = new[] { -1.5f, 1.5f }.Select(x => Prefab(Box(Place("Platform", x, 0), 7, 0.4f))).ToArray();
        spawner.spawnlimit = Place("Spawn limit", 0, 6).transform;
        var finish = Add<LevelFinish>("Finish", 0, -1);
        // The box is solid, not a trigger, so landing on it sends OnCollisionEnter2D.
        Box(finish.gameObject, 10, 1);
        (finish.difficulty, finish.lives, finish.timer) = Hud();
    }

    // Rocks fall from above the view; the destroyer lies under the ground and moves with the camera.
    static void Run()
    {
        var player = Player(0, -2, 1, 1);
        player.AddComponent<PlayerController>().speed = 10;
        // The ground's top, y = -2.5, is the player's bottom, so they start edge to edge and the
        // first frame's fall makes the contact.
        Box(Place("Ground", 0, -3), 20, 1);
        var camera = Add<CameraRunnerScript>("Main Camera", 6, 0);
        camera.player = player.transform;
        var rocks = Place("Rocks", 0, 0);
        // Both trigger rocks hang under Rocks, which is the prefab, so each copy brings both
        // rocks.
        foreach (float x in new[] { -0.6f, 0.6f })
            Body(Box(Place("Rock", x, 0, rocks.transform), 1, 1, true), 1);
        // Like the destroyer, the spawner sits under the camera and stays 10 above it as the
        // camera moves.
        var spawner = Add<SpawnScript>("Spawner", 6, 10, camera.transform);
        spawner.obj = new[] { Prefab(rocks) };
        var destroyer = Add<DestroyerScript>("Destroyer", 6, -10, camera.transform);
        Body(Box(destroyer.gameObject, 60, 2, true), 0);
        (destroyer.difficulty, destroyer.lives, destroyer.timer) = Hud();
    }

    // Enemy cars come down from the top.
    static void Drive()
    {
        var car = Player(0, -6, 1, 0);
        var controller = car.AddComponent<carController>();
        controller.carSpeed = 10;
        controller.minPos = -2;
        controller.maxPos = 2;
        (controller.difficulty, controller.lives, controller.timer) = Hud();
        // Enemy cars are solid and have no body; their meeting with the player's car still counts
        // because that car has a body, and the player's car is pushed out.
        var enemy = Prefab(Box(Place("Enemy Car", 0, 0), 1, 1));
        enemy.tag = "Enemy Car";
        enemy.AddComponent<enemyCarMove>().speed = -5;
        var spawn = Add<carSpawn>("Car spawn", 0, 8);
        spawn.cars = new[] { enemy };
        spawn.minPos = -2;
        spawn.maxPos = 2;
    }

    static void Smash()
    {
        var ant = Prefab(Box(Place("Ant", 0, 0), 0.5f, 0.5f));
        ant.tag = "Ant";
        ant.AddComponent<DestroyAnts>();
        ant.AddComponent<RunToBottom>();
        var spawner = Add<SpawnAnt>("Ants");
        spawner.ant = ant;
        spawner.spawnRate = 1;
        var finish = Add<AntFinish>("Finish", 0, -9.78f);
        // Ants have no body, so the finish carries one with gravity scale 0: the engine skips any
        // pair where neither box has a body.
        Body(Box(finish.gameObject, 12, 1, true), 0);
        (finish.difficulty, finish.lives, finish.timer) = Hud();
    }

    static GameObject Place(string name, float x, float y, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y);
        go.transform.parent = parent;
        return go;
    }

    static T Add<T>(string name, float x = 0, float y = 0, Transform parent = null) where T : Component, new() => Place(name, x, y, parent).AddComponent<T>();

    static Sprite Blank(string name) => new Sprite { name = name };

    static Text Label(string name, string text = "")
    {
        var label = Add<Text>(name);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The label is a child object named "Text"; a null label shows the name, while an empty one
    /// stays empty, as for the letter buttons.
    /// </summary>
    static Button Button(string name, string label = null)
    {
        var button = Add<Button>(name);
        button.gameObject.AddComponent<Image>();
        Label("Text", label ?? name).transform.parent = button.transform;
        return button;
    }

    static (Text, Text, Text) Hud() => (Label("Difficulty"), Label("Lives"), Label("Timer"));

    static GameObject Player(float x, float y, float size, float gravityScale)
    {
        var player = Body(Box(Place("Player", x, y), size, size), gravityScale);
        player.tag = "Player";
        return player;
    }

    /// <summary>
    /// Width and height are the full size, centred on the object: width 1 at x = 5.5 covers 5 to 6.
    /// </summary>
    static GameObject Box(GameObject go, float width, float height, bool trigger = false)
    {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return go;
    }

    static GameObject Body(GameObject go, float gravityScale)
    {
        go.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
        return go;
    }

    // A prefab is an asset, not a part of the scene: only its copies play.
    static GameObject Prefab(GameObject go)
    {
        // The object and those directly under it leave Engine.objects but still exist with their
        // children. Instantiate copies them into new objects, which rejoin the list.
        Engine.objects.RemoveAll(o => o == go || o.transform.parent == go.transform);
        return go;
    }
}
