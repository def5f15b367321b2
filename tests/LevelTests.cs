/*
 * Unit tests for the level's scripts: each builds a few objects, plays frames with Engine.Play and
 * reports triggers and crashes through SendMessage, then asserts on active objects, time scale,
 * kinematic buses, positions, saved levels and the ad record. The constructor resets the static
 * engine, prefs and ad record before each test. Most setups play one frame first so Start runs
 * before any event is sent. Frame counts are rounded, so durations such as 0.9 s and 0.1 s add up
 * to exact 64-frame seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its few objects and wires them as the level's scene would. The engine's state is
/// static, so these run one at a time, each in a fresh scene.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before each one.
    /// </summary>
    public LevelTests()
    {
        Engine.LoadScene("Level1");
        PlayerPrefs.DeleteAll();
        AdRecord.Clear();
    }

    static GameObject Make(string name, float x = 0, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, 0, 0);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Frozen needs the Rigidbody, and Enter hands the scripts the Collider.
    /// </summary>
    static GameObject Bus(string tag = "Player", float x = 0)
    {
        var bus = Make("Bus", x);
        bus.tag = tag;
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<Collider>();
        return bus;
    }

    static bool Frozen(GameObject bus) => bus.GetComponent<Rigidbody>().isKinematic;

    /// <summary>What Unity's physics reports when an object with this tag enters the trigger.</summary>
    static void Enter(Component trigger, string tag = "Player") =>
        trigger.gameObject.SendMessage("OnTriggerEnter", Bus(tag).GetComponent<Collider>());

    /// <summary>
    /// Player is tagged Player at x 10 and player1 Untagged at x 20; the passenger test depends on
    /// these positions.
    /// </summary>
    static parking Parking()
    {
        var trigger = Make("Parking").AddComponent<parking>();
        trigger.park1 = Make("ParkingMarker");
        trigger.player = Bus(x: 10);
        trigger.player1 = Bus("Untagged", 20);
        return trigger;
    }

    [Fact]
    public void Collision_FiveCrashesEmptyTheBarAndFailTheLevel()
    {
        var bus = Bus();
        var crash = bus.AddComponent<collision>();
        crash.slide = Make("DamageBar").AddComponent<Slider>();
        crash.failpanel = Make("FailPanel", active: false);
        Engine.Play(Engine.frame);
        // The final assertion expects only the playmode1 banner to be up, so this gameplay banner
        // must be gone after failing.
        admob.Admob.Instance().showBannerRelative(new admob.AdSize(468, 60), admob.AdPosition.TOP_CENTER, 0, "gameplay");

        // Four crashes are not enough: after a second, time still runs and the fail panel stays
        // hidden.
        for (int i = 0; i < 4; i++) bus.SendMessage("OnCollisionEnter", new Collision());
        Engine.Play(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(crash.failpanel.activeInHierarchy);

        bus.SendMessage("OnCollisionEnter", new Collision());
        Engine.Play(1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(crash.failpanel.activeInHierarchy);
        Assert.Equal(new[] { "playmode1" }, AdRecord.Banners);
        // xUnit's Single with a value counts only matching entries, so the banner records may also
        // be in the list.
        Assert.Single(AdRecord.Shown, "StartApp");
    }

    static explosion Bomb()
    {
        var trigger = Make("BombTrigger").AddComponent<explosion>();
        trigger.bomb = Make("Bomb");
        trigger.redscreen = Make("RedScreen");
        trigger.bombvoice = Make("BombVoice");
        trigger.failpanel = Make("FailPanel", active: false);
        // Plays one frame so Start has run before the tests enter the trigger.
        Engine.Play(Engine.frame);
        return trigger;
    }

    static GameObject[] Shown(explosion trigger) => new[] { trigger.bomb, trigger.redscreen, trigger.bombvoice }.Where(o => o.activeInHierarchy).ToArray();

    [Fact]
    public void Explosion_PlayerSetsOffTheBombAndFailsALittleLater()
    {
        var trigger = Bomb();
        // An Untagged object sets off nothing, even after two seconds.
        Enter(trigger, "Untagged");
        Engine.Play(2);
        Assert.Empty(Shown(trigger));
        Assert.False(trigger.failpanel.activeInHierarchy);

        Enter(trigger);
        Assert.Equal(3, Shown(trigger).Length);
        // 0.9 s rounds to 58 frames, just under a second; the 0.1 s after it adds 6, so the panel
        // appears at exactly 64 frames.
        Engine.Play(0.9f);
        Assert.False(trigger.failpanel.activeInHierarchy);
        Engine.Play(0.1f);
        Assert.True(trigger.failpanel.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "AdMob banner playmode1", "Heyzap default", "Unity Ads" }, AdRecord.Shown);
    }

    [Fact]
    public void Explosion_ShowsStartAppOnlyWhenHeyzapAndUnityAdsAreNotReady()
    {
        var trigger = Bomb();
        // Showing these uses up the Heyzap and Unity Ads loads of the first frame, so at failure
        // neither is ready and StartApp is shown.
        HZInterstitialAd.show("default");
        Advertisement.Show();
        Enter(trigger);
        Engine.Play(1);
        Assert.Equal(new[] { "Heyzap default", "Unity Ads", "AdMob banner playmode1", "StartApp" }, AdRecord.Shown);
    }

    [Theory]
    [InlineData("Level3", 1)]
    [InlineData("Menu", 0)]
    public void Complete_FinishPausesAndSavesTheLevelOfItsScene(string scene, int saved)
    {
        // Reloading sets the scene name for this case; the sum below checks that no other level
        // key is saved.
        Engine.LoadScene(scene);
        var finish = Make("Finish").AddComponent<complete>();
        finish.completelevel = Make("CompletePanel", active: false);
        Engine.Play(Engine.frame);

        // Pause and panel come at once, before any further frame.
        Enter(finish);
        Assert.Equal(0, Time.timeScale);
        Assert.True(finish.completelevel.activeInHierarchy);
        Engine.Play(1);
        Assert.Equal(saved, PlayerPrefs.GetInt("level3"));
        Assert.Equal(saved, Enumerable.Range(1, 10).Sum(n => PlayerPrefs.GetInt("level" + n)));
        Assert.Single(AdRecord.Shown, "StartApp");
    }

    [Fact]
    public void Parking_FreezesBothBusesForSixSecondsOnce()
    {
        var trigger = Parking();
        Engine.Play(Engine.frame);
        Enter(trigger);
        Assert.False(trigger.park1.activeInHierarchy);
        Assert.True(parking.reached);
        // 5.9 s is 378 frames and 0.1 s is 6 more, so the buses stay frozen until 384 frames, six
        // seconds, have passed.
        Engine.Play(5.9f);
        Assert.True(Frozen(trigger.player) && Frozen(trigger.player1));
        Engine.Play(0.1f);
        Assert.False(Frozen(trigger.player) || Frozen(trigger.player1));

        Enter(trigger);
        Assert.False(Frozen(trigger.player) || Frozen(trigger.player1));
    }

    [Fact]
    public void Movements_PassengerWalksToTheBusesOnceParked()
    {
        var trigger = Parking();
        var passenger = Make("Passenger").AddComponent<Movements>();
        passenger.Bus = trigger.player.transform;
        passenger.bus1 = trigger.player1.transform;
        Engine.Play(1);
        // Nothing moves before the parking trigger is entered.
        Assert.Equal(0, passenger.transform.position.x);

        Enter(trigger);
        Engine.Play(1);
        Assert.Equal(4, passenger.transform.position.x, 3);
        Engine.Play(5);
        Assert.Equal(10 + 2 * Engine.frame, passenger.transform.position.x, 3);
    }

    [Fact]
    public void SoldierPickup_SoldierWalksToTheCubeAndVanishesAfterSixSeconds()
    {
        var trigger = Make("PickupTrigger").AddComponent<soldierpickup>();
        trigger.soldier = Make("Soldier");
        trigger.reachcube = Make("ReachCube", 10).transform;
        trigger.soldierpickup1 = Make("PickupMarker");
        trigger.player = Bus();
        // Both buses are tagged Player here, unlike in Parking, and both are expected frozen
        // during the walk.
        trigger.player1 = Bus();
        Engine.Play(Engine.frame);
        Assert.False(trigger.soldier.activeInHierarchy);

        Enter(trigger);
        Engine.Play(1);
        Assert.Equal(2, trigger.soldier.transform.position.x, 3);
        Assert.True(Frozen(trigger.player) && Frozen(trigger.player1));
        Engine.Play(2);
        Assert.False(Frozen(trigger.player) || Frozen(trigger.player1));

        // The second entry, three seconds in, freezes neither bus; three seconds later soldier and
        // marker are both hidden.
        Enter(trigger);
        Assert.False(Frozen(trigger.player));
        Engine.Play(3);
        Assert.False(trigger.soldier.activeInHierarchy || trigger.soldierpickup1.activeInHierarchy);
    }

    [Fact]
    public void Vanish_OnlyAVanishedObjectHidesTheSoldiers()
    {
        var trigger = Make("VanishTrigger").AddComponent<vanish>();
        var soldiers = new[] { trigger.soldier1 = Make("Soldier1"), trigger.soldier2 = Make("Soldier2"), trigger.soldier3 = Make("Soldier3") };
        Engine.Play(Engine.frame);
        Enter(trigger);
        Assert.All(soldiers, s => Assert.True(s.activeInHierarchy));
        // Only an object tagged vanished hides the three soldiers; the Player entry above left
        // them shown.
        Enter(trigger, "vanished");
        Assert.All(soldiers, s => Assert.False(s.activeInHierarchy));
    }

    [Fact]
    public void AdmobInterstitial_ShowsThePluginsInterstitialOnceLoaded()
    {
        Make("Interstitial").AddComponent<AdmobInterstitial>();
        // Within one second the plugin's interstitial is expected to be loaded and shown exactly
        // once.
        Engine.Play(1);
        Assert.Single(AdRecord.Shown, "Android interstitial");
    }
}
