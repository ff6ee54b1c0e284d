/*
 * Drives the menu, tutorial, car pages, shop, coupon, option and music screens through scripted
 * clicks, typing and waits, then checks the active scene, saved prefs and visible objects. Each
 * test starts from Play.Boot, optionally seeded with prefs such as Tutorial1 or Coin.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu, tutorial, car pages, shop, coupons, options and music.</summary>
public class PagesTests
{
    [Fact]
    public void MenuOpensTheTutorialFirstThenTheCarPagesAndItsOtherScenes()
    {
        Play.Boot();
        // Without a Tutorial1 seed, Game_Start opens the tutorial instead of the car pages.
        Play.Do("click SceneChange.Game_Start", "wait 0.2");
        Assert.Equal("Tutorial", Host.Scene);
        Play.Do("click SceneChange.Nomore", "click SceneChange.Exit");
        Play.Again();
        Play.Do("click SceneChange.Option", "wait 0.2");
        Assert.Equal("Option", Host.Scene);
        Play.Do("click SceneChange.Coupon", "wait 0.2");
        Assert.Equal("Coupon", Host.Scene);
        Play.Again();
        // Game_Start now lands on Small Car rather than Tutorial, so the earlier Nomore click is
        // remembered across Play.Again.
        Play.Do("click SceneChange.Game_Start", "wait 0.2");
        Assert.Equal("Small Car", Host.Scene);
    }

    [Fact]
    public void CarPagesMoveBetweenPagesAndOnlyABoughtCarStartsTheRace()
    {
        Play.Boot(("Tutorial1", 1));
        Play.Do("click SceneChange.Game_Start", "wait 0.2");
        foreach (var page in Scenes.CarPages)
        {
            // Maps each page to its button name: Small Car uses Small_Change, Normal Car uses
            // Normal_Change, and any other page uses its own name, such as F1_Change.
            Play.Do($"click SceneChange.{(page == "Small Car" ? "Small" : page == "Normal Car" ? "Normal" : page)}_Change", "wait 0.2");
            Assert.Equal(page, Host.Scene);
        }
        // The Lamborghini is not bought, so the lock text appears at 0.9 s and is gone by 1.1 s,
        // while the scene and CarType stay unchanged.
        Play.Do("click CarSelect.Lamborghini", "wait 0.9");
        Assert.True(Play.Live("Locked_Text"));
        Play.Do("wait 0.2");
        Assert.False(Play.Live("Locked_Text"));
        Assert.Equal("Nokcha", Host.Scene);
        Assert.Equal(0, Play.Pref("CarType"));
        Play.Do("click CarSelect.Normal", "wait 0.1");
        Assert.Equal(1, Play.Pref("CarType"));
        Assert.Equal("Main", Host.Scene);
    }

    [Fact]
    public void ShopSellsWhatTheBalancePaysForAndResetRefillsIt()
    {
        Play.Boot(("Tutorial1", 1), ("Coin", 900));
        Play.Do("click SceneChange.Game_Start", "wait 0.2", "click ShoppingSystem.BuyBMW", "wait 0.1");
        // 900 minus the BMW price leaves 100, so the BMW costs 800.
        Assert.Equal(100, Play.Pref("Coin"));
        Assert.Equal(1, Play.Pref("BuyBMW"));
        Assert.False(Play.Live("BMWLock") || Play.Live("BMWB"));
        Assert.True(Play.Live("DonePurchase"));
        Assert.Equal("100", Host.Find("CoinText").GetComponent<Text>().text);
        // With only 100 coins the Benz purchase is refused, so the balance, the flag and both lock
        // objects stay as they were.
        Play.Do("click ShoppingSystem.BuyBenz", "wait 0.1");
        Assert.Equal(100, Play.Pref("Coin"));
        Assert.Equal(0, Play.Pref("BuyBenz"));
        Assert.True(Play.Live("BenzLock") && Play.Live("BenzB"));

        Play.Do("click ShoppingSystem.Reset", "wait 0.1");
        Assert.Equal("100000", Host.Find("CoinText").GetComponent<Text>().text);
        Assert.True(Play.Live("BMWLock"));
        // Without a wait, the purchase must complete during the click itself. 100000 minus 97500
        // is an F1 price of 2500.
        Play.Do("click ShoppingSystem.BuyF1");
        Assert.Equal(97500, Play.Pref("Coin"));
        Assert.Equal(1, Play.Pref("BuyF1"));
    }

    [Fact]
    public void EachCouponPaysOnceAndAWrongOneNothing()
    {
        Play.Boot(("Tutorial1", 1));
        // An unrecognised pin grants nothing and shows no Complete panel.
        Play.Do("click SceneChange.Coupon", "wait 0.2", "type CouponPin 1234", "wait 0.1", "type CouponPin", "wait 0.1");
        Assert.False(Play.Live("Complete"));
        // The same pin is entered twice with a blank entry between, but the coins rise only once,
        // to 200.
        Play.Do("type CouponPin 35354444", "wait 0.1", "type CouponPin", "wait 0.1", "type CouponPin 35354444", "wait 0.1");
        Assert.Equal(200, Play.Pref("Coin"));
        Assert.True(Play.Live("Complete"));
        Play.Do("type CouponPin 78859460", "wait 0.1", "type CouponPin 800800800800800", "wait 0.1");
        // Together the two pins add 10000 on top of the earlier 200.
        Assert.Equal(10200, Play.Pref("Coin"));
        Play.Do("type CouponPin 6243557788", "wait 0.1", "type CouponPin 2144565411", "wait 5.1");
        Assert.Equal(1, Play.Pref("BuyNokcha"));
        Assert.Equal(1, Play.Pref("F1Rainbow"));
        // After 5.1 s the Complete panel has hidden itself again.
        Assert.False(Play.Live("Complete"));
    }

    [Fact]
    public void OptionsPickTheBackgroundAndTheRainbowPaint()
    {
        Play.Boot(("Tutorial1", 1), ("BuyF1", 1), ("F1Rainbow", 1));
        Play.Do("click SceneChange.Option", "wait 0.2", "click BGSelect.BG2V", "wait 0.1");
        // The new background shows only after Option is loaded again. The current screen still
        // shows BG1.
        Assert.True(Play.Live("BG1"));
        Play.Do("click SceneChange.Option", "wait 0.2");
        Assert.False(Play.Live("BG1"));
        Assert.True(Play.Live("BG2"));

        Play.Do("click SceneChange.F1_Change", "wait 0.2");
        Assert.True(Play.Live("Chroma") && Play.Live("F1"));
        // Choosing rainbow saves F1_Chroma and replaces the plain F1 model with F1_Rainbow.
        Play.Do("click F1Chroma.OnRainbow", "wait 0.1");
        Assert.Equal(1, Play.Pref("F1_Chroma"));
        Assert.True(Play.Live("F1_Rainbow"));
        Assert.False(Play.Live("F1"));
    }

    [Fact]
    public void MusicPlaysInTheMenuAndGoesOnToTheCarPage()
    {
        Play.Boot(("Tutorial1", 1));
        Play.Do("wait 0.1");
        var music = Host.Find("BGM").GetComponent<AudioSource>();
        Assert.Equal(0.5f, music.volume);
        Play.Do("click SceneChange.Game_Start", "wait 0.2");
        Assert.Equal("Small Car", Host.Scene);
        // Same AudioSource instance after the scene change, so the music object persists between
        // scenes.
        Assert.Same(music, Host.Find("BGM")?.GetComponent<AudioSource>());
        Assert.Equal(0.5f, music.volume);

        // Muted, then back in the menu: still the one music object, still muted.
        PlayerPrefs.SetInt("BGM", 1);
        Application.LoadLevel("Menu");
        Play.Do("wait 0.1");
        // Only active objects with a BGM component are counted, so a second copy created by
        // reloading Menu fails here.
        Assert.Single(Host.Objects, o => o.activeInHierarchy && o.GetComponent<BGM>() != null);
        Assert.Equal(0f, music.volume);
    }
}
