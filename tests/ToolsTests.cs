/*
 * Checks the tool objects of scene 4: the vehicle store buttons, and developer helpers that write
 * gun data, sum gun prices, move a test object, place a boundary, rename objects and fire at
 * enemies. The store buttons are clicked unpaid first and then again inside WhileStoresAnswerPaid.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolsTests : HostTest
{
    [Fact]
    public void CodelessShopButtonsFailUnpaidAndWhenPaidFillAddGasAndSetThePremiumSkin()
    {
        Load(4);
        var vehicle = Object.FindObjectOfType<Vehicle>();
        var skin = vehicle.GetComponent<SpriteRenderer>();
        // Unpaid, the three buttons leave gas at 0 and the skin at default, and the premium
        // failure is the logged line checked.
        Assert.Contains("[log] Purchase of premium failed", Run("click Gas", "click InfiniteGas", "click Premium"));
        Assert.Equal(0, vehicle.gas);
        Assert.Equal("CarDefault", skin.sprite.name);
        WhileStoresAnswerPaid(() =>
        {
            // Paid, Gas adds 1, InfiniteGas sets 5, and a later Gas leaves 5.
            Run("click Gas");
            Assert.Equal(1, vehicle.gas);
            Run("click InfiniteGas");
            Assert.Equal(5, vehicle.gas);
            Run("click Gas");
            Assert.Equal(5, vehicle.gas);
            Run("click Premium");
        });
        Assert.Equal("CarPremium", skin.sprite.name);
    }

    [Fact]
    public void DeveloperToolsWriteSumMoveClampRenameAndFire()
    {
        Load(4);
        Run("wait 3");
        // After 3 s, gunInfo.json in dataDir lists the Bazooka, with a price written as a string.
        string info = File.ReadAllText(Path.Combine(dataDir, "gunInfo.json"));
        Assert.Contains("\"FeriBazooka\"", info);
        Assert.Contains("\"35000\"", info);
        var prices = Object.FindObjectOfType<CalulateTheTotalGunPrices>();
        // The two totals are read from private fields of the price tool.
        Assert.Equal(120000f, (float)Build.Get(prices, "feriToman"));
        Assert.Equal(50000f, (float)Build.Get(prices, "miniFeriToman"));

        var mover = Find("SpeedTest").transform;
        Assert.Equal(3f, mover.position.x, 1);
        // The label shows the mover's x, and space sends the mover back to about 0.
        Assert.Equal("distance : " + mover.position.x, Find("Distance").GetComponent<Text>().text);
        Run("press space", "wait 0.02");
        Assert.True(mover.position.x < 0.05f);

        // Kept 3/10 of the half-extent in from the corner, less half the 1x1 sprite.
        Vector2 corner = Camera.main.ScreenToWorldPoint(new Vector2(673, 378));
        var bounded = Find("OldBoundry").transform.position;
        Assert.Equal(0.7f * corner.x - 0.5f, bounded.x, 2);
        Assert.Equal(0.7f * corner.y - 0.5f, bounded.y, 2);

        // Unnamed objects have been renamed, and the Tree has lost its AutoSetName component.
        Assert.Null(Find("Unnamed"));
        Assert.Null(Find("Tree").GetComponent<AutoSetName>());

        // The enemies' summed health must be under 200 after the waits, which is what this test
        // checks of the firing tool.
        Assert.True(Object.FindObjectsOfType<EnemyDeath>().Sum(e => e.health) < 200);
    }
}
