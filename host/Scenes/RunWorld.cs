/*
 * Builds a run's world, HUD and menus, and returns the HUD canvas with the two guns as an out
 * list. Compose works top-down in this order: the camera and audio, the GameManager object (flow,
 * time, pool, references), ground and background, HUD members, the boundary, the player through
 * Player and GunOn, the GameSystems object, the spawners, and the menus through Menus. Objects
 * that later steps wire together are kept in locals and passed on: the player to Refrences and
 * Boundary, the wallet and timer to the menus, the game-over manager to AdManager. The remaining
 * methods are small helpers that make one kind of widget or placed sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Make = Build;
using ButtonType = MenuButtonManager.MenuButtonType;

/// <summary>
/// The world and HUD of a run as the GamePlay scene holds them; the Tutorial scene takes the same without
/// EnemySpawner, ItemSpawner and the obstacles. Objects are made in the order they wake: the singletons a
/// later Awake reads come first, and the pause and upgrade menus wake before MenuManager hides them.
/// </summary>
public static class RunWorld
{
    /// <summary>Composes the run's objects; returns the HUD canvas and both guns, Feri's first.</summary>
    public static Transform Compose(bool tutorial, out List<Gun> guns)
    {
        // RunAssets supplies the sprites and RunPrefabs the prefabs that every part below draws
        // on.
        var a = RunAssets.Get();
        var p = RunPrefabs.Get();

        // CameraShaker goes on the camera that Shared.MainCamera returns.
        Shared.MainCamera().gameObject.AddComponent<CameraShaker>();
        Shared.AudioManager();
        var game = Make.Obj("GameManager");
        game.AddComponent<GameFlow>();
        game.AddComponent<TimeScaler>();
        game.AddComponent<UniversalSpeed>();
        // FillPool gives the pool one prefab per field as soon as the pool is added.
        FillPool(game.AddComponent<UniversalPool>(), p);
        // refs is kept so that the player can be set on it once Player has made it.
        var refs = game.AddComponent<Refrences>();
        game.AddComponent<ButtonCommands>();
        Make.Add<PlayAAudioClip>(Make.Obj("RunMusic"), ("soundName", Shared.Music), ("isSoundNotMusic", false));

        // UniversalMove is an empty named object; nothing is added to it here.
        Make.Obj("UniversalMove");
        // Ground at z 5 and Background at z 10 lie behind the play plane at z 0. sortingOrder
        // -1000 keeps the background under the other sprites.
        var ground = Make.Obj("Ground", null, new Vector3(0, 0, 5));
        ground.AddComponent<MeshRenderer>();
        ground.AddComponent<MoveTheBackGround>();
        var background = Make.Add<SpriteRenderer>(Make.Obj("Background", null, new Vector3(0, 0, 10)), ("sprite", a.Street.BKG), ("sortingOrder", -1000));

        // The HUD: UIManager finds its members among its children.
        var hud = Shared.Canvas("HUD");
        var h = hud.transform;
        hud.AddComponent<UIManager>();
        // Member makes a UI object tagged with a UIMemeberType. The upgrade bar sits top centre at
        // (0, 480).
        var bar = Member("UpgradeBar", h, UIMemeberType.UpgradeBar, 0, 480);
        bar.AddComponent<Image>().sprite = Make.Sprite("UpgradeBarFrame", 6f, 0.4f);
        // The fill uses the frame's 6 × 0.4 size. The trailing true is the same flag the boss
        // bar's fill gets.
        Shared.Image("Fill", bar.transform, Make.Sprite("UpgradeBarFill", 6f, 0.4f), 0, 0, true);
        bar.AddComponent<UpgradeBar>();
        // Timer and Distance stack at the top-left, at x -800 with y 480 and 420. Text gives each
        // an empty Text child.
        Text(Member("Timer", h, UIMemeberType.Timer, -800, 480));
        Text(Member("Distance", h, UIMemeberType.DistanceMeter, -800, 420));
        var coins = Member("Coins", h, UIMemeberType.CoinCounter, 800, 480);
        Text(coins);
        // The coin icon is a blank 64 × 64 Texture2D named CoinIcon, on a RawImage 80 left of the
        // count. The wallet is later given it as coinImage.
        var coinImage = Make.Add<RawImage>(Shared.Ui("CoinImage", coins.transform, -80, 0), ("texture", new Texture2D(64, 64) { name = "CoinIcon" }));
        var bossBar = Member("BossHealthBar", h, UIMemeberType.BossHealthBar, 0, 400);
        // a.Bosses is read in the order of the BossHealthBar fields: scream, kid, gorilla,
        // tricycle, foot. Index 0 is also the starting image here and in BossReport.
        var bossImage = Shared.Image("BossImage", bossBar.transform, a.Bosses[0], -350, 0);
        Shared.Image("Bar", bossBar.transform, Make.Sprite("BossHealth", 6f, 0.3f), 0, 0, true);
        Make.Add<BossHealthBar>(bossBar, ("bossImage", bossImage), ("scream", a.Bosses[0]), ("kid", a.Bosses[1]),
            ("gorilla", a.Bosses[2]), ("tricycle", a.Bosses[3]), ("foot", a.Bosses[4]));
        bossBar.AddComponent<AddCanvasAnimBoss>();
        // The loot box sits at the screen centre, with an empty RawImage child named Loot.
        var loot = Member("LootBox", h, UIMemeberType.LootBoxImage, 0, 0);
        loot.AddComponent<Image>().sprite = Make.Sprite("LootBox", 3f, 3f);
        Shared.Ui("Loot", loot.transform).AddComponent<RawImage>();
        var babyReport = Member("BabyReport", h, UIMemeberType.BabyReportImage, 0, 100);
        // BabyReport's goalRectTransform is the coin counter's RectTransform, taken from coins.
        Make.Add<BabyReport>(babyReport, ("ChildCounTText", Shared.Label("Count", babyReport.transform, "0")),
            ("goalRectTransform", coins.GetComponent<RectTransform>()));
        // Pause is made with no handler; Menus attaches SlotManager's listener to it later.
        var pause = Shared.Button("Pause", h, null, 880, 400);
        Make.Add<UIMemeber>(pause.gameObject, ("UItype", UIMemeberType.PauseButton));
        // The jump button works as an on-screen key: it presses space, which the Jump action is bound to.
        var jump = Shared.Button("Jump", h, () => InputHost.Press("space"), 750, -400);
        Make.Add<UIMemeber>(jump.gameObject, ("UItype", UIMemeberType.JumpButton));

        // The bullet labels for both characters sit 150 apart at the bottom-left, (-800, -450).
        var stats = Shared.Ui("BulletStats", h, -800, -450);
        Make.Add<BulletStatSetter>(stats, ("feri", Shared.Label("FeriBullets", stats.transform, "", 0, 0)),
            ("miniFeri", Shared.Label("MiniFeriBullets", stats.transform, "", 150, 0)));
        // Four 0.8-square status icons stand 100 apart along y 480, from DoubleCoin at x 650 to
        // CheckPointIcon at x 350. Each goes to the component that shows it: the wallet, the kill
        // counter, DeathEvent and CheckPointSuggest.
        var doubleCoin = Icon("DoubleCoin", h, 650, 480);
        var doubleKill = Icon("DoubleKill", h, 550, 480);
        var extraLifeIcon = Icon("ExtraLifeIcon", h, 450, 480);
        var checkPointIcon = Icon("CheckPointIcon", h, 350, 480);
        // The Flash image is made directly under h, as a sibling of ReviveFlash rather than its
        // child, and is handed over as a GameObject.
        Make.Add<ReviveFlash>(Shared.Ui("ReviveFlash", h), ("flash", Shared.Image("Flash", h, Make.Sprite("WhiteFlash", 19.2f, 10.8f)).gameObject));
        var report = Shared.Ui("BossReport", h, 0, 250);
        var panel = Shared.Ui("Panel", report.transform);
        // BossReport gets both its image and the whole boss sprite list.
        Make.Add<BossReport>(report, ("panel", panel), ("bossImage", Shared.Image("Boss", panel.transform, a.Bosses[0])), ("bossSprites", a.Bosses));
        var checkPoint = Shared.Ui("CheckPointSuggest", h, 0, -300);
        // The checkpoint button sits under a Suggest child and is given no click handler.
        // CheckPointCommand goes on the button, and UpdatePriceText goes on its price label.
        var offer = Shared.Button("CheckPoint", Shared.Ui("Suggest", checkPoint.transform).transform, null);
        offer.gameObject.AddComponent<CheckPointCommand>();
        Shared.Label("Price", offer.transform, "Save\n100", 0, -60).gameObject.AddComponent<UpdatePriceText>();
        Make.Add<CheckPointSuggest>(checkPoint, ("checkPointIcon", checkPointIcon));
        var extraLife = Shared.Ui("ExtraLife", h, -600, 0);
        // This button also gets no handler; the ExtraLife component is added to its panel
        // afterwards.
        Shared.Button("Button", extraLife.transform, null, 0, 0, "Extra life");
        extraLife.AddComponent<ExtraLife>();
        // The trailing false makes the joystick start inactive, as the game-over menu does in
        // Menus. FloatingJoyStick gets its own RectTransform and the knob's, and JoyStickManager
        // holds the joystick.
        var stick = Shared.Ui("FloatingJoyStick", h, 0, 0, false);
        stick.AddComponent<Image>().sprite = Make.Sprite("JoyStick", 3f, 3f);
        var knob = Shared.Image("Knob", stick.transform, Make.Sprite("Knob", 1f, 1f));
        var joyStick = Make.Add<FloatingJoyStick>(stick, ("rectTransfrom", stick.GetComponent<RectTransform>()), ("knob", knob.rectTransform));
        Make.Add<JoyStickManager>(Make.Obj("JoyStickManager"), ("floatingJoyStick", joyStick));

        // The boundary's two areas: the normal one and the narrower one while a boss stands on the left.
        var boundary = Make.Obj("Boundary");
        // Both areas are 7 high at y -0.7. The normal area spans x -7 to 7. The boss area is 11
        // wide, centred at 1.5, so it spans -4 to 7: only the left edge moves.
        var normalArea = Sprite("StandardBoundary", boundary.transform, "Boundary", 14f, 7f, 0, -0.7f);
        var bossArea = Sprite("BossBoundary", boundary.transform, "BossBoundary", 11f, 7f, 1.5f, -0.7f);
        // Both renderers are turned off, so neither is drawn; Boundary still receives both.
        normalArea.enabled = bossArea.enabled = false;
        var bound = Make.Add<Boundary>(boundary, ("standardRendererBoundry", normalArea), ("bossTimeRendererBoundry", bossArea));

        // The jump button's Image goes to PlayerStuck. The bodies and babies returned here feed
        // DeathEvent and EnvironmentSpawner below.
        guns = Player(p, jump.GetComponent<Image>(), out var player, out var babies, out var bodies);
        Make.Set(refs, "player", player);
        Make.Set(bound, "playerTransform", player.transform);

        // Wallet, kill counter, upgrade events, death event and timer share one object. The
        // wallet, kill counter and timer are kept for EnvironmentSpawner, Menus and AdManager.
        var systems = Make.Obj("GameSystems");
        var wallet = Make.Add<PlayerWallet>(systems, ("doubleCoinImage", doubleCoin), ("coinImage", coinImage));
        var killCounter = Make.Add<KillCounter>(systems, ("doubleKillImage", doubleKill));
        systems.AddComponent<UpgradeEventSystem>();
        Make.Add<DeathEvent>(systems, ("spriteRenderers", bodies), ("extraLifeUIImage", extraLifeIcon));
        var timer = systems.AddComponent<TimerAndDistance>();

        var spawners = Make.Obj("Spawners");
        if (!tutorial) EnemySpawner(spawners, p);
        // Two pattern curves over 0 to 3. The first rises from -2 at 0 to 2 at 1.5 and falls back
        // to -2 at 3. The second stays flat at 1.
        var curves = new List<AnimationCurve>
        {
            new AnimationCurve(new Keyframe(0, -2), new Keyframe(1.5f, 2), new Keyframe(3, -2)),
            new AnimationCurve(new Keyframe(0, 1), new Keyframe(3, 1)),
        };
        // EnvironmentSpawner gets every environment set, the tutorial's included, whichever mode
        // is chosen.
        Make.Add<EnvironmentSpawner>(spawners, ("street", a.Street), ("tutorial", a.Tutorial), ("labratory", a.Labratory),
            ("desert", a.Desert), ("military", a.Military), ("jungle", a.Jungle), ("mountain", a.Mountain), ("tunnel", a.Tunnel),
            ("justTunnelWall", a.TunnelWall), ("graphicalObject", p.GraphicalObject),
            ("backGroundSpriteRenderer", background), ("playerTransorm", player.transform), ("playerMove", player.GetComponent<Move>()),
            ("wallet", wallet), ("baby", babies), ("pattersList", curves));
        if (!tutorial) spawners.AddComponent<ItemSpawner>();

        // Menus returns the game-over manager that AdManager needs, so AdManager is made after it.
        var gameOverManager = Menus(a, h, pause, timer, wallet, killCounter);
        Make.Add<AdManager>(Make.Obj("AdManager"), ("wallet", wallet), ("gameOverManager", gameOverManager));

        if (!tutorial)
        {
            // The obstacles start far ahead on x: the obstacle at 40, the jump obstacle at 45 and
            // the child collecter at 90, against the player at -3.
            var obstacle = Sprite("Obstacle", null, "Obstacle", 1f, 1f, 40f, 1.5f).gameObject;
            obstacle.AddComponent<AutoSetSpriteOrder>();
            obstacle.AddComponent<StaticObjectMovmentAndDisable>();
            obstacle.AddComponent<Obstacle>();
            Sprite("JumpObstacle", null, "JumpObstacle", 0.5f, 6f, 45f, -0.75f).gameObject.AddComponent<JumpObstacle>();
            var collecter = Sprite("ChildCollecter", null, "ChildCollecter", 1.5f, 2f, 90f, 0f).gameObject;
            // Only the child collecter and the player set dontDestroy true on
            // StaticObjectMovmentAndDisable; the obstacle keeps its default.
            Make.Add<StaticObjectMovmentAndDisable>(collecter, ("dontDestroy", true));
            collecter.AddComponent<ChildCollecter>();
        }
        return h;
    }

    // Feri with the first gun, Mini Feri with the second, the babies that run behind and the ragdoll.
    static List<Gun> Player(RunPrefabs p, Image jumpImage, out GameObject player, out Babies babies, out SpriteRenderer[] bodies)
    {
        // The player starts at (-3, -1). Body, Shadow (1 below), RunSound, Items and PlayerRagdoll
        // are its children.
        player = Make.Obj("Player", null, new Vector3(-3, -1, 0));
        var t = player.transform;
        var body = Sprite("Body", t, "Feri", 1f, 2f, 0, 0);
        var shadow = Sprite("Shadow", t, "Shadow", 1f, 0.3f, 0, -1f).gameObject;
        // RunSound loops but does not play on awake; Move gets it as runAudioSource.
        var runSound = Make.Add<AudioSource>(Make.Obj("RunSound", t), ("clip", Make.Clip("Run", 1f)), ("loop", true), ("playOnAwake", false));
        var items = Make.Obj("Items", t);
        var ragdoll = Make.Obj("PlayerRagdoll", t);
        Sprite("Torso", ragdoll.transform, "RagdollTorso", 0.6f, 1f, 0, 0);
        // The head's HingeJoint2D is limited to between -30 and 30 degrees. It is the only joint
        // RagdollFlipAndAddForce gets, together with the Rigidbody2D added to the ragdoll root.
        var neck = Make.Add<HingeJoint2D>(Sprite("Head", ragdoll.transform, "RagdollHead", 0.5f, 0.5f, 0, 0.75f).gameObject,
            ("useLimits", true), ("limits", new JointAngleLimits2D { min = -30, max = 30 }));
        Make.Add<RagdollFlipAndAddForce>(ragdoll, ("rb", ragdoll.AddComponent<Rigidbody2D>()), ("joints", new[] { neck }));

        player.AddComponent<SortingGroup>();
        player.AddComponent<Animator>();
        player.AddComponent<AutoSetSpriteOrder>();
        player.AddComponent<AutoScaler>();
        Make.Add<AudioSource>(player, ("playOnAwake", false));
        player.AddComponent<InputReader>();
        // Before Move, as the script order has it: its zeroed input reaches Move the same frame.
        player.AddComponent<PlayerObstacleStuck>();
        Make.Add<Move>(player, ("runAudioSource", runSound));
        Make.Add<Jump>(player, ("shadow", shadow));
        // Items is handed to PlayerStuck here and to PlayerAttackItems below.
        Make.Add<PlayerStuck>(player, ("DisableOnJellyGameObejct", items), ("jumpButtonImage", jumpImage));
        Make.Add<StaticObjectMovmentAndDisable>(player, ("dontDestroy", true));
        Make.Add<PlayerDeath>(player, ("playerDeath", ragdoll));
        player.AddComponent<PlayerOutOfScreen>();
        // Feri's gun goes on the player object itself; Mini Feri's goes on its own child below.
        var feriGun = GunOn(player, Guns.Feri[0]);
        player.AddComponent<Targeter>();
        // Seven runner babies, each placed at local x -1. Baby i trails at x -1 - 0.5i, with y
        // -0.2 for even i and 0.2 for odd i; for example, baby 3 gets (-2.5, 0.2).
        var runners = new GameObject[7];
        for (int i = 0; i < runners.Length; i++)
        {
            runners[i] = Sprite("Baby" + i, t, "Baby", 0.4f, 0.6f, -1f, 0).gameObject;
            Make.Add<RunnerBaby>(runners[i], ("runningPosOffset", new Vector2(-1f - 0.5f * i, i % 2 == 0 ? -0.2f : 0.2f)));
        }
        babies = Make.Add<Babies>(player, ("babies", runners));

        // Mini Feri is a child of the player at (-1, -0.3), so it moves with it. Its body is the
        // second entry of bodies and its gun the second of guns.
        var mini = Make.Obj("MiniFeri", t, new Vector3(-1f, -0.3f, 0));
        bodies = new[] { body, Sprite("Body", mini.transform, "MiniFeri", 0.6f, 1.2f, 0, 0) };
        Make.Add<AudioSource>(mini, ("playOnAwake", false));
        var guns = new List<Gun> { feriGun, GunOn(mini, Guns.MiniFeri[0]) };

        // PlayerAttackItems takes every item prefab, plus both guns as an array.
        Make.Add<PlayerAttackItems>(player, ("mineDropper", p.MineDropper), ("bird", p.Bird), ("molotovDropper", p.MolotovDropper),
            ("hulaHoop", p.HulaHoop), ("spikeThrower", p.SpikeThrower), ("ballShooter", p.BallShooter), ("drone", p.Drone),
            ("lightningMaker", p.LightningMaker), ("fireTrail", p.FireTrail), ("bruceThrower", p.BruceThrower),
            ("devotedDropper", p.DevotedDropper), ("guns", guns.ToArray()), ("magnet", p.Magnet), ("energyShieled", p.EnergyShield),
            ("DisableOnJellyItemsParent", items.transform));
        return guns;
    }

    // A gun on its holder: the aiming hand with muzzles, grab point and fire lights, the left hand, the reload bar.
    static Gun GunOn(GameObject holder, GunData data)
    {
        // Everything hangs under the holder. The gun hand sits at (0.3, 0.2), with the beam and
        // light at (0.8, 0.1), the grab point at (0.3, 0) and both bullet positions at its origin.
        // The left hand and the reload bar, 1.4 up, sit on the holder directly.
        var t = holder.transform;
        var hand = Make.Obj("GunHand", t, new Vector3(0.3f, 0.2f, 0));
        hand.AddComponent<SpriteRenderer>();
        var animator = hand.AddComponent<Animator>();
        var beam = Sprite("FireBeam", hand.transform, "FireBeam", 0.6f, 0.3f, 0.8f, 0.1f).gameObject;
        var flash = Sprite("FireLight", hand.transform, "FireLight", 1f, 1f, 0.8f, 0.1f).gameObject;
        var grab = Make.Obj("GrabPoint", hand.transform, new Vector3(0.3f, 0, 0));
        var leftHand = Sprite("LeftHand", t, "LeftHand", 0.4f, 0.15f, 0.1f, 0.15f).gameObject;
        Make.Add<LeftHandRotator>(leftHand, ("grabPoint", grab.transform));
        var bar = Sprite("ReloadBar", t, "ReloadBar", 0.6f, 0.6f, 0, 1.4f);
        // The bar's SpriteRenderer goes to ReloadBar, and ReloadBar in turn goes to Gun. The
        // bullet prefab is picked by the gun data's bulletType.
        return Make.Add<Gun>(holder, ("reloadBar", Make.Add<ReloadBar>(bar.gameObject, ("barSpriteRenderer", bar))), ("animator", animator),
            ("gunHand", hand), ("leftHand", leftHand), ("bullet", Guns.BulletPrefab(data.bulletType)),
            ("primaryBulletPose", Make.Obj("PrimaryBulletPos", hand.transform)), ("secondaryBulletPose", Make.Obj("SecondaryBulletPos", hand.transform)),
            ("leftHandGrabPoint", grab), ("gunFireBeam", beam), ("gunFireLight", flash), ("gunData", data));
    }

    static void FillPool(UniversalPool pool, RunPrefabs p)
    {
        // Each call sets one pool field: the five bullet kinds by BulletType, pickups, every
        // zombie kind, thrown and dropped items, and a missile and an explosion from Effects.
        void Pool(string field, GameObject prefab) => Make.Set(pool, field, prefab);
        Pool("bullet", Guns.BulletPrefab(GunData.BulletType.Normal));
        Pool("lazerBullet", Guns.BulletPrefab(GunData.BulletType.Lazer));
        Pool("explosiveBullet", Guns.BulletPrefab(GunData.BulletType.Explosive));
        Pool("chaosBullet", Guns.BulletPrefab(GunData.BulletType.Chaos));
        Pool("arrow", Guns.BulletPrefab(GunData.BulletType.Arrow));
        Pool("coin", p.Coin);
        Pool("baby", p.BabyBox);
        Pool("lostBaby", p.LostBaby);
        Pool("hugZombie", p.HugZombie);
        Pool("richZombie", p.RichZombie);
        Pool("thinZombie", p.Thin);
        Pool("jellZombie", p.Jell);
        Pool("diveZombie", p.Dive);
        Pool("gerdZombie", p.Gerd);
        Pool("birdZombie", p.BirdZombie);
        Pool("thugZombie", p.Thug);
        Pool("sheepZombie", p.Sheep);
        Pool("smokeZombie", p.Smoke);
        Pool("scooterZombie", p.Scooter);
        Pool("molotov", p.Molotov);
        Pool("egg", p.Egg);
        Pool("spike", p.Spike);
        Pool("ball", p.Ball);
        Pool("mine", p.Mine);
        Pool("missile", Effects.Missile());
        Pool("lightning", p.Lightning);
        Pool("bruce", p.Bruce);
        Pool("devoted", p.Devoted);
        Pool("explotionObject", Effects.Explosion());
    }

    // Spawn points just outside the view on each side, the bosses and the dive-rain warning.
    static void EnemySpawner(GameObject spawners, RunPrefabs p)
    {
        // Points makes one child of spawners per position, named by side and index (Up0, Up1,
        // Up2), and returns their transforms in order.
        List<Transform> Points(string side, params Vector2[] at)
        {
            var points = new List<Transform>();
            for (int i = 0; i < at.Length; i++) points.Add(Make.Obj(side + i, spawners.transform, at[i]).transform);
            return points;
        }
        // A line or rain stops the others and they restart from zero after it: its 20 s lets each, the jell's 10 s too, have its turn.
        Make.Add<EnemySpawner>(spawners, ("gerdAndRainSpawnDelay", 20f), ("bossOne", p.BossOne), ("bossTwo", p.KidBoss), ("bossThree", p.Gorilla),
            ("bossFour", p.Tricycle), ("bossFive", p.Foot), ("diveZombieRainWarning", p.DiveRainWarning),
            ("upSpawnPosPoints", Points("Up", new Vector2(-5, 6), new Vector2(0, 6), new Vector2(5, 6))),
            ("downSpawnPosPoints", Points("Down", new Vector2(-5, -6), new Vector2(0, -6), new Vector2(5, -6))),
            ("rightSpawnPosPoints", Points("Right", new Vector2(10, -3), new Vector2(10, -0.5f), new Vector2(10, 2))),
            ("leftSpawnPosPoints", Points("Left", new Vector2(-10, -3), new Vector2(-10, -0.5f), new Vector2(-10, 2))));
    }

    // The pause and upgrade menus wake at load (SlotManager must be ready for the pause button's first
    // click, ButtomData before ItemInitializer's first enable); the game-over menu first wakes at a death.
    static GameOverMenusManager Menus(RunAssets a, Transform h, Button pause, TimerAndDistance timer, PlayerWallet wallet, KillCounter killCounter)
    {
        // Resume, Restart and Menu stand 100 apart from y 150 down to -50.
        var pauseMenu = Shared.Ui("PauseMenu", h);
        MenuButton("Resume", pauseMenu.transform, ButtonType.Resume, 0, 150);
        MenuButton("Restart", pauseMenu.transform, ButtonType.Restart, 0, 50);
        MenuButton("Menu", pauseMenu.transform, ButtonType.BackToMenu, 0, -50);
        for (int i = 0; i < 8; i++)
        {
            // Eight slots in two rows of four. Slot i sits at x -345 + (i mod 4) × 230, at y -200
            // when i < 4 and y -350 otherwise; for example, slot 5 lands at (-115, -350).
            var slot = Shared.Ui("Slot" + i, pauseMenu.transform, -345 + i % 4 * 230, i < 4 ? -200 : -350);
            Make.Add<Slot>(slot, ("itemImage", Shared.Image("Item", slot.transform, null)), ("starImage", Shared.Image("Star", slot.transform, null, 0, -80)));
        }
        // SlotManager gets four item data looked up by ItemType, plus the star sprites.
        var slots = Make.Add<SlotManager>(pauseMenu, ("mineDropperData", a.Item(ItemType.Mine)), ("birdData", a.Item(ItemType.Bird)),
            ("shootSpeedData", a.Item(ItemType.ShootSpeed)), ("shootDamageData", a.Item(ItemType.ShootDamage)), ("stars", a.Stars));
        // The inspector's second listener, before UIMemeber's own (added in its Awake).
        pause.onClick.AddListener(slots.UpdatePauseMenuSlots);

        // Made before their menu so they wake before ItemInitializer's first OnEnable.
        var choices = new[] { ItemButton("Item1", a, -300), ItemButton("Item2", a, 300) };
        var upgradeMenu = Shared.Ui("UpgradeMenu", h);
        foreach (var choice in choices) choice.transform.SetParent(upgradeMenu.transform, false);
        Make.Add<ItemInitializer>(upgradeMenu, ("itemsData", a.Items));

        // The trailing false makes the menu and both of its panels start inactive.
        var over = Shared.Ui("GameOverMenu", h, 0, 0, false);
        var revive = Shared.Ui("RevivePanel", over.transform, 0, 0, false);
        var gameOver = Shared.Ui("GameOver", over.transform, 0, 0, false);
        MenuButton("Revive", revive.transform, ButtonType.WatchAddAndRevive, 0, 50);
        // Skip only swaps the panels, turning the revive panel off and the game-over panel on.
        Shared.Button("Skip", revive.transform, () =>
        {
            revive.SetActive(false);
            gameOver.SetActive(true);
        }, 0, -50);
        gameOver.AddComponent<OnEnableCallSetStats>();
        gameOver.AddComponent<AddCanvasAnimation>();
        // The Ad button is kept so that its Image and the button itself reach the manager as the
        // double-coin sprite and button.
        var ad = MenuButton("Ad", gameOver.transform, ButtonType.WatchAddAndDoubleIncome, 0, 0);
        MenuButton("Restart", gameOver.transform, ButtonType.Restart, 0, -100);
        MenuButton("Menu", gameOver.transform, ButtonType.BackToMenu, 0, -200);
        var manager = Make.Add<GameOverMenusManager>(over, ("revive", revive), ("gameOver", gameOver),
            ("distanceText", Shared.Label("Distance", gameOver.transform, "0", 0, 300)), ("coinText", Shared.Label("CoinCount", gameOver.transform, "0", 0, 230)),
            ("killCountText", Shared.Label("KillCount", gameOver.transform, "0", 0, 160)), ("timeAndDistance", timer), ("wallet", wallet),
            ("killCounter", killCounter), ("watchAddDoubleCoinSprite", ad.GetComponent<Image>()), ("watchAddDoubleCoinButton", ad));

        // Each menu gets its MenuMember tag after its other components. MenuManager is made last
        // and lists the upgrade, pause and game-over menus in that order.
        Make.Add<MenuMember>(pauseMenu, ("menuType", MenuType.PauseMenu));
        Make.Add<MenuMember>(upgradeMenu, ("menuType", MenuType.UpgradeMenu));
        Make.Add<MenuMember>(over, ("menuType", MenuType.GameOverMenu));
        Make.Add<MenuManager>(Make.Obj("MenuManager"), ("memberList", new List<MenuMember>
        {
            upgradeMenu.GetComponent<MenuMember>(), pauseMenu.GetComponent<MenuMember>(), over.GetComponent<MenuMember>(),
        }));
        return manager;
    }

    // An upgrade choice: the item's image and text, the level-6 fire and, last, the star image.
    static GameObject ItemButton(string name, RunAssets a, float x)
    {
        // The button is made with no parent; Menus moves it under the upgrade menu. Fire sits 120
        // up, and the star sits 75 up with the level1 sprite until changed.
        var button = Shared.Button(name, null, null, x, 0).gameObject;
        Shared.Ui("Fire", button.transform, 0, 120).AddComponent<Animator>();
        var star = Shared.Image("Star", button.transform, a.Stars.level1, 0, 75);
        Make.Add<ButtomData>(button, ("itemStarsImages", a.Stars), ("levelStarRectTransform", star.rectTransform));
        return button;
    }

    static Button MenuButton(string name, Transform parent, ButtonType type, float x, float y)
    {
        var button = Shared.Button(name, parent, null, x, y);
        // The button is made with no handler; MenuButtonManager gets its type instead.
        Make.Add<MenuButtonManager>(button.gameObject, ("buttonType", type));
        return button;
    }

    static GameObject Member(string name, Transform parent, UIMemeberType type, float x, float y)
    {
        var go = Shared.Ui(name, parent, x, y);
        Make.Add<UIMemeber>(go, ("UItype", type));
        return go;
    }

    /// <summary>
    /// Adds an empty Text child, which the counters above use for their readouts.
    /// </summary>
    static void Text(GameObject parent) => Shared.Ui("Text", parent.transform).AddComponent<Text>();

    /// <summary>
    /// Each icon's sprite is named after the icon and is 0.8 square.
    /// </summary>
    static GameObject Icon(string name, Transform parent, float x, float y) =>
        Shared.Image(name, parent, Make.Sprite(name, 0.8f, 0.8f), x, y).gameObject;

    /// <summary>An object with a placeholder sprite, under the parent at a local position.</summary>
    public static SpriteRenderer Sprite(string name, Transform parent, string sprite, float w, float h, float x, float y) =>
        Make.SpriteOn(Make.Obj(name, parent, new Vector3(x, y, 0)), sprite, w, h);
}
