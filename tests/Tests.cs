/*
 * xUnit facts that each build a Level, drive it with Play commands and check substrings of its
 * State text and values in PlayerPrefs. PlayerPrefs is static and lives on between tests, so most
 * tests clear it through New before building the level, while the scene is cleared by the Level
 * constructor itself.
 */
using UnityEngine;
using Xunit;

public class Tests
{
    static Level New(int money)
    {
        PlayerPrefs.DeleteAll();
        return new Level(money);
    }

    [Fact]
    public void ShopOpensWithSavedWeapons()
    {
        PlayerPrefs.DeleteAll();
        // Only weapon 2 is seeded, so the test expects weapon 0 saved by the start and Shotgun
        // alone shown locked.
        PlayerPrefs.SetInt("WEAPON_NO_2", 1);
        var s = new Level(100).State();
        Assert.Equal(1, PlayerPrefs.GetInt("WEAPON_NO_0"));
        Assert.Contains("items: Pistol equipped, Shotgun locked, Rifle equipped", s);
        Assert.Contains("buy button hidden", s);
    }

    [Fact]
    public void BuyingTakesMoneyAndIsSaved()
    {
        var l = New(100);
        Assert.Contains("selected Shotgun, price 100, fills 0.8 0.4 0.2 0.5\nbuy button shown", l.Play("select 1"));
        var s = l.Play("buy");
        Assert.Contains("money 0", s);
        Assert.Contains("buy button hidden", s);
        Assert.Equal(1, PlayerPrefs.GetInt("WEAPON_NO_1"));
        // Prefs are not cleared here, so this second level reads the purchase kept in memory
        // without any call to Save.
        Assert.Contains("Shotgun equipped", new Level(0).State());
    }

    [Fact]
    public void TooLittleMoneyOpensPackagesUntilClosed()
    {
        var l = New(150);
        l.Play("select 2");
        // 150 is below the Rifle's 250, so the test expects the money unchanged, the panel shown
        // and nothing saved.
        Assert.Contains("money 150\nselected Rifle, price 250, fills 0.6 0.3 0.15 0.5\nbuy button shown, money packages shown\nitems: Pistol equipped, Shotgun locked, Rifle locked", l.Play("buy"));
        Assert.Equal(0, PlayerPrefs.GetInt("WEAPON_NO_2"));
        Assert.Contains("money packages hidden", l.Play("close"));
    }

    [Fact]
    public void PickupsAreOnlyForTheFPSPlayer()
    {
        var l = New(100);
        l.Play("touch gun Bob");
        Assert.Contains("weapons 0, ammo 0\nin level: weapon pickup True, ammo pickup True", l.Play("touch ammo Bob"));
        l.Play("touch gun FPS Player");
        Assert.Contains("weapons 0 1, ammo 30\nin level: weapon pickup False, ammo pickup False", l.Play("touch ammo FPS Player"));
    }

    [Fact]
    public void TransportButtonShowsForThePlayerAndMovesIt()
    {
        var l = New(100);
        Assert.Contains("transport button shown", l.Play("stay Player"));
        Assert.Contains("transport button hidden", l.Play("stay Enemy"));
        l.Play("stay Player");
        Assert.Contains("transport button hidden", l.Play("leave"));
        l.Play("stay Player");
        Assert.Contains("player at (50, 0, 50)", l.Play("go"));
    }

    [Fact]
    public void ClickDestroysTheNearestEnemyUntilTheCrateBlocks()
    {
        var l = New(100);
        var s = l.Play("click");
        // 384 and 284 are 800/2 − 16 and 600/2 − 16 under the stub's fixed screen; the first click
        // removes Enemy 20 and the third leaves Enemy 80 behind the crate at 60.
        Assert.Contains("crosshair drawn at (384, 284, 32, 32)\ncursor locked True\nremaining: Enemy 40, Enemy 80, Crate", s);
        l.Play("click");
        Assert.Contains("remaining: Enemy 80, Crate", l.Play("click"));
    }
}
