// Does Unity's part for the game's scripts, as the editor and a build would: the layer table, the prefabs
// (under an inactive root kept across loads), levels 0-3 built in code, the frame loop from level 0, and the
// gamepads and keyboard read from standard input, one command a line. Art and sound are blank placeholders.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Root of every prefab template. It is made inactive, so its descendants are never active in
    /// the hierarchy: the engine sends them no frame messages and finds none of them. It is kept
    /// across level loads, so the levels built later can still clone from it.
    /// </summary>
    static Transform m_Prefabs;
    /// <summary>
    /// Templates built once by BuildPrefabs and handed to the level builders: the player to
    /// PlayerManager, the desk to DeskManager and the camera to CameraManager. The effect and sound
    /// are reused by many other prefabs.
    /// </summary>
    static GameObject m_Player, m_Camera, m_Desk, m_Effect, m_Sound;
    /// <summary>
    /// One weapon pickup each for the shotgun, both lasers and the megaphone, in that order; the
    /// plain gun has none. Level 2 gets this array as its collectible pool.
    /// </summary>
    static Collectible[] m_Pickups;

    /// <summary>
    /// Reads one command per line until standard input ends or a script calls Application.Quit.
    /// Only wait advances frames; every other command just changes input state or prints.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start()
    {
        // Boot must come first because it marks every registered object destroyed and clears
        // input, so running it after BuildPrefabs would wipe the prefabs. The four builders become
        // level indices 0 to 3.
        Application.Boot(BuildSplash, BuildMenu, BuildOffice, BuildScore);
        LayerMask.layerNames[8] = "COLLECTIBLES";
        LayerMask.layerNames[9] = "BULLETS";
        LayerMask.layerNames[10] = "DESK";
        // Per player id: id 1 names layers 11 and 16, and id 4 names 14 and 19, so layer 15 stays
        // unnamed.
        for (int id = 1; id <= 4; id++)
        {
            LayerMask.layerNames[10 + id] = "VISION_P" + id;
            LayerMask.layerNames[15 + id] = "Light_P" + id;
        }
        BuildPrefabs();
        // This only records the request; the following RunFrame runs one frame on the empty world
        // and then builds level 0, the splash.
        Application.LoadLevel(0);
        Application.RunFrame();
    }

    public static void Command(string line)
    {
        // Anything after '#' is dropped, and repeated spaces give no empty words, so "  press A  #
        // jump" gives the words press and A.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "press":
                // Every listed button is down during the next frame only, since RunFrame clears
                // presses after each frame.
                for (int i = 1; i < words.Length; i++)
                    Input.PressButton(words[i]);
                break;
            // A held button also reads as pressed on the next frame, and GetButton keeps reporting
            // it until it is released.
            case "hold": Input.HoldButton(words[1]); break;
            case "release": Input.ReleaseButton(words[1]); break;
            // Parsed with the invariant culture, so a dot is the decimal mark on any machine; the
            // value stays until it is set again.
            case "axis": Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
            // The word must name a KeyCode member exactly, case included, such as Escape.
            case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1])); break;
            case "wait":
                // Seconds become frames at the fixed 0.02 s step and are then rounded: wait 1
                // gives 50 frames, while wait 0.01 gives exactly 0.5, which rounds to even, 0, so
                // no frame runs.
                int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime);
                // Stops early once a script quits the application.
                for (int i = 0; i < frames && Application.isPlaying; i++)
                    Application.RunFrame();
                break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    /// <summary>
    /// Prints the loaded level, then one line per player in PlayerManager's list with lives, weapon
    /// class, ammo as loader/stock and position, then the boss state, desks, collectibles and every
    /// UI text.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        foreach (Player player in PlayerManager.m_Players)
        {
            Weapon weapon = player.mWeaponMan.mCurrentWeapon;
            Console.WriteLine(player.name + " " + player.m_ColorStr + " joined " + player.GetPlaying()
                + " alive " + player.m_PlayerLife.mIsAlive + " lives " + player.m_PlayerLife.m_Lifes + " " + weapon.GetType().Name
                + " " + weapon.mLoaderBulletNumber + "/" + weapon.mStockBulletNumber + " reloading " + weapon.mIsReloading
                + " at " + player.transform.position);
        }
        // The boss line appears only while Boss.INSTANCE tests true.
        if (Boss.INSTANCE)
            Console.WriteLine("boss " + Boss.INSTANCE.GetState());
        // FindObjectsOfType skips inactive objects, so the templates under the prefab root are not
        // listed.
        foreach (Desk desk in Object.FindObjectsOfType<Desk>())
            Console.WriteLine("desk " + desk.name + " at " + desk.transform.position);
        foreach (Collectible collectible in Object.FindObjectsOfType<Collectible>())
            Console.WriteLine("collectible " + collectible.name + " at " + collectible.transform.position);
        foreach (Text text in Object.FindObjectsOfType<Text>())
            Console.WriteLine("text " + text.name + ": " + text.text);
    }

    /// <summary>
    /// Creates a named object under parent, or as a root when parent is null; the position is
    /// local, so for a child it is an offset from the parent.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Sprite(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject go = Make(name, parent, x, y);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// Deactivates the object and returns it, so a creation call can be wrapped inline.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Sets the layer before adding the component; the numbers follow the table in Start: 8
    /// collectibles, 9 bullets, 10 desk.
    /// </summary>
    static T Add<T>(GameObject go, int layer) where T : Component
    {
        go.layer = layer;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The engine counts two colliders as touching when either contains the other's centre, so
    /// these sizes decide how close objects must come.
    /// </summary>
    static Collider2D Box(GameObject go, float width, float height)
    {
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// A sprite template under the prefab root that DestroyAfterTime removes after time seconds,
    /// one by default. It is used for dust, the bullet and the floating score marks.
    /// </summary>
    static GameObject Effect(string name, float time = 1)
    {
        GameObject go = Sprite(name, m_Prefabs);
        go.AddComponent<DestroyAfterTime>().m_TimeMax = time;
        return go;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Order matters: the effect and sound come first because the desk, bullet and guns reference
    /// them. The guns come before their pickups and before the player, whose base weapon is the
    /// plain gun.
    /// </summary>
    static void BuildPrefabs()
    {
        // The root is deactivated and kept before anything is parented to it, so no template is
        // ever active in the hierarchy.
        m_Prefabs = Make("Prefabs", null).transform;
        m_Prefabs.gameObject.SetActive(false);
        Object.DontDestroyOnLoad(m_Prefabs.gameObject);
        m_Effect = Effect("Effect");
        m_Sound = Make("Sound", m_Prefabs);
        m_Sound.AddComponent<AudioSource>();
        m_Sound.AddComponent<DestroyAfterTime>().m_TimeMax = 0.5f;
        m_Desk = Sprite("Desk", m_Prefabs);
        Desk desk = Add<Desk>(m_Desk, 10);
        // The desk spawns from its own transform and uses the shared effect as its despawn sprite.
        desk.m_SpawnTransform = m_Desk.transform;
        desk.m_DespawnSprite = m_Effect;
        Box(m_Desk, 0.6f, 0.6f);

        // The bullet is on layer 9, flies at velocity 8 and is removed after 3 seconds; every
        // weapon shares this one bullet.
        BaseBullet bullet = Add<BaseBullet>(Effect("Bullet", 3), 9);
        bullet.mVelocity = 8;
        Box(bullet.gameObject, 0.1f, 0.1f);

        // The arguments are loader size, stock, fire rate and reload time: the plain gun holds 6
        // per loader with 30 in stock, fires at 0.2 and reloads in 1 second.
        Weapon gun = Gun<Weapon>("Gun", bullet, 6, 30, 0.2f, 1);
        Shotgun shotgun = Gun<Shotgun>("Shotgun", bullet, 2, 6, 0.6f, 1.5f);
        // Three start points: one turned -15 degrees and shifted to x 0.12, the straight muzzle,
        // and one turned 15 degrees at x -0.12.
        shotgun.mBulletStartPoints = new Transform[] { Muzzle(shotgun, -15, 0.12f), shotgun.mBulletExit, Muzzle(shotgun, 15, -0.12f) };
        Lasergun lasergun = Gun<Lasergun>("Lasergun", bullet, 20, 40, 0.1f, 1.5f);
        // Both lasers get a beam sprite and a disabled damage zone; the laser transform comes back
        // through the out parameter.
        lasergun.mDamageZone = Beam(lasergun, out lasergun.mLaserTransform);
        lasergun.mScaleLerpSpeed = 0.2f;
        LaserGun2 laserGun2 = Gun<LaserGun2>("LaserGun2", bullet, 3, 6, 0, 1.5f);
        laserGun2.mDamageZone = Beam(laserGun2, out laserGun2.mLaserTransform);
        laserGun2.mScaleLerpSpeed = 0.2f;
        laserGun2.mLaserDuration = 0.5f;
        laserGun2.m_SoundL = m_Sound;
        // Loader 1 and stock 0, with no fire interval or reload time.
        Megaphone megaphone = Gun<Megaphone>("Megaphone", bullet, 1, 0, 0, 0);
        m_Pickups = new Collectible[] { Pickup(shotgun), Pickup(lasergun), Pickup(laserGun2), Pickup(megaphone) };

        BuildPlayer(gun);

        // Camera template at z -10 with a child light camera. CameraBehaviour and
        // LightShader_script both receive that child's Camera, while the template carries a Camera
        // of its own.
        m_Camera = Make("PlayerCamera", m_Prefabs, 0, 0, -10);
        GameObject lightCamera = Make("LightCamera", m_Camera.transform);
        CameraBehaviour behaviour = m_Camera.AddComponent<CameraBehaviour>();
        behaviour.m_CamShaderIwa = lightCamera.AddComponent<Camera>();
        m_Camera.AddComponent<Camera>();
        m_Camera.AddComponent<FollowObject>();
        LightShader_script light = m_Camera.AddComponent<LightShader_script>();
        light.cam = behaviour.m_CamShaderIwa;
        light.mat = new Material();
    }

    static T Gun<T>(string name, Bullet bullet, int loader, int stock, float fireRate, float reload) where T : Weapon
    {
        // Each weapon is its own object under the prefab root. Its sound is the shared sound
        // template, so m_Sound must exist before the first call.
        T weapon = Make(name, m_Prefabs).AddComponent<T>();
        // Drawn along its own x axis, laid along the aim: its right is the weapon's up.
        Sprite("Sprite", weapon.transform).AddComponent<MirrorSprite>().transform.up = new Vector3(-1, 0, 0);
        weapon.mBullet = bullet;
        weapon.mLoaderSize = loader;
        weapon.mStockInitialSize = stock;
        weapon.mFireRate = fireRate;
        weapon.mReloadDuration = reload;
        weapon.m_Sound = m_Sound;
        // Every weapon gets a straight muzzle; the shotgun adds two more afterwards.
        weapon.mBulletExit = Muzzle(weapon, 0);
        return weapon;
    }

    // Bullets leave along the muzzle's -right: turned so that they fly along the weapon's up, where the player aims.
    static Transform Muzzle(Weapon weapon, float degrees, float x = 0)
    {
        // Placed 0.15 ahead along the weapon's y axis, with x giving the sideways offset.
        Transform muzzle = Make("Muzzle", weapon.transform, x, 0.15f).transform;
        // For degrees 0 the angle is -90 degrees, giving up = (1, 0, 0), so -right points along
        // (0, 1, 0), the weapon's up. In general up becomes (cos d, sin d), which turns the firing
        // direction by d degrees.
        float angle = (degrees - 90) * (float)Math.PI / 180;
        muzzle.up = new Vector3(-(float)Math.Sin(angle), (float)Math.Cos(angle), 0);
        return muzzle;
    }

    static LaserDamage Beam(Weapon weapon, out Transform laser)
    {
        laser = Sprite("Laser", weapon.transform).transform;
        GameObject zone = Make("DamageZone", laser);
        // The box is 30 wide and 1 high, raised by half its height, so it spans from the laser's
        // origin to one unit along its y axis and is centred across x.
        Box(zone, 30, 1).offset = new Vector2(0, 0.5f);
        LaserDamage damage = zone.AddComponent<LaserDamage>();
        // The zone starts disabled; the engine sends no messages, trigger messages included, to a
        // disabled script.
        damage.enabled = false;
        return damage;
    }

    static Collectible Pickup(Weapon weapon)
    {
        // Named after the weapon, on layer 8, and holding the weapon template itself.
        WeaponCollectible pickup = Add<WeaponCollectible>(Sprite(weapon.name + "Pickup", m_Prefabs), 8);
        pickup.mWeapon = weapon;
        Box(pickup.gameObject, 0.4f, 0.4f);
        return pickup;
    }

    /// <summary>
    /// Builds the player template: components on the root, then the child objects the scripts point
    /// to. Motion, dash and the weapon manager are plain objects made with new, not components.
    /// </summary>
    static void BuildPlayer(Weapon gun)
    {
        m_Player = Make("Player", m_Prefabs);
        Player player = m_Player.AddComponent<Player>();
        PlayerLife life = m_Player.AddComponent<PlayerLife>();
        PlayerDisplayManager display = m_Player.AddComponent<PlayerDisplayManager>();
        Box(m_Player, 0.4f, 0.4f);
        player.m_PlayerLife = life;
        player.mMotion = new PlayerMovment();
        player.mDash = new PlayerDash();
        player.mWeaponMan = new PlayerWeaponManager();
        player.mWeaponMan.mBaseWeapon = gun;
        player.mModel = Make("Model", m_Player.transform).transform;
        player.m_WeaponAttachement = Make("WeaponAttachement", player.mModel).transform;
        player.m_VisionSprite = Sprite("Vision", m_Player.transform);
        player.m_SpriteIwa = Sprite("Light", m_Player.transform);
        player.m_Shadow = Sprite("Shadow", m_Player.transform).GetComponent<SpriteRenderer>();
        player.m_PointTransform = Make("Point", m_Player.transform, 0, 0.4f).transform;
        // The reload button sits 0.5 above the player and starts hidden.
        player.m_ButonReload = Hidden(Sprite("ReloadButton", m_Player.transform, 0, 0.5f));
        player.m_PlusUn = Effect("PlusOne");
        player.m_PlusUn.AddComponent<FadeAndUp>();
        player.m_MoinsUn = Effect("MinusOne");
        player.m_MoinsUn.AddComponent<FadeAndUp>();

        // The gauge sits 0.4 below the player and reads the player it belongs to. Its visible part
        // is a hidden child that holds the bar to scale.
        UpdateJaugeReload gauge = Make("ReloadGauge", m_Player.transform, 0, -0.4f).AddComponent<UpdateJaugeReload>();
        gauge.m_Player = player;
        gauge.m_ItemToDisable = Hidden(Make("Gauge", gauge.transform));
        gauge.m_BarToScale = Sprite("Bar", gauge.m_ItemToDisable.transform).transform;

        display.m_MainSpriteContainer = Make("MainSprite", m_Player.transform);
        display.m_SpriteIdle = Sprite("Idle", display.m_MainSpriteContainer.transform);
        display.m_SpriteRuning = Hidden(Sprite("Running", display.m_MainSpriteContainer.transform));
        display.m_SpriteReload = Hidden(Sprite("Reload", display.m_MainSpriteContainer.transform));
        display.m_SpriteWorking = Hidden(Sprite("Working", display.m_MainSpriteContainer.transform));
        // The dash, spawn and both death effects all reuse the shared effect template.
        display.m_InstantiateDash = display.m_InstantiateSpawn = m_Effect;
        display.m_InstantiateOnBossDeath = display.m_InstantiateOnNormalDeath = m_Effect;
        // Respawns after 2 seconds, with 2 seconds of invincibility.
        life.mDelayBeforeRespawn = 2;
        life.mInvicibilityDurationOnRespawn = 2;
        // Only the idle and running sprites get blinkers, not the reload or working ones.
        life.mBlinkers = new Blink[] { Blinker(display.m_SpriteIdle), Blinker(display.m_SpriteRuning) };
    }

    /// <summary>
    /// Adds a disabled Blink that cycles alpha between 0.2 and 1 at speed 4.
    /// </summary>
    static Blink Blinker(GameObject sprite)
    {
        Blink blink = sprite.AddComponent<Blink>();
        blink.m_MinA = 0.2f;
        blink.m_MaxA = 1;
        blink.m_Speed = 4;
        blink.enabled = false;
        return blink;
    }

    /// <summary>
    /// Root camera at z -10 for the splash, menu and score levels; the office uses the camera
    /// template and the boss camera instead.
    /// </summary>
    static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera", null, 0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// Level 0. The level builders run inside the engine's level load, so their scripts get Awake
    /// and OnEnable only after every field here has been set.
    /// </summary>
    static void BuildSplash()
    {
        GameObject camera = MainCamera();
        CamShakeIntro intro = Make("Intro", null).AddComponent<CamShakeIntro>();
        intro.m_Shake = camera.AddComponent<CamShake>();
        intro.m_ItemTrigger = Sprite("Logo", null).transform;
        intro.m_Dust = m_Effect;
        intro.gameObject.AddComponent<LoadSceneOnKeyPress>();
    }

    static void BuildMenu()
    {
        MainCamera();
        PlayerManager manager = Make("PlayerManager", null).AddComponent<PlayerManager>();
        manager.m_PlayerPrefab = m_Player;
        // One colour per player slot: green, red, blue, yellow.
        manager.mPlayerColors = new Color[] { new Color(0, 1, 0, 1), new Color(1, 0, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1) };
        GameObject canvas = Make("Canvas", null);
        canvas.AddComponent<Canvas>();
        PlayerSelectionPannelManager pannels = canvas.AddComponent<PlayerSelectionPannelManager>();
        pannels.m_Pannels = new PlayerSelectionPannel[4];
        // Panel ids run from 1 to 4 and go to index id - 1.
        for (int id = 1; id <= 4; id++)
        {
            PlayerSelectionPannel pannel = Make("Pannel" + id, canvas.transform).AddComponent<PlayerSelectionPannel>();
            pannel.m_ID = id;
            pannel.m_SelectedIndicator = Hidden(Make("Selected", pannel.transform));
            pannel.m_SelectedIndicator.AddComponent<Image>();
            pannel.m_ButonA = Make("PressA", pannel.transform);
            pannel.m_ButonA.AddComponent<Image>();
            BlinkImg blink = pannel.m_ButonA.AddComponent<BlinkImg>();
            // The Press A image blinks between alpha 0.2 and 1 at speed 2; the selected marker
            // starts hidden.
            blink.m_MinA = 0.2f;
            blink.m_MaxA = 1;
            blink.m_Speed = 2;
            pannels.m_Pannels[id - 1] = pannel;
        }
    }

    static void BuildOffice()
    {
        Make("SpawningManager", null).AddComponent<SpawningManager>();
        CollectibleSpawningManager collectibles = Make("CollectibleSpawningManager", null).AddComponent<CollectibleSpawningManager>();
        collectibles.mCollectiblesPool = m_Pickups;
        Make("DeskManager", null).AddComponent<DeskManager>().m_DeskPrefab = m_Desk;
        Make("CameraManager", null).AddComponent<CameraManager>().m_CameraPrefab = m_Camera;
        // Coordinate pairs (-2, 0), (2, 0), (-2, -2.5) and (2, -2.5); odd i, the two at x 2, get
        // m_Left true.
        float[] spawns = { -2, 0, 2, 0, -2, -2.5f, 2, -2.5f };
        for (int i = 0; i < 4; i++)
            Make("SpawningPoint" + i, null, spawns[2 * i], spawns[2 * i + 1]).AddComponent<SpawningPoint>().m_Left = i % 2 == 1;
        // Desk spawns sit at the four corners: x -3.5 or 3.5, at y 2 or -4.
        float[] desks = { -3.5f, 2, 3.5f, 2, -3.5f, -4, 3.5f, -4 };
        for (int i = 0; i < 4; i++)
            Make("DeskSpawn" + i, null, desks[2 * i], desks[2 * i + 1]).AddComponent<DeskSpawn>();
        // Three collectible points on the centre line, at y 1.5, -1.5 and -4.
        float[] points = { 0, 1.5f, 0, -1.5f, 0, -4 };
        for (int i = 0; i < 3; i++)
            Make("CollectibleSpawnPoint" + i, null, points[2 * i], points[2 * i + 1]).AddComponent<CollectibleSpawnPoint>();
        // Trap at (5, -1).
        GameObject trap = Sprite("Pentacle", null, 5, -1);
        trap.AddComponent<PentacleTrap>();
        Box(trap, 0.6f, 0.6f);

        // Boss at (0, 4). Its door, open, fire and close sprites all reuse the shared effect, and
        // its four action transforms are its own transform.
        Boss boss = Make("Boss", null, 0, 4).AddComponent<Boss>();
        boss.m_AudioLulz = Make("Lulz", boss.transform).AddComponent<AudioSource>();
        boss.m_AudioEpic = Make("Epic", boss.transform).AddComponent<AudioSource>();
        boss.m_SpriteDoorBase = Sprite("DoorBase", boss.transform);
        boss.m_SpriteLook = Hidden(Sprite("Look", boss.transform));
        boss.m_SpriteDoorApproach = boss.m_SpriteOpenDoor = boss.m_SpriteFire = boss.m_SpriteClose = m_Effect;
        boss.m_FiredTransform = boss.m_FermeTransform = boss.m_ObserveTransform = boss.m_OuvreTransform = boss.transform;
        // The boss camera sits at z -10 inside a container at the origin, and a separate root
        // centre object also sits at the origin.
        GameObject container = Make("BossCameraContainer", null);
        GameObject bossCamera = Make("BossCamera", container.transform, 0, 0, -10);
        bossCamera.AddComponent<Camera>();
        bossCamera.AddComponent<CamShake>();
        CameraBossBehaviour cameraBoss = bossCamera.AddComponent<CameraBossBehaviour>();
        cameraBoss.m_BossTransform = boss.transform;
        cameraBoss.m_CenterTransform = Make("Centre", null).transform;
        cameraBoss.m_Container = container.transform;

        GameObject hud = Make("HUD", null);
        hud.AddComponent<Canvas>();
        PlayerHudManager huds = hud.AddComponent<PlayerHudManager>();
        huds.mPlayersHUD = new HUDPlayer[4];
        // HUD1 to HUD4, each with its own ammo and lives labels.
        for (int i = 0; i < 4; i++)
        {
            huds.mPlayersHUD[i] = Make("HUD" + (i + 1), hud.transform).AddComponent<HUDPlayer>();
            huds.mPlayersHUD[i].mAmoText = Label("Ammo" + (i + 1), huds.mPlayersHUD[i].transform);
            huds.mPlayersHUD[i].mLivesText = Label("Lives" + (i + 1), huds.mPlayersHUD[i].transform);
        }
        Make("BossGauge", hud.transform).AddComponent<UpdateJaugeBossState>();
        Label("BossState", hud.transform).gameObject.AddComponent<UpdateBossStateText>();
    }

    static void BuildScore()
    {
        MainCamera();
        Label("Score", null).gameObject.AddComponent<GetScoreText>();
    }
}
