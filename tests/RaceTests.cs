/*
 * Plays whole races through the Race and Play helpers and asserts on what the scene shows and on
 * the PlayerPrefs values. Each test starts from a fresh PlayerPrefs file. Prefs passed to
 * Race.Start unlock paid cars, and the chosen CarSelect button picks the car. Positions, angles
 * and texts are read after fixed waits, so the asserted ranges depend on those timings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The race: car choice, steering, traffic, crashes, pickups, score and game over.</summary>
public class RaceTests
{
    [Fact]
    public void ThePickedCarAloneDrivesWithItsWheelAndTheMusicStops()
    {
        // The BuyBMW pref has to be set for the BMW button to start the race with that car.
        Race.Start("BMW", ("BuyBMW", 1));
        Assert.Equal("BMW", Race.Car.name);
        Assert.Single(Host.Objects, o => o.tag == "Player" && o.activeInHierarchy);
        Assert.True(Play.Live("BMW_Handle"));
        Assert.False(Play.Live("Normal_Handle"));
        // The race mutes the BGM; after a restart the car pages set it back to 0.5.
        Assert.Equal(0f, Host.Find("BGM").GetComponent<AudioSource>().volume);

        Race.Start("F1", ("BuyF1", 1), ("F1_Chroma", 1));
        // With F1_Chroma set, the F1 button brings the car named F1_Rainbow.
        Assert.Equal("F1_Rainbow", Race.Car.name);
        Assert.True(Play.Live("F1_Handle"));
    }

    [Fact]
    public void HandlesTurnTheCarAndMoveItNoFurtherThanTheRoad()
    {
        Race.Start();
        // After 0.3 s of holding the handle, the car is partway left. After 2.3 s it is held at
        // -2.1, the road's left edge, with the car and the wheel both turned 31 degrees.
        Play.Do("press Handle_Left", "wait 0.3");
        Assert.InRange(Race.Car.transform.position.x, -2.09f, -0.01f);
        Play.Do("wait 2");
        Assert.Equal(-2.1f, Race.Car.transform.position.x, 3);
        Assert.Equal(31f, Program.Angle(Race.Car.transform), 2);
        Assert.Equal(31f, Program.Angle(Host.Find("Normal_Handle").transform), 2);
        Play.Do("release Handle_Left", "press Handle_Right", "wait 3");
        Assert.Equal(2.1f, Race.Car.transform.position.x, 3);
        Assert.Equal(-31f, Program.Angle(Race.Car.transform), 2);
    }

    [Fact]
    public void TrafficFallsFromTheTopAndExplodesOnTheCar()
    {
        Race.Start();
        Play.Do("wait 0.4");
        // After 0.4 s the only clone is the first traffic car, which starts between y 3 and 6.
        var first = Host.Objects.Single(o => o.name.EndsWith("(Clone)"));
        var y = first.transform.position.y;
        Assert.InRange(y, 3f, 6f);
        Play.Do("wait 0.1");
        Assert.True(first.transform.position.y < y);
        // A car placed at y -5.5 is still there after one frame but removed within 0.05 s more, so
        // traffic that has passed the car is cleaned up.
        var passing = Object.Instantiate(Race.Traffic[2], new Vector2(2f, -5.5f), Quaternion.identity);
        Play.Do("wait 0.017");
        Assert.Contains(passing, Host.Objects);
        Play.Do("wait 0.05");
        Assert.DoesNotContain(passing, Host.Objects);

        Race.Hit(Race.Traffic[0]);
        Assert.True(Play.Live("Explosion(Clone)"));
        // The explosion lasts more than 0.767 s but less than 0.867 s after the hit's frame.
        Play.Do("wait 0.75");
        Assert.True(Play.Live("Explosion(Clone)"));
        Play.Do("wait 0.1");
        Assert.False(Play.Live("Explosion(Clone)"));
    }

    [Fact]
    public void ObstaclesCostFuelAndRaiseTheWantedLevelWhileCoinCarsPay()
    {
        Race.Start();
        Race.Hit(Race.Traffic[0]);
        // From full at -10, one obstacle moves the needle to -20 and raises Outlaw to 1.
        Assert.Equal(-20f, Race.Fuel, 3);
        Assert.Equal(1, Play.Pref("Outlaw"));
        Race.Hit(Race.Traffic[6]);
        Race.Hit(Race.Traffic[7]);
        Assert.Equal(3, Play.Pref("Coin"));
        Assert.Equal("3", Host.Find("CoinText").GetComponent<Text>().text);
    }

    [Fact]
    public void PickupsFallEveryFifteenSecondsAndRefillFuelOrTheGauge()
    {
        Race.Start();
        var fuel = Play.Get<ItemManager>().Item[0];
        var booster = Play.Get<ItemManager>().Item[1];
        Race.Hit(Race.Traffic[2]);
        Race.Hit(Race.Traffic[2]);
        // The two earlier hits lower the fuel so that the refills can be seen: the first brings
        // the needle to -15 and the second back to full at -10.
        Race.Hit(fuel);
        Assert.Equal(-15f, Race.Fuel, 3);
        Race.Hit(fuel);
        Assert.Equal(-10f, Race.Fuel, 3);
        // The gauge pref stops at 3; a fourth booster leaves it at 3.
        foreach (var gauge in new[] { 1, 2, 3, 3 })
        {
            Race.Hit(booster);
            Assert.Equal(gauge, Play.Pref("Guage"));
        }

        // No pickup appears in the first 14.7 s of waiting, but one does by 14.9 s.
        Play.Do("wait 14.7");
        Assert.DoesNotContain(Host.Objects, o => o.tag == "FuelItem" || o.tag == "BoosterItem");
        Play.Do("wait 0.2");
        Assert.Contains(Host.Objects, o => o.tag == "FuelItem" || o.tag == "BoosterItem");
    }

    [Fact]
    public void EmptyFuelEndsTheRunWithTheBoardAndRestartGoesBackToTheCarPages()
    {
        Race.Start();
        Play.Do("wait 1.2");
        // After 1.2 s the distance reads 6 m.
        Assert.Equal("6 m", Host.Find("ScoreText").GetComponent<Text>().text);
        while (Host.Objects.Any(o => o.tag == "Player" && o.activeInHierarchy)) Race.Hit(Race.Traffic[2]);
        Assert.True(Play.Live("Explosion(Clone)"));
        Play.Do("wait 2");
        Assert.Equal("6", Host.Find("NowScore").GetComponent<Text>().text);
        Assert.Equal("6", Host.Find("BestScore").GetComponent<Text>().text);
        Assert.True(Play.Live("ScoreBoard"));
        // Play.Count matches whole output lines, so the failure sound is played exactly once.
        Assert.Equal(1, Play.Count("sound: FailureSfx"));

        Play.Do("click ScoreManager.Restart");
        Assert.True(Play.Live("Fade"));
        Play.Do("wait 0.5");
        Assert.Equal("Small Car", Host.Scene);
        Assert.Equal(0.5f, Host.Find("BGM").GetComponent<AudioSource>().volume);
        Play.Do("click CarSelect.Normal", "wait 0.5");
        while (Host.Objects.Any(o => o.tag == "Player" && o.activeInHierarchy)) Race.Hit(Race.Traffic[2]);
        Play.Do("wait 0.1");
        // The shorter second run scores 2, while BestScore keeps the earlier 6.
        Assert.Equal("2", Host.Find("NowScore").GetComponent<Text>().text);
        Assert.Equal("6", Host.Find("BestScore").GetComponent<Text>().text);
    }
}
