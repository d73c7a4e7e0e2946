using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Make = Build;

/// <summary>
/// Scene 4, Tools: the developers' test bench (gun price tools, a speed test, the old boundary, the
/// auto-namer, a missile launcher with targets) and the codeless shop with its vehicle.
/// </summary>
public static class ToolsScene
{
    public static void Build()
    {
        // The screen's bottom-left corner at the world origin: OldBoundryScript takes screen point (673, 378) for the
        // positive corner of its bounds.
        var camera = Shared.MainCamera();
        camera.transform.position = new Vector3(camera.orthographicSize * camera.aspect, camera.orthographicSize, -10);
        Shared.AudioManager();
        Make.Obj("UniversalSpeed").AddComponent<UniversalSpeed>();
        Make.Obj("Targeter").AddComponent<Targeter>();
        Make.Add<UniversalPool>(Make.Obj("UniversalPool"), ("missile", Effects.Missile()), ("explotionObject", Effects.Explosion()));

        Make.Add<Factor>(Make.Obj("Factor"), ("guns", Guns.All()));
        Make.Add<CalulateTheTotalGunPrices>(Make.Obj("GunPrices"), ("feriGuns", Guns.Feri.ToArray()), ("miniFeriGuns", Guns.MiniFeri.ToArray()));

        var canvas = Shared.Canvas("Canvas").transform;
        var distance = Shared.Ui("Distance", canvas, -700, 450).AddComponent<Text>();
        var timer = Shared.Ui("Timer", canvas, -700, 400).AddComponent<Text>();
        var mover = Make.Obj("SpeedTest");
        Make.SpriteOn(mover, "SpeedTest", 0.5f, 0.5f);
        Make.Add<MoveSpeedUnityTest>(mover, ("speed", 1f), ("xPos", distance), ("elapsedTime", timer));

        var bounded = Make.Obj("OldBoundry", null, new Vector3(50, 50, 0));
        Make.SpriteOn(bounded, "Box", 1f, 1f);
        bounded.AddComponent<OldBoundryScript>();

        var unnamed = Make.Obj("Unnamed", null, new Vector3(-3, -3, 0));
        Make.SpriteOn(unnamed, "Tree", 1f, 2f);
        unnamed.AddComponent<AutoSetName>();

        Make.Obj("ObjectWanter", null, new Vector3(-6, 0, 0)).AddComponent<ObjectWanter>();
        var properties = ScriptableObject.CreateInstance<EnemyProperties>();
        properties.name = "TargetProperties";
        properties.health = 100;
        Target("Target1", new Vector3(3, 1, 0), properties);
        Target("Target2", new Vector3(5, -1, 0), properties);

        var vehicle = Make.Obj("Vehicle", null, new Vector3(0, -3, 0));
        var skin = Make.SpriteOn(vehicle, "CarDefault", 2f, 1f);
        Make.Add<Vehicle>(vehicle, ("skinRenderer", skin), ("skins", new[] { skin.sprite, Make.Sprite("CarPremium", 2f, 1f) }));
        var console = Shared.Label("Console", canvas, "", 500, 400);
        var shop = Make.Add<CodelessShop>(Make.Obj("CodelessShop"), ("vehicle", vehicle), ("consoleText", console));
        // The codeless store buttons: each buys its product, and a completed purchase updates the shop.
        var store = new CodelessStore(shop, ("gas", ProductType.Consumable), ("infinite_gas_monthly", ProductType.Subscription),
            ("premium", ProductType.NonConsumable));
        Shared.Button("Gas", canvas, () => store.Buy("gas"), 500, 300);
        Shared.Button("InfiniteGas", canvas, () => store.Buy("infinite_gas_monthly"), 500, 200);
        Shared.Button("Premium", canvas, () => store.Buy("premium"), 500, 100);
    }

    // A missile target: an enemy that scores no kill and drops no coin.
    static void Target(string name, Vector3 position, EnemyProperties properties)
    {
        var target = Make.Obj(name, null, position);
        var body = Make.Obj("Body", target.transform);
        Make.SpriteOn(body, "Zombie", 0.8f, 1.6f);
        body.AddComponent<Animator>();
        Make.Add<EnemyDeath>(target, ("properties", properties), ("addToKillCounter", false));
    }
}
