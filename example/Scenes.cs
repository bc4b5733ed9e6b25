// The host's scenes. Unity loads them from the project's scene assets (build order 0 logo, 1 menu,
// 2 game); here they are built in code, with the names, tags, layers, colliders, prefabs and blank
// placeholder assets (sprites, clips) that the scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code and keeps the objects that Program drives. Register maps build
/// indexes to builders. Game fills Prefabs before anything is spawned. The statics are set as each
/// scene is built.
/// </summary>
public static class Scenes
{
    // Touch targets sit on the UI layer; the scripts' raycast masks take the Default layer.
    public const int UILayer = 5;

    /// <summary>
    /// Keyed by prefab name. Game clears and refills it on each load, and both Spawn and Human read
    /// from it.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keyed by button name, so a later button of the same name replaces the earlier one. Program
    /// presses the menu buttons through this table.
    /// </summary>
    public static readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
    public static GameObject LogoAnimation;
    /// <summary>
    /// Null until the menu scene has been built. Program runs single frames until it is set.
    /// </summary>
    public static MainMenu Menu;
    public static Player_Control Player;
    public static Level_Manager Manager;

    /// <summary>
    /// Program calls this before loading scene 0. Index 0 builds the logo, 1 the menu and 2 the
    /// game.
    /// </summary>
    public static void Register()
    {
        EngineHost.Scenes[0] = Logo;
        EngineHost.Scenes[1] = MenuScene;
        EngineHost.Scenes[2] = Game;
    }

    /// <summary>
    /// The position is set before the parent, and callers pass world coordinates. Shadows passes
    /// its owner's position less 0.3, and the touch targets in Game are placed for a camera
    /// standing at x 1.
    /// </summary>
    public static GameObject Make(string name, string tag, float x, float y, Transform parent, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        gameObject.tag = tag;
        gameObject.transform.position = new Vector3(x, y, 0f);
        gameObject.transform.parent = parent;
        return gameObject;
    }

    /// <summary>
    /// A blank asset carries only its name. An AudioClip made here has length 0, so a PlayOneShot
    /// of it never makes the AudioSource stub count as playing.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        T asset = new T();
        asset.name = name;
        return asset;
    }

    /// <summary>
    /// Makes three clips, named name1 to name3. They replace the three-slot arrays the scripts
    /// start with, as in Level_Manager.
    /// </summary>
    static AudioClip[] Clips(string name) => new[] { Asset<AudioClip>(name + "1"), Asset<AudioClip>(name + "2"), Asset<AudioClip>(name + "3") };

    // Lane objects touch at their feet, as the scripts' rays (0.3 below the position) expect.
    static BoxCollider2D Feet(GameObject gameObject, bool trigger)
    {
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        // The box is 0.4 by 0.3 and centred 0.3 below the position. For an object at y -3.3 it
        // spans y -3.75 to -3.45.
        box.size = new Vector2(0.4f, 0.3f);
        box.offset = new Vector2(0f, -0.3f);
        box.isTrigger = trigger;
        // The box is returned so that a caller can resize it, as the bus does. The offset then
        // stays at -0.3.
        return box;
    }

    static Camera MainCamera(float x, float y)
    {
        GameObject gameObject = Make("Main Camera", "MainCamera", x, y, null, typeof(AudioSource));
        // Make put the camera at z 0, so it is moved back to z -10. Objects at z 0 then lie 10
        // units in front of it. With fieldOfView 17 the stub camera sees 10·tan(8.5°) ≈ 1.5 above
        // and below its y, so a camera at y -3.3 shows about -4.8 to -1.8.
        gameObject.transform.position = new Vector3(x, y, -10f);
        Camera camera = gameObject.AddComponent<Camera>();
        camera.fieldOfView = 17f;
        return camera;
    }

    static Button Button(string name, Transform parent, UnityAction onClick)
    {
        Button button = Make(name, "Untagged", 0f, 0f, parent, typeof(Button)).GetComponent<Button>();
        // A button given no action gets no listener. FreeCoins, VideoAd and OfferWall are made
        // this way and handed to FreeCoinsBtn.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return Buttons[name] = button;
    }

    static GameObject Prefab(string name, string tag, params Type[] components)
    {
        // Whatever EngineHost.Prefab returns for the new object is what gets stored and later
        // instantiated.
        GameObject prefab = EngineHost.Prefab(Make(name, tag, 0f, 0f, null, components));
        return Prefabs[name] = prefab;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name that Game did not register. Program finds the clones
    /// by name, such as Thick01(Clone).
    /// </summary>
    public static GameObject Spawn(string prefab, float x, float y) =>
        (GameObject)UnityEngine.Object.Instantiate(Prefabs[prefab], new Vector3(x, y, 0f), Quaternion.identity);

    public static void Logo()
    {
        MainCamera(0f, 0f);
        Make("Logo", "Untagged", 0f, 0f, null, typeof(StartLogo));
        GameObject analytics = Make("GoogleAnalytics", "Untagged", 0f, 0f, null, typeof(GoogleAnalyticsV3), typeof(GoogleAnalyticsTracker));
        // Points the tracker at the V3 component on the same object.
        analytics.GetComponent<GoogleAnalyticsTracker>().googleAnalytics = analytics.GetComponent<GoogleAnalyticsV3>();
        LogoAnimation = Make("LogoAnimation", "Untagged", 0f, 0f, null, typeof(Animator), typeof(LoadMenu));
        LogoAnimation.GetComponent<LoadMenu>().audioMovie = Make("AudioMovie", "Untagged", 0f, 0f, null, typeof(AudioSource));
    }

    public static void MenuScene()
    {
        Camera camera = MainCamera(0f, 0f);
        // The canvas carries a RectTransform sized 800 by 600, renders through the menu camera,
        // and CanvasHelper is given the canvas.
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(CanvasHelper));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(800f, 600f);
        canvas.GetComponent<Canvas>().worldCamera = camera;
        canvas.GetComponent<CanvasHelper>().canvas = canvas.GetComponent<Canvas>();

        // Setting Menu here is what ends Program's wait in the logo scene.
        Menu = Make("MainMenu", "Untagged", 0f, 0f, canvas.transform, typeof(MainMenu)).GetComponent<MainMenu>();
        Menu.AutorsPanel = Make("AutorsPanel", "Untagged", 0f, 0f, canvas.transform);
        Menu.SettingsPanel = Make("SettingsPanel", "Untagged", 0f, 0f, canvas.transform);
        Menu.ExitGamePanel = Make("ExitGamePanel", "Untagged", 0f, 0f, canvas.transform);
        Menu.mussic_on = Asset<Sprite>("music_on");
        Menu.mussic_off = Asset<Sprite>("music_off");
        Menu.sound_on = Asset<Sprite>("sound_on");
        Menu.sound_off = Asset<Sprite>("sound_off");
        // These icons are tagged only; no field of Menu points at them.
        Make("MusicIcon", "Musics", 0f, 0f, Menu.SettingsPanel.transform, typeof(Image));
        Make("SoundIcon", "Sound", 0f, 0f, Menu.SettingsPanel.transform, typeof(Image));

        // Program presses Settings, Sound twice and then Play through the Buttons table, printing
        // the sound and music prefs after each press.
        Button play = Button("Play", canvas.transform, Menu.StartGame);
        Text label = Make("Label", "Untagged", 0f, 0f, play.transform, typeof(Text)).GetComponent<Text>();
        label.text = "Play";
        Make("LabelShadow", "Untagged", 0f, 0f, label.transform, typeof(Text), typeof(DoubleText));
        Button("Authors", canvas.transform, Menu.AutorsWindow);
        Button("Settings", canvas.transform, Menu.SettingsWindow);
        // Sound and Music sit under SettingsPanel, and Exit and Resume under ExitGamePanel.
        Button("Sound", Menu.SettingsPanel.transform, Menu.Sounds);
        Button("Music", Menu.SettingsPanel.transform, Menu.Musics);
        Button("Exit", Menu.ExitGamePanel.transform, Menu.ExitGame);
        Button("Resume", Menu.ExitGamePanel.transform, Menu.ResumeGame);

        // FreeCoinsBtn is added to the button's object after Button has registered it, and is
        // given the other two ad buttons.
        FreeCoinsBtn freeCoins = Button("FreeCoins", canvas.transform, null).gameObject.AddComponent<FreeCoinsBtn>();
        freeCoins.videoAdBtn = Button("VideoAd", canvas.transform, null);
        freeCoins.offerWallBtn = Button("OfferWall", canvas.transform, null);
    }

    public static void Game()
    {
        // Emptied so that entries from an earlier load of this scene do not linger. Prefab refills
        // it in the order below. Blood comes first because Human reads it.
        Prefabs.Clear();
        GameObject blood = Prefab("blood", "Untagged", typeof(Renderer), typeof(Destroy_Object));
        GameObject meat1 = Prefab("meat1", "Untagged", typeof(Renderer), typeof(Meat));
        GameObject meat2 = Prefab("meat2", "Untagged", typeof(Renderer), typeof(Meat));
        GameObject puddle = Prefab("puddle", "Untagged", typeof(Renderer), typeof(Destroy_Objects2));
        GameObject contamination = Prefab("Contamination", "Untagged", typeof(Renderer), typeof(Animator), typeof(LayerKislota));
        // The contamination prefab is given the puddle prefab through LayerKislota.
        contamination.GetComponent<LayerKislota>().Lusha = puddle;

        // Tagged Manager and kept as Scenes.Manager, whose counters Program prints.
        Manager = Make("Manager", "Manager", 0f, 0f, null, typeof(Level_Manager)).GetComponent<Level_Manager>();
        Manager.Contamination = contamination;
        Manager.HulkTransform = Asset<AudioClip>("HulkTransform");
        Manager.KatokSound = Asset<AudioClip>("Katok");
        Manager.getCoins = Asset<AudioClip>("getCoins");
        Manager.MaleDeath = Asset<AudioClip>("MaleDeath");
        Manager.FemaleDeath = Asset<AudioClip>("FemaleDeath");
        Manager.FattyBaseExplosion = Asset<AudioClip>("FattyBaseExplosion");
        Manager.FattyExplosion = Clips("FattyExplosion");
        Manager.fearGirl = Clips("fearGirl");
        Manager.fearMan = Clips("fearMan");

        // The camera follows the road; the player catches up to mainPos, and the touch targets move with it.
        Camera camera = MainCamera(1f, -3.3f);
        camera.gameObject.AddComponent<Camera_Movement>();
        camera.GetComponent<AudioSource>().clip = Asset<AudioClip>("music");
        // The AudioSource stub logs this as "play music on Main Camera".
        camera.GetComponent<AudioSource>().Play();
        // mainPos sits at x 0, one unit behind the camera's x 1. As a child of the camera, it
        // moves with it.
        Transform mainPos = Make("mainPos", "Untagged", 0f, -3.3f, camera.transform).transform;
        // The three targets sit at x offsets 0, 2 and -2 from the camera. These are the offsets
        // Program's touches use for steering, acceleration and infection. The sensor spans y -4.4
        // to -1.8, which covers the lanes at -3.9 to -2.7.
        Target("Sensor_screen", 1f, -3.1f, 5.4f, 2.6f, camera.transform);
        Target("acceleration_button", 3f, -4.6f, 0.6f, 0.3f, camera.transform);
        Target("infection", -1f, -4.6f, 0.6f, 0.3f, camera.transform);
        // At y 50 this object is far outside the camera's view of -4.8 to -1.8, so its Renderer
        // never counts as visible.
        Make("Dead", "Dead", 0f, 50f, null, typeof(Renderer));
        Make("SoundGirl", "SoundGirl", 0f, 0f, null, typeof(AudioSource));
        Make("SoundMan", "SoundMan", 0f, 0f, null, typeof(AudioSource));

        // The player starts at x 0, y -3.3, level with mainPos.
        GameObject gosha = Make("Gosha", "Player", 0f, -3.3f, null, typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D), typeof(Renderer), typeof(GenerateOrder));
        Feet(gosha, true);
        Player = gosha.AddComponent<Player_Control>();
        // Speed starts at its minimum of 2, and Program prints it every second.
        Player.Gosha_speed = Player.Gosha_min_speed = 2f;
        Player.Gosha_max_speed = 4f;
        Player.mainPos = mainPos;
        // 1 << 5 is 32, the bit for layer 5, where Target puts the touch targets.
        Player.layerMask = 1 << UILayer;
        GameObject[] shadows = Shadows(gosha.transform);
        Player.shadow1 = shadows[0];
        Player.shadow2 = shadows[1];
        Player.shadow3 = shadows[2];
        // The Infected child gets its component from Make and a trigger circle here.
        Player.Infected = Make("Infected", "Untagged", 0f, -3.3f, gosha.transform, typeof(Infected)).AddComponent<CircleCollider2D>();
        Player.Infected.isTrigger = true;
        Player.KatokSound = Make("KatokSound", "Untagged", 0f, 0f, gosha.transform, typeof(AudioSource));
        // Program reads this text in every status line.
        Player.LifeGosha = Make("LifeText", "Untagged", 0f, 0f, null, typeof(Text)).GetComponent<Text>();
        Player.Rink = Make("RinkText", "Untagged", 0f, 0f, null, typeof(Text)).GetComponent<Text>();
        // Made directly with a RectTransform, whose size is set to 108 by 20.
        Player.accelSeredina = new GameObject("accelSeredina", typeof(RectTransform));
        ((RectTransform)Player.accelSeredina.transform).sizeDelta = new Vector2(108f, 20f);
        Player.accelEnd = Make("accelEnd", "Untagged", 0f, 0f, null);
        Player.accelAnim = Make("accelAnim", "Untagged", 0f, 0f, null);
        Player.blood2 = blood;
        Player.meat1 = meat1;
        Player.meat2 = meat2;
        Player.Conus = Prefab("conus flying", "Untagged", typeof(Renderer));
        Player.smokeHulk = new[] { Prefab("smoke1", "Untagged", typeof(Renderer), typeof(Destroy_Object)), Prefab("smoke2", "Untagged", typeof(Renderer), typeof(Destroy_Object)), Prefab("smoke3", "Untagged", typeof(Renderer), typeof(Destroy_Object)) };
        Player.fatality = Asset<AudioClip>("fatality");
        Player.unfatality = Asset<AudioClip>("unfatality");
        Player.death_zombie = Clips("death_zombie");
        Player.guiStyle = new GUIStyle();

        // The road's prefabs.
        GameObject boom = Prefab("BoomThick", "Untagged", typeof(Renderer), typeof(Animator), typeof(Rigidbody2D), typeof(BoomThick));
        Feet(boom, true);
        GameObject thick = Human("Thick01", typeof(ManSound));
        GameObject explosion = Make("Explosion", "Untagged", 0f, 0f, thick.transform, typeof(Rigidbody2D), typeof(Explosion), typeof(Booms));
        explosion.AddComponent<CircleCollider2D>().isTrigger = true;
        explosion.GetComponent<Booms>().boom = boom;
        // The explosion starts inactive. Program activates the Explosion child of a spawned thick
        // man when his animator reaches thick_boom, and ends it 60 frames later.
        explosion.SetActive(false);
        Human("Gray_Man", typeof(ManSound));
        Human("Girl01", typeof(GirlSound));
        Human("Babka", typeof(GirlSound));
        Human("Lawyer", typeof(ManSound));
        // working_AI reads the AI component that Human adds to every human.
        Human("working01", typeof(working_AI), typeof(Rigidbody2D));
        AI policay = Human("Policay", typeof(ManSound)).GetComponent<AI>();
        policay.gun = true;
        // The bullet gets a small 0.1 by 0.05 trigger box and a trace prefab.
        policay.bullet = Prefab("bullet", "Bullet", typeof(Renderer), typeof(Rigidbody2D), typeof(BulletVel));
        policay.bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.05f);
        policay.bullet.GetComponent<BoxCollider2D>().isTrigger = true;
        policay.bullet.GetComponent<BulletVel>().trace = Prefab("trace", "Untagged", typeof(Renderer), typeof(Destroy_Object));
        policay.bullet_A = Prefab("gunfire", "Untagged", typeof(Renderer));

        GameObject piece = Prefab("block piece", "Untagged", typeof(Renderer), typeof(Block_drop));
        Feet(piece, true);
        Make("fragment", "Untagged", 0f, 0f, piece.transform, typeof(Renderer), typeof(BlockExplos));
        Make("fragment", "Untagged", 0f, 0f, piece.transform, typeof(Renderer), typeof(BlockExplos));
        GameObject block = Prefab("concrete block2", "Untagged", typeof(Renderer), typeof(BlocksDestroy));
        block.GetComponent<BlocksDestroy>().PieceObject = piece;
        // BlocksDestroy starts disabled. The feet collider is on the Beton child, which is tagged
        // Block, not on the block itself. Program spawns this block at y -2.7, the top lane.
        block.GetComponent<BlocksDestroy>().enabled = false;
        Feet(Make("Beton", "Block", 0f, 0f, block.transform, typeof(Renderer)), true);
        // Each pickup and obstacle below is a trigger at its feet, told apart by its tag.
        Feet(Prefab("conus", "EasyBlock", typeof(Renderer)), true);
        Feet(Prefab("products", "Products", typeof(Renderer), typeof(GravityLow)), true);
        Feet(Prefab("bump up", "ColliderUp"), true);
        Feet(Prefab("bump down", "ColliderDown"), true);
        Feet(Prefab("coin", "money", typeof(Renderer), typeof(Money), typeof(Destroy_Object)), true);
        Feet(Prefab("acid", "Kislota", typeof(Renderer)), true);
        Feet(Prefab("hulk", "bonusHulk", typeof(Renderer)), true);
        Feet(Prefab("rink", "bonusKatok", typeof(Renderer)), true);
        Feet(Prefab("ramp", "jumps", typeof(Renderer)), true);

        GameObject car = Prefab("car", "Auto", typeof(Renderer), typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D), typeof(AutoAI), typeof(AutoPick));
        Feet(car, true);
        // Only vehicles are given a renderer size here. A Renderer left at size 0 counts as
        // visible only while its position itself is on screen.
        car.GetComponent<Renderer>().size = new Vector2(1.6f, 0.8f);
        car.GetComponent<AutoAI>().Speed = 3f;
        car.GetComponent<AutoAI>().blood2 = blood;
        car.GetComponent<AutoAI>().explosions = Explosions(car);
        car.GetComponent<AutoPick>().sounds = new[] { Asset<AudioClip>("horn"), Asset<AudioClip>("brakes") };
        // The bumper's trigger sits 0.6 ahead of the car's centre.
        Feet(Make("bumper", "Untagged", 0.6f, 0f, car.transform, typeof(AutoColliders)), true);
        GameObject bus = Prefab("autobus", "Untagged", typeof(Renderer), typeof(Animator), typeof(Rigidbody2D), typeof(AutobusAI));
        // The bus's feet box is widened to 1.2 by 0.4 and keeps the -0.3 offset.
        Feet(bus, true).size = new Vector2(1.2f, 0.4f);
        bus.GetComponent<AutobusAI>().boss = true;
        bus.GetComponent<AutobusAI>().blood2 = blood;
        bus.GetComponent<AutobusAI>().explosions = Explosions(bus);
    }

    static void Target(string tag, float x, float y, float width, float height, Transform parent)
    {
        // The tag is also used as the object's name.
        GameObject target = Make(tag, tag, x, y, parent);
        target.layer = UILayer;
        target.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    static List<GameObject> Explosions(GameObject vehicle)
    {
        List<GameObject> explosions = new List<GameObject>();
        // Each vehicle gets two hidden explosions, at (0, 0.2) and (0.3, 0.2) from a prefab at the
        // origin.
        for (int i = 0; i < 2; i++)
        {
            GameObject explosion = Make("explosion", "Untagged", 0.3f * i, 0.2f, vehicle.transform, typeof(Renderer), typeof(Animator), typeof(ExplosionAuto));
            explosion.SetActive(false);
            explosions.Add(explosion);
        }
        return explosions;
    }

    static GameObject Human(string name, params Type[] extra)
    {
        // Every human gets Renderer, Animator, GenerateOrder and AI, then the extras. All are
        // tagged Human, the tag Program's steering looks for.
        GameObject human = Prefab(name, "Human", new[] { typeof(Renderer), typeof(Animator), typeof(GenerateOrder), typeof(AI) }.Concat(extra).ToArray());
        // Unlike the other lane objects, a human's feet box is solid, not a trigger.
        Feet(human, false);
        AI ai = human.GetComponent<AI>();
        // The blood prefab must already be registered, or this lookup throws. Game makes it before
        // any call to Human.
        ai.blood2 = Prefabs["blood"];
        ai.layerMask = 1 << UILayer;
        GameObject[] shadows = Shadows(human.transform);
        ai.shadow1 = shadows[0];
        ai.shadow2 = shadows[1];
        ai.shadow3 = shadows[2];
        return human;
    }

    // Shadows lie at the feet, hidden until the scripts show the one they want.
    static GameObject[] Shadows(Transform owner)
    {
        GameObject[] shadows = new GameObject[3];
        for (int i = 0; i < shadows.Length; i++)
        {
            // The shadows are named shadow1 to shadow3 and placed 0.3 below the owner, level with
            // the centre of the feet box.
            shadows[i] = Make("shadow" + (i + 1), "Untagged", owner.position.x, owner.position.y - 0.3f, owner, typeof(Renderer));
            shadows[i].SetActive(false);
        }
        return shadows;
    }
}
