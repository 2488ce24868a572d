/*
 * Checks the truck shop and vehicle selection through a scripted Game seeded with a saved cash
 * amount. A buying call must charge the price, save a per-truck flag and swap the Buy button for
 * Play, or show the out-of-cash panel when the cash is short. A second Run on the same Game after
 * quit checks that the saved values survive a restart.
 */
using Xunit;

public class ShopTests
{
    [Fact]
    public void SavedCashBuysTruckOneAndLastsAfterARestart()
    {
        // The 4.2-second wait gets past the opening scene first. Buying truck one takes 5000 from
        // 30000, and after quit the same Game runs again from the saved values, so the new cash
        // and firstLocked=1 must persist.
        var game = new Game("playerCash=30000").Run("wait 4.2", "load shop", "look", "call vehicleLockManager unlockVehicleONE", "quit");
        Assert.Equal("Canvas/Cash: text \"30000\"", game.Shown("Canvas/Cash"));
        game.Run("wait 4.2", "load shop", "look");
        Assert.Equal("Canvas/Cash: text \"25000\"", game.Shown("Canvas/Cash"));
        Assert.Equal("PlayerPrefs playerCash=25000 firstLocked=1", game.Line("PlayerPrefs"));
        Assert.NotNull(game.Shown("Canvas/Trucks/Truck1/Play"));
        Assert.Null(game.Shown("Canvas/Trucks/Truck1/Buy"));
        Assert.Null(game.Shown("Canvas/Trucks/Truck1/Price"));
        Assert.NotNull(game.Shown("Canvas/Trucks/Truck2/Buy"));
        Assert.Null(game.Shown("Canvas/Trucks/Truck2/Play"));
    }

    [Fact]
    public void TrucksTwoToFourShowPlayOnceBoughtAndOnReopening()
    {
        // Buying trucks two to four spends all 50000, and the state must hold both right after
        // buying and after the shop is reloaded.
        var game = new Game("playerCash=50000").Run("wait 4.2", "load shop", "call vehicleLockManager unlockVehicleTWO",
            "call vehicleLockManager unlockVehicleThird", "call vehicleLockManager unlockVehicleForth", "look", "load shop", "look");
        for (int look = 0; look < 2; look++)
        {
            Assert.Equal("Canvas/Cash: text \"0\"", game.Shown("Canvas/Cash", look));
            for (int truck = 2; truck <= 4; truck++)
            {
                Assert.NotNull(game.Shown("Canvas/Trucks/Truck" + truck + "/Play", look));
                Assert.Null(game.Shown("Canvas/Trucks/Truck" + truck + "/Buy", look));
            }
        }
        Assert.Equal("PlayerPrefs playerCash=0 secondLocked=1 thirdLocked=1 forthLocked=1", game.Line("PlayerPrefs"));
    }

    [Fact]
    public void TooLittleCashShowsTheOutOfCashPanelAndChargesNothing()
    {
        // 24999 is too little for truck four, so no cash is taken and the out-of-cash panel
        // replaces the truck list; backToSelection then brings the list back.
        var game = new Game("playerCash=24999").Run("wait 4.2", "load shop", "call vehicleLockManager unlockVehicleForth", "look",
            "call vehicleLockManager backToSelection", "look");
        Assert.NotNull(game.Shown("Canvas/OutOfCash", 0));
        Assert.Null(game.Shown("Canvas/Trucks", 0));
        Assert.Equal("Canvas/Cash: text \"24999\"", game.Shown("Canvas/Cash", 0));
        Assert.Equal("PlayerPrefs playerCash=24999", game.Line("PlayerPrefs"));
        Assert.Null(game.Shown("Canvas/OutOfCash"));
        Assert.NotNull(game.Shown("Canvas/Trucks/Truck4/Buy"));
    }

    [Fact]
    public void SelectionShowsOneVehicleAndWrapsBothWays()
    {
        // Selection starts on Vehicle1: one right goes to 2, two more rights wrap from 3 back to
        // 1, and left wraps from 1 to 3, so there are three vehicles.
        var game = new Game().Run("load shop", "call SelectionManager moveRight", "look Vehicles/", "call SelectionManager moveRight",
            "call SelectionManager moveRight", "look Vehicles/", "call SelectionManager moveLeft", "look Vehicles/",
            "call SelectionManager backToMain", "look");
        // Entries 1 and 2 of each look are the single shown vehicle and its description; entry 3
        // being the time scale line shows that nothing else matched.
        Assert.Equal(new[] { "Canvas/Vehicles/Vehicle2", "Canvas/Vehicles/Description2: text \"Heavy truck: strong and steady\"" }, game.Look(0)[1..3]);
        Assert.Equal(new[] { "Canvas/Vehicles/Vehicle1", "Canvas/Vehicles/Description1: text \"Light truck: quick and easy to park\"" }, game.Look(1)[1..3]);
        Assert.Equal(new[] { "Canvas/Vehicles/Vehicle3", "Canvas/Vehicles/Description3: text \"Trailer truck: long and hard to turn\"" }, game.Look(2)[1..3]);
        Assert.StartsWith("time scale", game.Look(2)[3]);
        Assert.Equal("scene startMenu (1)", game.Look()[0]);
    }
}
