/*
 * Drives the gun shop in the scene loaded by Load(1) and checks what it shows, what buying and
 * equipping change, and what survives a Restart. Restart reloads the scene, so any value still
 * found in PlayerData.current afterwards must have been saved. Store purchases fail outside
 * WhileStoresAnswerPaid and succeed inside it. A failed purchase writes a line to the test output,
 * which the tests look for.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : HostTest
{
    [Fact]
    public void ShopBrowsesGunsWithTheirPreviewStatsPricesAndMarks()
    {
        Load(1);
        Run("wait 0.1", "click Shop");
        Assert.Equal("ColtPreview", Sprite("GunImage"));
        // The Tick marks the equipped gun, and Buy is hidden for an owned one. The Colt starts
        // equipped, with 0 coins.
        Assert.True(Picture("Tick").enabled);
        Assert.Null(Find("Buy"));
        Assert.Equal("0", Text("Coins"));

        Run("click Next");
        // One Next shows the Shotgun, which is not owned: its preview, the Feri figure's gun and
        // hand sprites, both prices and the four stat bars.
        Assert.Equal("ShotgunPreview", Sprite("GunImage"));
        Assert.False(Picture("Tick").enabled);
        Assert.Equal("Shotgun", Sprite("FeriGun"));
        Assert.Equal("ShotgunLeftHandShop", Sprite("FeriLeftHand"));
        Assert.Equal("30", Text("PriceInCoin"));
        Assert.Equal("15000", Text("PriceInToman"));
        Assert.Equal(0.15f, Picture("SpeedBar").fillAmount, 3);
        Assert.Equal(0.15f, Picture("DamageBar").fillAmount, 3);
        Assert.Equal(0.06f, Picture("CapacityBar").fillAmount, 3);
        Assert.Equal(4f / 6f, Picture("ReloadBar").fillAmount, 3);
        Assert.NotNull(Find("Buy"));

        Run("click Next", "click Next", "click Next", "click Next", "click Previous");
        Assert.Equal("BazookaPreview", Sprite("GunImage"));
        // Switching to MiniFeri shows its Pistol and dims the Feri tab to half red, while the
        // MiniFeri tab stays at full.
        Run("click MiniFeri");
        Assert.Equal("PistolPreview", Sprite("GunImage"));
        Assert.Equal(0.5f, Picture("Shop/Feri").color.r);
        Assert.Equal(1f, Picture("Shop/MiniFeri").color.r);
    }

    [Fact]
    public void BuyingWithEnoughCoinsTakesThemEquipsTheGunAndSaves()
    {
        Load(1);
        // Coins are added and saved, then the scene restarts, so the shop opens with 100.
        PlayerData.current.AddCoinAndSave(100);
        Restart(1);
        Run("wait 0.1", "click Shop", "click Next", "click Buy");
        var data = PlayerData.current;
        // Worked numbers: 100 - 30 for the Shotgun leaves 70, and the gun is owned, equipped and
        // marked.
        Assert.Equal(70, data.coins);
        Assert.Equal("70", Text("Coins"));
        Assert.Contains("FeriShotgun", data.boughtGunsIds);
        Assert.Equal("FeriShotgun", data.feriGun.ID);
        Assert.True(Picture("Tick").enabled);
        Assert.Null(Find("Buy"));

        // After another restart the coins and the equipped gun are unchanged, so the purchase was
        // saved.
        Restart(1);
        Assert.Equal(70, PlayerData.current.coins);
        Assert.Equal("FeriShotgun", PlayerData.current.feriGun.ID);
    }

    [Fact]
    public void BuyingWithoutEnoughCoinsFailsInTheStoreUnlessPaid()
    {
        Load(1);
        // With 0 coins the buy is refused with a logged failure, and the Buy button stays.
        Assert.Contains("[log] purchase Failed", Run("wait 0.1", "click Shop", "click Next", "click Buy"));
        Assert.Equal(0, PlayerData.current.coins);
        Assert.DoesNotContain("FeriShotgun", PlayerData.current.boughtGunsIds);
        Assert.NotNull(Find("Buy"));
        // Paid through the store, the gun is equipped with no coins taken, and it is still owned
        // after a restart.
        WhileStoresAnswerPaid(() => Run("click Buy"));
        Assert.Equal(0, PlayerData.current.coins);
        Assert.Equal("FeriShotgun", PlayerData.current.feriGun.ID);
        Restart(1);
        Assert.Contains("FeriShotgun", PlayerData.current.boughtGunsIds);
    }

    [Fact]
    public void EquipAndUnequipAreSavedAndUnequipFallsBackToTheFirstGun()
    {
        Load(1);
        // The bow is marked owned in memory only, and two Nexts from the Pistol reach it.
        PlayerData.current.boughtGunsIds.Add("MiniFeriBow");
        Run("wait 0.1", "click Shop", "click MiniFeri", "click Next", "click Next");
        Assert.False(Picture("Tick").enabled);
        Run("click Equip");
        Assert.True(Picture("Tick").enabled);

        Restart(1);
        Assert.Equal("MiniFeriBow", PlayerData.current.miniFeriGun.ID);
        Run("wait 0.1", "click Shop", "click MiniFeri", "click Next", "click Next");
        Assert.True(Picture("Tick").enabled);
        // A second Equip on the equipped gun unequips it.
        Run("click Equip");
        Assert.False(Picture("Tick").enabled);

        Restart(1);
        // Unequipped, the MiniFeri side falls back to the Pistol, while the Feri side keeps the
        // Colt.
        Assert.Equal("MiniFeriPistol", PlayerData.current.miniFeriGun.ID);
        Assert.Equal("FeriColt", PlayerData.current.feriGun.ID);
    }

    [Fact]
    public void BuyingAllGunsFailsUnpaidAndWhenPaidOwnsEveryGunAndHidesTheOffer()
    {
        Load(1);
        Assert.Contains("[log] purchase Failed", Run("wait 0.1", "click Shop", "click BuyAllGuns"));
        // The failed offer leaves only the two starting guns.
        Assert.Equal(2, PlayerData.current.boughtGunsIds.Count);
        WhileStoresAnswerPaid(() => Run("click BuyAllGuns"));
        Assert.Null(Find("AllGunsOffer"));

        Restart(1);
        // Both lists are sorted, so the check does not depend on the order the ids were added in.
        Assert.Equal(Guns.All().Select(g => g.ID).OrderBy(id => id), PlayerData.current.boughtGunsIds.OrderBy(id => id));
        Assert.Equal(1, PlayerPrefs.GetInt("AllGuns"));
        Run("click Shop");
        // Once every gun is owned, the shop can still be browsed, and the offer stays hidden.
        Assert.NotNull(Find("Shop/Next"));
        Assert.Null(Find("AllGunsOffer"));
    }

    [Fact]
    public void MyketPurchaseFailsUnpaidAndWhenPaidGrantsTheGunOrAllGuns()
    {
        // A shop left on the Bazooka, then the menu again: only the new shop's purchase answers.
        Load(1);
        Run("wait 0.1", "click Shop", "click Next", "click Next", "click Next", "click Next", "load 1", "wait 0.1");
        Run("click Shop", "click Next");
        // BuyFromMyket is called directly on the shop's Purchase component rather than through a
        // button.
        var purchase = One<Purchase>();
        purchase.BuyFromMyket("FeriShotgun", ProductKind.Gun);
        // Splitting the output on "FAIL : " and subtracting one counts the failure lines. One line
        // means the earlier shop did not answer as well.
        Assert.Equal(1, output.ToString().Split("FAIL : ").Length - 1);
        Assert.DoesNotContain("FeriShotgun", PlayerData.current.boughtGunsIds);
        WhileStoresAnswerPaid(() =>
        {
            purchase.BuyFromMyket("FeriShotgun", ProductKind.Gun);
            Assert.Equal("FeriShotgun", PlayerData.current.feriGun.ID);
            // The paid gun raises the owned count from the starting two to three, and AllGuns then
            // adds the rest.
            Assert.Equal(3, PlayerData.current.boughtGunsIds.Count);
            purchase.BuyFromMyket("AllGuns", ProductKind.AllGuns);
        });
        Assert.Equal(Guns.All().Length, PlayerData.current.boughtGunsIds.Count);
        Assert.Equal(1, PlayerPrefs.GetInt("AllGuns"));
    }

    static Image Picture(string name) => Find(name).GetComponent<Image>();
}
