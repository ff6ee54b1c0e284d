/*
 * Checks the booster gauge, the boost and its double time scale, and the police cars, driving the
 * game through Race and Play. Each test reboots the race with Race.Start, so nothing carries over
 * between them. Crashes and pickups come from Race.Hit, and Race.Watch collects what shows up over
 * time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race's booster and police.</summary>
public class ChaseTests
{
    static readonly string[] TrafficTags = { "Obstacle", "Obstacle_2", "Coin_Car", "Coin_Car_2" };

    /// <summary>
    /// Police cars are matched by their clone name, not by tag.
    /// </summary>
    static bool IsPolice(GameObject o) => new[] { "Police(Clone)", "Ambulance(Clone)", "FireTruck(Clone)" }.Contains(o.name);

    [Fact]
    public void AFullGaugeBoostsForTenSecondsOfScaledTimeAndALowOneOnlyFlashesTheHint()
    {
        Race.Start();
        var booster = Play.Get<ItemManager>().Item[1];
        Race.Hit(booster);
        Assert.True(Play.Live("Gauge_1") && !Play.Live("Gauge_2"));
        // Three booster pickups fill the gauge to its third segment.
        Race.Hit(booster);
        Race.Hit(booster);
        Assert.True(Play.Live("Gauge_2") && Play.Live("Gauge_3"));
        Race.Hit(Race.Traffic[2]);

        // A full gauge boosts at once: the gauge pref drops to 0 and the time scale doubles.
        Play.Do("click Accel.OnClick", "wait 0.017");
        Assert.Equal(0, Play.Pref("Guage"));
        Assert.False(Play.Live("Gauge_1"));
        Assert.True(Play.Live("Flame"));
        Assert.Equal(2f, Time.timeScale);
        Race.Hit(Race.Traffic[0]);
        Assert.Equal(-15f, Race.Fuel, 3);
        Race.Hit(Race.Traffic[6]);
        // Under boost, a single coin car takes the Coin pref to 4.
        Assert.Equal(4, Play.Pref("Coin"));
        var before = Play.Pref("NowScore");
        Play.Do("wait 1");
        Assert.InRange(Play.Pref("NowScore") - before, 100, 120);
        // The waits since the click add up to about 4.85 s here and 5.15 s below. These bracket
        // the five seconds in which ten seconds of scaled time pass at a time scale of 2.
        Play.Do("wait 3.8");
        Assert.Equal(2f, Time.timeScale);
        Play.Do("wait 0.3");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Live("Flame"));

        // With an empty gauge the click only shows AccelButton, for between 0.75 and 0.85 s.
        Play.Do("click Accel.OnClick", "wait 0.75");
        Assert.True(Play.Live("AccelButton"));
        Assert.Equal(0, Play.Pref("BoosterGo"));
        Play.Do("wait 0.1");
        Assert.False(Play.Live("AccelButton"));
    }

    [Fact]
    public void ThreeCrashesBringOnePoliceCarThatHoldsTrafficAndClearsTheStarsWhenItLeaves()
    {
        Race.Start();
        Race.Hit(Race.Traffic[0]);
        Assert.True(Play.Live("Star_1"));
        Race.Hit(Race.Traffic[0]);
        Assert.True(Play.Live("Star_2") && !Play.Live("Star_1"));
        Race.Hit(Race.Traffic[0]);
        Assert.True(Play.Live("Star_3"));
        var first = Race.Watch(1.1);
        Assert.True(Play.Live("Star_11") && Play.Live("Star_22") && Play.Live("Star_33"));
        // Assert.Single with a predicate requires exactly one police object among everything seen
        // in 1.1 s.
        Assert.Single(first, IsPolice);
        var later = Race.Watch(12);
        // Objects first seen after the police arrived include no traffic, so no new traffic spawns
        // while it is on the road.
        Assert.DoesNotContain(later.Except(first), o => TrafficTags.Contains(o.tag));

        // This waits up to 600 frames for the police car to drive off.
        for (int n = 0; n < 600 && Host.Objects.Any(IsPolice); n++) Play.Do("wait 0.017");
        Assert.DoesNotContain(Host.Objects, IsPolice);
        Assert.Equal(0, Play.Pref("Outlaw"));
        Assert.False(Play.Live("Star_11") || Play.Live("Star_3"));
        // After the reset, the next crash counts from 1 again.
        Race.Hit(Race.Traffic[0]);
        Assert.Equal(1, Play.Pref("Outlaw"));
    }

    [Fact]
    public void PoliceCarsAttackWithSignsAndMissilesPlusShotsAndWater()
    {
        Race.Start();
        var cars = Play.Get<PoliceManager>().PoliceCar;
        Object.Instantiate(cars[0], new Vector2(0, 6), Quaternion.identity);
        var seen = Race.Watch(16);
        // Watch gathers objects in a HashSet, so these count distinct sign and missile instances.
        Assert.Equal(14, seen.Count(o => o.name == "DangerSign(Clone)"));
        Assert.Equal(14, seen.Count(o => o.name == "BossMissile(Clone)"));
        Assert.DoesNotContain(Host.Objects, IsPolice);

        Race.Start();
        Object.Instantiate(cars[1], new Vector2(0, 6), Quaternion.identity);
        var truck = Object.Instantiate(cars[2], new Vector2(1, 6), Quaternion.identity);
        seen = Race.Watch(5);
        Assert.Contains(seen, o => o.name == "Plus(Clone)");
        // The angles are truncated to whole degrees, so more than five distinct values means the
        // water is sprayed in a sweep.
        var spray = seen.Where(o => o.name == "Water(Clone)").Select(o => (int)Program.Angle(o.transform)).Distinct();
        Assert.True(spray.Count() > 5);

        Race.Start();
        var fuel = Race.Fuel;
        // Touching the ambulance's Plus prefab moves the needle 10 toward empty and explodes.
        Race.Hit(cars[1].GetComponent<Ambulance>().Plus);
        Assert.Equal(fuel - 10, Race.Fuel, 3);
        Assert.True(Play.Live("Explosion(Clone)"));
    }
}
