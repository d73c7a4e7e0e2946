/*
 * Builds every run prefab in code, in one constructor, and keeps the roots in readonly fields.
 * Small helpers create the common shapes: Prefab makes a root with an optional placeholder sprite,
 * Gfx an animated sprite child, Walker and Enemy a killable zombie, and Boss a boss root with
 * BossDeath. MinePrefab, Thrown, Item, Crowd and SpitFallGroup build the special parts. Build.Add
 * and Build.Set fill named component fields, so prefabs that reference each other must be built in
 * order: Coin before any enemy, Egg before Bird, Molotov before its dropper, Scooter before the
 * tricycle boss.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The prefabs of a run: everything UniversalPool hands out, the enemies, the five bosses with their
/// crowd, spit and rope, the upgrade items, the scenery object and the dive-rain warning. Each has the
/// children and components its scripts look up; the art is blank placeholders.
/// </summary>
public class RunPrefabs
{
    /// <summary>The run's prefabs, made once per world.</summary>
    public static RunPrefabs Get() => Assets.Get("Run.Prefabs", () => new RunPrefabs(RunAssets.Get()));

    public readonly GameObject Coin, BabyBox, LostBaby, HugZombie, RichZombie;
    public readonly GameObject Thin, Jell, Dive, Gerd, BirdZombie, Thug, Sheep, Smoke, Scooter;
    public readonly GameObject Molotov, Egg, Spike, Ball, Mine, Lightning, Bruce, Devoted;
    public readonly GameObject BossOne, KidBoss, Gorilla, Tricycle, Foot, DiveRainWarning, GraphicalObject;
    public readonly GameObject MineDropper, Bird, MolotovDropper, HulaHoop, SpikeThrower, BallShooter, Drone,
        LightningMaker, FireTrail, BruceThrower, DevotedDropper, Magnet, EnergyShield;

    /// <summary>
    /// The constructor's order matters: Walker, Boss and Crowd read the Coin field, so Coin must be
    /// built before any of them or they would wire a null coin.
    /// </summary>
    RunPrefabs(RunAssets a)
    {
        // Pickups and the two friendly zombies scroll in with the world.
        Coin = Prefab("Coin", 0.5f, 0.5f);
        Coin.AddComponent<StaticObjectMovmentAndDisable>();
        Coin.AddComponent<AutoScaler>();
        // global:: is needed because inside this class the name Coin means the field, not the
        // component type; the other global:: uses work the same way.
        Coin.AddComponent<global::Coin>();
        BabyBox = Prefab("BabyBox", 0.8f, 0.8f);
        BabyBox.AddComponent<StaticObjectMovmentAndDisable>();
        BabyBox.AddComponent<global::BabyBox>();
        BabyBox.AddComponent<DropAnimation>();
        LostBaby = Prefab("LostBaby", 0.5f, 0.7f);
        LostBaby.AddComponent<StaticObjectMovmentAndDisable>();
        // The bomb prefab is kept only in HugZombie's "bomb" field, not in a field of its own.
        var bomb = Prefab("Bomb", 1f, 1f);
        bomb.AddComponent<Bomb>();
        HugZombie = Prefab("HugZombie");
        Gfx(HugZombie, "HugZombie", 1f, 2f);
        HugZombie.AddComponent<StaticObjectMovmentAndDisable>();
        // Each loot image is a fresh 200 by 200 texture named after the drop, e.g. "BombLoot".
        Build.Add<global::HugZombie>(HugZombie, ("bomb", bomb), ("bombImage", Loot("Bomb")), ("magnetImage", Loot("Magnet")),
            ("doubleCoinImage", Loot("DoubleCoin")), ("doubleKillImage", Loot("DoubleKill")),
            ("enemySlowDownImage", Loot("SlowDown")), ("coinRain", Loot("CoinRain")));
        RichZombie = Prefab("RichZombie");
        Gfx(RichZombie, "RichZombie", 1f, 2f);
        RichZombie.AddComponent<StaticObjectMovmentAndDisable>();
        RichZombie.AddComponent<global::RichZombie>();

        // Walker sets the collider radius to half the width, so the thin zombie gets 0.45 and the
        // thug 0.65.
        Thin = Walker("ThinZombie", a.Thin, 0.9f, 1.8f);
        BirdZombie = Walker("BirdZombie", a.Bird, 1f, 1f);
        Thug = Walker("ThugZombie", a.Thug, 1.3f, 2.2f);
        Sheep = Walker("SheepZombie", a.Sheep, 1.2f, 1f);
        Smoke = Walker("SmokeZombie", a.Smoke, 0.9f, 1.8f);
        Scooter = Walker("ScooterZombie", a.Scooter, 1.5f, 1.5f);

        Jell = Prefab("JellZombie");
        // Jell is built by hand instead of with Walker. It gets no EnemyMove or CallGameOver, its
        // sorting component sits on the graphic child, and its trigger keeps the collider's
        // default radius.
        Gfx(Jell, "JellZombie", 1f, 1f).AddComponent<AutoSetSpriteOrder>();
        Build.Add<CircleCollider2D>(Jell, ("isTrigger", true));
        var jell = Build.Add<JellZombie>(Jell, ("enemyProperties", a.Jell));
        // The death component is created after the JellZombie it switches off, then linked back
        // into its "jellDeath" field, so the two point at each other.
        Build.Set(jell, "jellDeath", Build.Add<JellZombieDeath>(Jell, ("properties", a.Jell), ("coin", Coin), ("disableThisScriptOnDeath", jell)));
        Jell.AddComponent<RetargetAndKill>();

        // A dive zombie falls from the sky onto its marker; it is placed where it lands.
        Dive = Prefab("DiveZombie");
        // LandPos and its LandMark child mark the landing spot; the falling graphic, named
        // "Zombie", starts 12 units above the root.
        var land = Build.Obj("LandPos", Dive.transform);
        var mark = Build.Obj("LandMark", land.transform);
        var zombie = Gfx(Dive, "DiveZombie", 1f, 1.6f, 0, 12, "Zombie");
        zombie.AddComponent<AutoSetPosOnPool>();
        Dive.AddComponent<StaticObjectMovmentAndDisable>();
        Build.Add<DiveZombie>(Dive, ("landPos", land.transform), ("zombie", zombie.transform), ("landPosGFX", mark),
            ("landPosGFXRenderer", Build.SpriteOn(mark, "DiveMark", 1.2f, 0.5f)));

        // A gerd zombie sweeps in from far right, past its warning sign at the screen's edge: at its
        // speed of 18 it reaches the sign 3 seconds after the sign shows, as the sign fades in.
        Gerd = Prefab("GerdZombie");
        var warning = Build.Obj("WarningSign", Gerd.transform, new Vector3(8.3f, 0, 0));
        // The runner starts 53.7 units right of the sign (62 − 8.3), which at 18 a second takes
        // about 2.98 seconds.
        var runner = Build.Obj("Zombie", Gerd.transform, new Vector3(62, 0, 0));
        // GerdZombie gets the body graphic's renderer separately from the sign's renderer.
        var body = Gfx(runner, "GerdZombie", 1.2f, 1.6f);
        runner.AddComponent<AutoSetSpriteOrder>();
        Build.Add<GerdZombie>(runner, ("warningSign", warning), ("warningSignRenderer", Build.SpriteOn(warning, "GerdWarning", 0.8f, 0.8f)),
            ("zombieSpriteRenderer", body.GetComponent<SpriteRenderer>()));

        // Attack items' pooled parts.
        Molotov = Prefab("Molotov");
        var molotovGfx = Gfx(Molotov, "Molotov", 0.4f, 0.6f);
        Trail(Molotov);
        Molotov.AddComponent<StaticObjectMovmentAndDisable>();
        // Molotov and Egg each keep their graphic child in a field; only Molotov also gets
        // StaticObjectMovmentAndDisable.
        Build.Add<global::Molotov>(Molotov, ("GFX", molotovGfx));
        Egg = Prefab("Egg");
        var eggGfx = Gfx(Egg, "Egg", 0.3f, 0.4f);
        Trail(Egg);
        Build.Add<global::Egg>(Egg, ("gfx", eggGfx));
        // Spike and Bruce share SpikeAndBruce, told apart by the isBruce flag, with 25 and 40
        // damage; only Bruce gets AddRepetativeRotation.
        Spike = Thrown("Spike", false, 25f);
        Bruce = Thrown("Bruce", true, 40f);
        Bruce.AddComponent<AddRepetativeRotation>();
        Ball = Prefab("Ball", 0.4f, 0.4f);
        Trail(Ball);
        Ball.AddComponent<global::Ball>();
        Mine = MinePrefab<global::Mine>("Mine");
        Lightning = Prefab("Lightning");
        // The bolt graphic is 6 high and raised 3 above the root; its TracePoint child stays at
        // the root.
        var bolt = Gfx(Lightning, "Lightning", 0.8f, 6f, 0, 3);
        bolt.AddComponent<AutoSetSpriteOrder>();
        var trace = Build.Obj("TracePoint", Lightning.transform);
        Lightning.AddComponent<StaticObjectMovmentAndDisable>();
        Build.Add<global::Lightning>(Lightning, ("GFX", bolt), ("tracePoint", trace.transform));
        Devoted = Prefab("Devoted", 0.8f, 1.6f);
        Devoted.AddComponent<global::Devoted>();

        // Boss takes the graphic width and height, the start position and BossDeath's
        // changeBoundry flag; the scream boss starts at (-6, 0).
        BossOne = Boss("ScreamBoss", a.Scream, 2f, 3f, -6f, 0f, true);
        // The crowd uses the CrowdZombie properties, not the boss's own.
        Build.Add<global::BossOne>(BossOne, ("crowdOfZombie", Crowd(a.Crowd)));
        KidBoss = Boss("KidBoss", a.Kid, 1.5f, 2f, -6f, -2f, true);
        // The spit child sits at (0.8, 0.5) relative to the kid boss.
        var spit = Build.Obj("Spit", KidBoss.transform, new Vector3(0.8f, 0.5f, 0));
        Build.SpriteOn(spit, "Spit", 0.5f, 0.5f);
        spit.AddComponent<Spit>();
        Build.Add<global::KidBoss>(KidBoss, ("spit", spit), ("spitFallGroup", SpitFallGroup()));
        Gorilla = Boss("GorillaBoss", a.Gorilla, 2.5f, 2.5f, -5.5f, 0f, true);
        Gorilla.AddComponent<global::Gorilla>();
        Tricycle = Boss("TricycleBoss", a.Tricycle, 2.5f, 2f, -6f, 0f, true);
        // The hand holds the RopeGFX graphic. The Rope child carries a lasso and a line, and the
        // line's RopeScale takes the hand and the lasso as its start and end.
        var hand = Build.Obj("Hand", Tricycle.transform, new Vector3(0.8f, 0.6f, 0));
        var ropeInHand = Build.Obj("RopeGFX", hand.transform);
        Build.SpriteOn(ropeInHand, "RopeInHand", 0.6f, 0.6f);
        ropeInHand.AddComponent<RopeRotateAnimation>();
        var rope = Build.Obj("Rope", Tricycle.transform);
        var lasso = Build.Obj("Lasso", rope.transform);
        Build.SpriteOn(lasso, "Lasso", 0.8f, 0.8f);
        var lassoRope = lasso.AddComponent<Rope>();
        var line = Build.Obj("Line", rope.transform);
        Build.SpriteOn(line, "RopeLine", 3f, 0.1f);
        Build.Add<RopeScale>(line, ("startPos", hand.transform), ("endPos", lasso.transform));
        // scooterZombie points at the Scooter walker built above.
        var tricycle = Build.Add<TricycleBoss>(Tricycle, ("Rope", rope), ("RopeGFX", ropeInHand), ("scooterZombie", Scooter));
        // The inspector's listeners on the boss's death (a clone calls its own rope and boss).
        var onDeath = new UnityEvent();
        onDeath.AddListener(lassoRope.CallPlayerUnstuckIfBossDied);
        onDeath.AddListener(tricycle.killAllScooterZombies);
        // Build.Set puts this event on the BossDeath that Boss added. Listeners run in the order
        // added, so the rope's listener runs before killAllScooterZombies.
        Build.Set(Tricycle.GetComponent<BossDeath>(), "onDeath", onDeath);
        // The foot boss is the only boss that does not change the boundary. It starts 9 above the
        // centre and keeps a StaticObjectMovmentAndDisable with dontDestroy set.
        Foot = Boss("FootBoss", a.Foot, 2f, 3f, 0f, 9f, false);
        var footWarning = Build.Obj("FootWarning", Foot.transform);
        Build.SpriteOn(footWarning, "FootWarning", 2f, 0.8f);
        Build.Add<StaticObjectMovmentAndDisable>(Foot, ("dontDestroy", true));
        Build.Add<FootZombie>(Foot, ("warningSign", footWarning));

        // A 17.8 by 1 strip placed at y 4.4, fading repeatedly with a 0.3 duration from 0.3.
        DiveRainWarning = Prefab("DiveRainWarning", 17.8f, 1f);
        DiveRainWarning.transform.position = new Vector3(0, 4.4f, 0);
        Build.Add<DoRepetativeFade>(DiveRainWarning, ("spriteRenderer", DiveRainWarning.GetComponent<SpriteRenderer>()), ("duration", 0.3f), ("from", 0.3f));

        // Scenery: the sprite sits on its own child so the sorting point can be offset from it.
        GraphicalObject = Prefab("GraphicalObject");
        var offset = Build.Obj("LayerOffset", GraphicalObject.transform);
        // The root has no sprite of its own because Prefab gets no size. The renderer lives on the
        // GFX child, which also carries AutoDisable, and every piece is wired into
        // GraphicalObject.
        var gfx = Build.Obj("GFX", GraphicalObject.transform);
        var autoDisable = gfx.AddComponent<AutoDisable>();
        var order = Build.Add<AutoSetSpriteOrder>(GraphicalObject, ("hasOffset", true), ("parentTransform", GraphicalObject.transform),
            ("offsetTransfrom", offset.transform));
        var scaler = GraphicalObject.AddComponent<AutoScaler>();
        GraphicalObject.AddComponent<StaticObjectMovmentAndDisable>();
        Build.Add<global::GraphicalObject>(GraphicalObject, ("spriteRenderer", gfx.AddComponent<SpriteRenderer>()),
            ("layerOffsetTransfrom", offset.transform), ("GFXTransfrom", gfx.transform), ("autoSpriteOrder", order),
            ("autoScaler", scaler), ("autoDisable", autoDisable));

        // The upgrade items PlayerAttackItems makes on a first choice.
        MineDropper = Item<global::MineDropper>("MineDropper");
        // The full-level mine is its own prefab, built by the same MinePrefab with MineFullLevel
        // in place of Mine.
        Build.Set(MineDropper.GetComponent<global::MineDropper>(), "fullLevelMine", MinePrefab<MineFullLevel>("MineFullLevel"));
        // Bird is not made with Item: it is a graphic prefab whose egg field takes the Egg prefab
        // built earlier.
        Bird = Prefab("Bird");
        Gfx(Bird, "Bird", 0.8f, 0.6f);
        Build.Add<global::Bird>(Bird, ("egg", Egg));
        MolotovDropper = Item<MolotovDopper>("MolotovDropper");
        // The dropper gets the Molotov prefab built earlier.
        Build.Set(MolotovDropper.GetComponent<MolotovDopper>(), "Molotov", Molotov);
        HulaHoop = Prefab("HulaHoop");
        var hoop = Build.Obj("GFX", HulaHoop.transform);
        Build.SpriteOn(hoop, "HulaHoop", 1.5f, 0.4f);
        Build.Add<global::HulaHoop>(HulaHoop, ("GFX", hoop));
        SpikeThrower = Item<SpikerThrower>("SpikeThrower");
        BallShooter = Item<global::BallShooter>("BallShooter");
        // BallShooter gets its placeholder sprite after its component, on the root itself.
        Build.SpriteOn(BallShooter, "BallShooter", 0.5f, 0.5f);
        Drone = Prefab("Drone", 1f, 0.5f);
        Drone.transform.position = new Vector3(0, 3.5f, 0);
        // Two propellers sit 0.4 left and right of the drone body and 0.3 above it, and the body
        // starts at y 3.5; both propellers go to PropellerRotateAnimation.
        var propellers = new[] { Build.Obj("PropellerL", Drone.transform, new Vector3(-0.4f, 0.3f, 0)), Build.Obj("PropellerR", Drone.transform, new Vector3(0.4f, 0.3f, 0)) };
        foreach (var propeller in propellers) Build.SpriteOn(propeller, "Propeller", 0.5f, 0.1f);
        Build.Add<PropellerRotateAnimation>(Drone, ("propillers", propellers));
        // Effects.Missile supplies the drone's "missile" value.
        Build.Add<global::Drone>(Drone, ("missile", Effects.Missile()));
        LightningMaker = Item<global::LightningMaker>("LightningMaker");
        // The fire prefab is local and reachable only through FireTrail's "fire" field; it has an
        // Animator on its root and a collider of radius 0.3.
        var fire = Prefab("Fire", 0.6f, 0.6f);
        fire.AddComponent<Animator>();
        Build.Add<CircleCollider2D>(fire, ("radius", 0.3f));
        fire.AddComponent<StaticObjectMovmentAndDisable>();
        fire.AddComponent<FireTrailObject>();
        FireTrail = Item<global::FireTrail>("FireTrail");
        Build.Set(FireTrail.GetComponent<global::FireTrail>(), "fire", fire);
        BruceThrower = Item<global::BruceThrower>("BruceThrower");
        DevotedDropper = Item<global::DevotedDropper>("DevotedDropper");
        Magnet = Item<global::Magnet>("Magnet");
        // A 3 by 3 sprite with a circle collider of radius 0.5.
        EnergyShield = Prefab("EnergyShield", 3f, 3f);
        Build.Add<CircleCollider2D>(EnergyShield, ("radius", 0.5f));
        EnergyShield.AddComponent<global::EnergyShield>();
    }

    /// <summary>A prefab root, with a placeholder sprite of its name when a size is given.</summary>
    static GameObject Prefab(string name, float w = 0, float h = 0)
    {
        var prefab = World.NewPrefab(name);
        // A zero or negative width gives a bare root; the height is read only when a width is
        // given.
        if (w > 0) Build.SpriteOn(prefab, name, w, h);
        return prefab;
    }

    /// <summary>An animated sprite child (the "GFX" the scripts find with GetComponentInChildren).</summary>
    static GameObject Gfx(GameObject parent, string sprite, float w, float h, float x = 0, float y = 0, string name = "GFX")
    {
        var go = Build.Obj(name, parent.transform, new Vector3(x, y, 0));
        Build.SpriteOn(go, sprite, w, h);
        // Every Gfx child gets an Animator, which MinePrefab later hands to the mine as
        // mineAnimator.
        go.AddComponent<Animator>();
        return go;
    }

    /// <summary>A mine of that kind: its graphic, the blast and the shine it switches between.</summary>
    static GameObject MinePrefab<T>(string name) where T : global::Mine
    {
        // The constraint T : Mine lets Mine and MineFullLevel share this layout: a graphic, an
        // "Explotion" blast and a "Shine" child.
        var mine = Prefab(name);
        var gfx = Gfx(mine, "Mine", 0.6f, 0.3f);
        var blast = Build.Obj("Explotion", mine.transform);
        Build.SpriteOn(blast, "MineExplotion", 2f, 2f);
        var shine = Build.Obj("Shine", mine.transform);
        Build.SpriteOn(shine, "MineShine", 0.6f, 0.3f);
        shine.AddComponent<ShineAnimation>();
        mine.AddComponent<StaticObjectMovmentAndDisable>();
        Build.Add<T>(mine, ("explotion", blast), ("GFX", gfx), ("shine", shine), ("mineAnimator", gfx.GetComponent<Animator>()));
        return mine;
    }

    /// <summary>
    /// A bare "Trail" child with a TrailRenderer, without the CleanTrailRendererOnDisable that
    /// bullet trails get.
    /// </summary>
    static void Trail(GameObject parent) => Build.Obj("Trail", parent.transform).AddComponent<TrailRenderer>();

    /// <summary>
    /// Each call makes a new texture, so every loot slot gets its own instance.
    /// </summary>
    static Texture2D Loot(string name) => new Texture2D(200, 200) { name = name + "Loot" };

    static GameObject Item<T>(string name) where T : Component
    {
        // An empty root carrying only component T.
        var prefab = Prefab(name);
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>A zombie that rushes or follows (EnemyMove) and hits the player on touch.</summary>
    GameObject Walker(string name, EnemyProperties p, float w, float h)
    {
        // This is an instance method because Enemy reads the Coin field. EnemyMove gets the same
        // properties that drive health and game over.
        var root = Prefab(name);
        Gfx(root, name, w, h);
        Enemy(root, p, w / 2);
        Build.Add<EnemyMove>(root, ("Properties", p));
        root.AddComponent<RetargetAndKill>();
        return root;
    }

    // What every killable walker has: depth sorting, a trigger body for bullets and fire, the touch
    // that ends the game (switched off on death) and its health.
    void Enemy(GameObject root, EnemyProperties p, float radius)
    {
        root.AddComponent<AutoSetSpriteOrder>();
        Build.Add<CircleCollider2D>(root, ("isTrigger", true), ("radius", radius));
        // CallGameOver and EnemyDeath share the same EnemyProperties, and EnemyDeath also gets the
        // Coin prefab.
        var touch = Build.Add<CallGameOver>(root, ("Properties", p));
        Build.Add<EnemyDeath>(root, ("properties", p), ("coin", Coin), ("disableThisScriptOnDeath", touch));
    }

    GameObject Thrown(string name, bool isBruce, float damage)
    {
        var prefab = Prefab(name, 0.6f, 0.2f);
        Trail(prefab);
        Build.Add<SpikeAndBruce>(prefab, ("isBruce", isBruce), ("damage", damage));
        return prefab;
    }

    GameObject Boss(string name, EnemyProperties p, float w, float h, float x, float y, bool bossBoundary)
    {
        var boss = Prefab(name);
        boss.transform.position = new Vector3(x, y, 0);
        Gfx(boss, name, w, h);
        boss.AddComponent<AutoSetSpriteOrder>();
        // The trigger radius is half the smaller side, e.g. min(2.5, 2) / 2 = 1 for the tricycle.
        Build.Add<CircleCollider2D>(boss, ("isTrigger", true), ("radius", Mathf.Min(w, h) / 2));
        Build.Add<BossDeath>(boss, ("properties", p), ("coin", Coin), ("changeBoundry", bossBoundary));
        return boss;
    }

    /// <summary>The scream boss's crowd: zombies in a block that follow once the player is near.</summary>
    GameObject Crowd(EnemyProperties p)
    {
        var crowd = Prefab("ZombieCrowd");
        crowd.transform.position = new Vector3(-4, 0, 0);
        var follows = new List<FollowThePlayer>();
        var deaths = new List<EnemyDeath>();
        for (int i = 0; i < 6; i++)
        {
            // Six zombies alternate between x 0 and -1.2 and step down 0.8 each, from y 2 to -2,
            // inside the crowd root at (-4, 0).
            var zombie = Build.Obj("CrowdZombie" + i, crowd.transform, new Vector3(-(i % 2) * 1.2f, 2f - i * 0.8f, 0));
            Gfx(zombie, "CrowdZombie", 0.9f, 1.8f);
            // Each crowd zombie is killable like a walker but moves with FollowThePlayer instead
            // of EnemyMove.
            Enemy(zombie, p, 0.45f);
            follows.Add(zombie.AddComponent<FollowThePlayer>());
            deaths.Add(zombie.GetComponent<EnemyDeath>());
            zombie.AddComponent<RetargetAndKill>();
        }
        // The deaths go in as a list and the followers as an array; index i in each is the same
        // zombie.
        Build.Add<ZombieCrowd>(crowd, ("zombiesDeath", deaths), ("followPlayerScripts", follows.ToArray()));
        return crowd;
    }

    /// <summary>The kid boss's falling spit: spots that warn, then splash where they land.</summary>
    static GameObject SpitFallGroup()
    {
        var group = Prefab("SpitFallGroup");
        var falls = new List<GameObject>();
        // Five fixed spots relative to the group; each Vector2 becomes a position with z 0.
        var spots = new[] { new Vector2(-4, -2), new Vector2(-1, 1), new Vector2(2, -3), new Vector2(4, 0.5f), new Vector2(0, -1) };
        foreach (var spot in spots)
        {
            var fall = Build.Obj("SpitFall", group.transform, spot);
            var warning = Build.Obj("Warning", fall.transform);
            var spit = Gfx(fall, "FallenSpit", 0.8f, 0.5f, 0, 0, "Spit");
            // The spit graphic's StaticObjectMovmentAndDisable targets the whole SpitFall parent
            // through customGameObjectToDisable.
            Build.Add<StaticObjectMovmentAndDisable>(spit, ("customGameObjectToDisable", fall));
            // SpitFall receives the spit's Animator, the warning child with that child's renderer,
            // and the spit graphic.
            Build.Add<SpitFall>(fall, ("animator", spit.GetComponent<Animator>()), ("warningSign", warning), ("spit", spit),
                ("warningSignRenderer", Build.SpriteOn(warning, "SpitWarning", 1f, 0.5f)));
            falls.Add(fall);
        }
        Build.Add<global::SpitFallGroup>(group, ("fallenSpits", falls));
        return group;
    }
}
