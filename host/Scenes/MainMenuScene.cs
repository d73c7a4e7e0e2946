/*
 * Builds the main menu scene in code. It first makes the objects that run beside the menu: audio,
 * PlayerData seeded with each character's first gun, ads, menu music, the frame-rate helpers and
 * the camera. It then makes one canvas holding the main, settings and shop panels.
 * MainMenuSetAndCommands is given the three panels and supplies the click handlers for the main
 * menu's buttons and for both Back buttons. BuildShop wires GunPreview to every widget it drives
 * and returns it, and the Purchase object made last receives it as gunShop. The order of creation
 * matters because a component's Awake runs as soon as it is added to an active object.
 */
using System.Collections.Generic;
using UnityEngine;
using Make = Build;

/// <summary>
/// Scene 1, MainMenu: the persistent managers, the music, and the menu, settings and shop canvases
/// with their buttons wired as the inspector would.
/// </summary>
public static class MainMenuScene
{
    /// <summary>
    /// The address the settings panel's Site button hands to SettingPannel.OpenWebAdress.
    /// </summary>
    public const string SiteAddress = "https://example.com/zombie-runner";

    public static void Build()
    {
        // Both lists hold GunData. Index 0 is each character's default gun, used both here for
        // PlayerData and later by the shop.
        var feri = Guns.Feri;
        var miniFeri = Guns.MiniFeri;
        Shared.AudioManager();
        // PlayerData gets each character's starting gun, plus an array of both default ids with
        // Feri's first.
        Make.Add<PlayerData>(Make.Obj("PlayerData"), ("feriGun", feri[0]), ("miniFeriGun", miniFeri[0]),
            ("defualtGunsId", new[] { feri[0].ID, miniFeri[0].ID }));
        // Unlike the run's AdManager in RunWorld, this one is given no wallet or game-over
        // manager.
        Make.Obj("AdManager").AddComponent<AdManager>();
        // With isSoundNotMusic false, Shared.Music is played as music rather than as a sound.
        Make.Add<PlayAAudioClip>(Make.Obj("MenuMusic"), ("soundName", Shared.Music), ("isSoundNotMusic", false));
        var fps = Make.Obj("FrameRate");
        fps.AddComponent<FrameRate>();
        fps.AddComponent<TargetFPS>();
        fps.AddComponent<IfItsBuildDisablePlease>();
        Shared.MainCamera();

        var canvas = Shared.Canvas("Canvas").transform;
        var mainMenu = Shared.Ui("MainMenu", canvas);
        mainMenu.AddComponent<AddCanvasAnimation>();
        var settings = Shared.Ui("Settings", canvas);
        var shop = Shared.Ui("Shop", canvas);
        // Made after the three canvases, so they wake (PlayerData finds the shop's GunPreview) before it hides two of them.
        var menu = Make.Obj("MenuCommands").AddComponent<MainMenuSetAndCommands>();
        // The three panels reach MainMenuSetAndCommands before any of its handlers is bound to a
        // button below.
        Make.Set(menu, "mainMenu", mainMenu);
        Make.Set(menu, "settingMenu", settings);
        Make.Set(menu, "shop", shop);

        Shared.Image("Background", mainMenu.transform, Make.Sprite("MenuBackground", 19.2f, 10.8f));
        // The four buttons stand in one column at x 0, 100 apart, from Play at y 100 down to Exit
        // at y -200. The method groups bind to this one menu instance.
        Shared.Button("Play", mainMenu.transform, menu.Play, 0, 100);
        Shared.Button("Setting", mainMenu.transform, menu.Setting, 0, 0);
        Shared.Button("Shop", mainMenu.transform, menu.Shop, 0, -100);
        Shared.Button("Exit", mainMenu.transform, menu.Exit, 0, -200);

        // SettingPannel sits on the settings panel itself. Its two toggle buttons stand at x -200
        // and 200, y 100, and each gets a Check image as a child, which the panel receives as
        // musicCheck and soundCheck.
        var pannel = settings.AddComponent<SettingPannel>();
        var music = Shared.Button("Music", settings.transform, pannel.______MusicButton, -200, 100);
        var sound = Shared.Button("Sound", settings.transform, pannel.______SoundButton, 200, 100);
        Make.Set(pannel, "musicCheck", Shared.Image("Check", music.transform, Make.Sprite("Check", 0.4f, 0.4f)));
        Make.Set(pannel, "soundCheck", Shared.Image("Check", sound.transform, Make.Sprite("Check", 0.4f, 0.4f)));
        // The lambda captures pannel and passes it the constant on each click.
        Shared.Button("Site", settings.transform, () => pannel.OpenWebAdress(SiteAddress), 0, -50);
        // Back sits top-left at (-800, 450) and shows "Back" rather than its object name. The
        // shop's Back uses the same spot and the same handler.
        Shared.Button("SettingBack", settings.transform, menu.RetrunToMainMenu, -800, 450, "Back");

        // The shop is built after the settings panel. The GunPreview it returns must exist before
        // Purchase below is given it.
        var preview = BuildShop(shop.transform, menu, feri, miniFeri);
        // BazarPurchase receives every gun from Guns.All(), not only the two defaults.
        Make.Add<BazarPurchase>(Make.Obj("BazarPurchase"), ("guns", Guns.All()));
        Make.Add<Purchase>(Make.Obj("Purchase"), ("gunShop", preview));
    }

    /// <summary>
    /// Puts GunPreview on the shop panel and hands it every widget it drives: the two character
    /// tabs, the preview image, four stat bars, the price and coin labels, each character's body
    /// with its gun and left-hand images, paging, buy and equip controls, and the all-guns offer.
    /// </summary>
    static GunPreview BuildShop(Transform shop, MainMenuSetAndCommands menu, List<GunData> feri, List<GunData> miniFeri)
    {
        var p = shop.gameObject.AddComponent<GunPreview>();
        Make.Set(p, "feriGuns", feri);
        Make.Set(p, "miniFeriGuns", miniFeri);
        // The tab buttons' Image components, not the buttons themselves, go to feriHeader and
        // miniFeriHeader.
        Make.Set(p, "feriHeader", Shared.Button("Feri", shop, p.SwitchToFeri, -300, 450).GetComponent<UnityEngine.UI.Image>());
        Make.Set(p, "miniFeriHeader", Shared.Button("MiniFeri", shop, p.SwitchToMiniFeri, 300, 450, "Mini Feri").GetComponent<UnityEngine.UI.Image>());
        // previewImage starts with no sprite.
        Make.Set(p, "previewImage", Shared.Image("GunImage", shop, null, 0, 250));
        // The four stat bars share the 3 × 0.3 Bar sprite and stack at x 500 from y 200 down to y
        // 50, 50 apart. The trailing true is the same flag RunWorld passes for its bar fills.
        Make.Set(p, "speed", Shared.Image("SpeedBar", shop, Make.Sprite("Bar", 3f, 0.3f), 500, 200, true));
        Make.Set(p, "damage", Shared.Image("DamageBar", shop, Make.Sprite("Bar", 3f, 0.3f), 500, 150, true));
        Make.Set(p, "capacity", Shared.Image("CapacityBar", shop, Make.Sprite("Bar", 3f, 0.3f), 500, 100, true));
        Make.Set(p, "reloadSpeed", Shared.Image("ReloadBar", shop, Make.Sprite("Bar", 3f, 0.3f), 500, 50, true));
        // Both price labels start empty, at x -150 and 150 on y -150.
        Make.Set(p, "priceTextInCoin", Shared.Label("PriceInCoin", shop, "", -150, -150));
        Make.Set(p, "priceTextInToman", Shared.Label("PriceInToman", shop, "", 150, -150));
        // The coin count label is a child of the coin image at (800, 450), so it moves with it.
        var coins = Shared.Image("CoinTotal", shop, Make.Sprite("Coin", 0.5f, 0.5f), 800, 450);
        Make.Set(p, "coinText", Shared.Label("Coins", coins.transform, ""));

        // Each character body holds gun and left-hand images with no sprite. The default left-hand
        // sprites are handed over separately as defualtFeriLeftHand and defualtMiniFeriLeftHand.
        var feriBody = Shared.Image("FeriCharacter", shop, Make.Sprite("FeriBody", 2f, 4f), -600, 0).transform;
        Make.Set(p, "feriGun", Shared.Image("FeriGun", feriBody, null));
        Make.Set(p, "feriLeftHand", Shared.Image("FeriLeftHand", feriBody, null));
        Make.Set(p, "defualtFeriLeftHand", Make.Sprite("FeriLeftHand", 0.5f, 0.2f));
        var miniBody = Shared.Image("MiniFeriCharacter", shop, Make.Sprite("MiniFeriBody", 1.5f, 3f), -350, 0).transform;
        Make.Set(p, "miniFeriGun", Shared.Image("MiniFeriGun", miniBody, null));
        Make.Set(p, "miniFeriLeftHand", Shared.Image("MiniFeriLeftHand", miniBody, null));
        Make.Set(p, "defualtMiniFeriLeftHand", Make.Sprite("MiniFeriLeftHand", 0.4f, 0.15f));

        // The < and > buttons sit at x -250 and 250, on either side of the preview image at (0,
        // 250).
        Shared.Button("Previous", shop, p.PreviousGun, -250, 250, "<");
        Shared.Button("Next", shop, p.NextGun, 250, 250, ">");
        // The Buy button is a child of BuyFrame, and the frame itself goes in as buyButtonImage.
        var buyFrame = Shared.Image("BuyFrame", shop, Make.Sprite("BuyFrame", 2.6f, 1f), 0, -250);
        Make.Set(p, "buyButtonImage", buyFrame);
        Make.Set(p, "buyButton", Shared.Button("Buy", buyFrame.transform, p.Buy));
        var equip = Shared.Button("Equip", shop, p.OnToggleButtonClicked, 0, -350);
        // The equip toggle's Tick sits 100 to the right of the button's centre.
        Make.Set(p, "tickImage", Shared.Image("Tick", equip.transform, Make.Sprite("Tick", 0.4f, 0.4f), 100, 0));

        // The all-guns offer is its own panel at (700, -350) and carries
        // PreferenceCheckForEnableNess.
        var offer = Shared.Ui("AllGunsOffer", shop, 700, -350);
        offer.AddComponent<PreferenceCheckForEnableNess>();
        Shared.Button("BuyAllGuns", offer.transform, p.BuyAllGuns, 0, 0, "All guns");
        Shared.Button("ShopBack", shop, menu.RetrunToMainMenu, -800, 450, "Back");
        return p;
    }
}
