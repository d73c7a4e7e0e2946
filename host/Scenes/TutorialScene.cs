/*
 * Builds the tutorial scene by calling RunWorld.Compose in tutorial mode, then adds a guide
 * overlay on the returned HUD and a TutorialFlowManager. The manager gets both guns from Compose,
 * Feri's first, and one line of guide text per step, each under its own field name.
 */
using Make = Build;

/// <summary>
/// Scene 3, Tutorial: the run's world and HUD with the tutorial flow, composed in code.
/// </summary>
public static class TutorialScene
{
    public static void Build()
    {
        var hud = RunWorld.Compose(true, out var guns);
        // The overlay's first child is the guide panel it shows and hides; OK resumes time.
        var overlay = Shared.Ui("TutorialOverlay", hud);
        // The guide panel holds an empty Text label 40 above its centre and the OK button 80
        // below. OK is given no handler here.
        var panel = Shared.Image("Guide", overlay.transform, Make.Sprite("GuidePanel", 8f, 3f));
        Shared.Label("Text", panel.transform, "", 0, 40);
        Shared.Button("OK", panel.transform, null, 0, -80);
        // TutorialOverlay is added only after the panel and its children exist.
        overlay.AddComponent<TutorialOverlay>();
        // The guns come straight from Compose's out list.
        Make.Add<TutorialFlowManager>(Make.Obj("TutorialFlowManager"), ("guns", guns),
            ("moveGuide", "Touch the left half of the screen and drag to move."),
            ("ohhItsZombie", "Oh, it's a zombie!"),
            ("getCloseToKill", "Get close: your guns shoot the closest zombie on each side."),
            ("barIncreaseOnKill", "Each kill fills the upgrade bar; a full bar gives you an item."),
            ("thisIsJell", "This is a jelly zombie: it sticks to you."),
            ("hitJumpButton", "Hit the jump button again and again to shake it off."),
            ("dogeDive", "A dive zombie falls where its mark is: move away!"),
            ("thisWasDiveZombie", "That was a dive zombie."),
            ("watchWarningSigns", "Watch the warning signs: a line of zombies sweeps through."),
            ("thisHugHugIt", "A hug zombie: hug it for a gift."),
            ("thisRichReachIt", "A rich zombie: reach it for coins."),
            ("thisIsBabyBox", "A baby box: pick it up, babies pay at the end of a level."),
            ("finishText", "Well done! Now the real run."));
    }
}
