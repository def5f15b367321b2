// The start: builds the level as its scene would, wires the fields, and plays it with the engine
// stand-in of stubs/. Usage: dotnet run --project example -- SCENE EVENT...
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Starts a fresh scene named by the first argument, or Level1 when there are no arguments; every
// GameObject made below registers itself with this scene.
Engine.LoadScene(args.FirstOrDefault() ?? "Level1");

// Sets the tag before the active flag; an object made inactive gets no Start or Update from
// Engine.Play until it is activated.
GameObject Make(string name, float x = 0, bool active = true, string tag = "Untagged")
{
    var o = new GameObject(name) { tag = tag };
    o.transform.position = new Vector3(x, 0, 0);
    o.SetActive(active);
    return o;
}

var bus = Make("Bus", tag: "Player");
bus.AddComponent<Rigidbody>();
// Kept so that Player-tagged trigger events hand the scripts this bus's own collider instead of a
// new object.
var busCollider = bus.AddComponent<Collider>();
var bus1 = Make("Bus1", 20);
bus1.AddComponent<Rigidbody>();
var failPanel = Make("FailPanel", active: false);
// A crash event reaches this component because SendMessage calls OnCollisionEnter on every
// behaviour of the bus.
var crash = bus.AddComponent<collision>();
crash.slide = Make("DamageBar").AddComponent<Slider>();
crash.failpanel = failPanel;

var park = Make("ParkingTrigger", 30).AddComponent<parking>();
park.park1 = Make("ParkingMarker", 30);
park.player = bus;
park.player1 = bus1;

var passenger = Make("Passenger", -10).AddComponent<Movements>();
passenger.Bus = bus.transform;
passenger.bus1 = bus1.transform;

var pickup = Make("PickupTrigger", 40).AddComponent<soldierpickup>();
pickup.soldier = Make("Soldier", 45);
pickup.reachcube = Make("ReachCube", 35).transform;
pickup.soldierpickup1 = Make("PickupMarker", 40);
pickup.player = bus;
pickup.player1 = bus1;

var vanishing = Make("VanishTrigger", 50).AddComponent<vanish>();
vanishing.soldier1 = Make("Soldier1", 50);
vanishing.soldier2 = Make("Soldier2", 51);
vanishing.soldier3 = Make("Soldier3", 52);

var bomb = Make("BombTrigger", 60).AddComponent<explosion>();
bomb.bomb = Make("Bomb", 60);
bomb.redscreen = Make("RedScreen");
bomb.bombvoice = Make("BombVoice");
bomb.failpanel = failPanel;

var finish = Make("FinishTrigger", 70).AddComponent<complete>();
finish.completelevel = Make("CompletePanel", active: false);

Make("Interstitial").AddComponent<AdmobInterstitial>();

// Maps each event name to the component whose object receives OnTriggerEnter.
var triggers = new Dictionary<string, Component> { ["parking"] = park, ["soldier"] = pickup, ["vanish"] = vanishing, ["bomb"] = bomb, ["finish"] = finish };
GameObject[] shown = { failPanel, finish.completelevel, park.park1, pickup.soldier, pickup.soldierpickup1,
    vanishing.soldier1, vanishing.soldier2, vanishing.soldier3, bomb.bomb, bomb.redscreen, bomb.bombvoice };
string Names(IEnumerable<GameObject> objects) => string.Join(" ", objects.Select(o => o.name));

// The first frame, in which the scripts start.
Engine.Play(Engine.frame);

foreach (var e in args.Skip(1))
{
    // At most two parts: "wait:1.5" gives wait and 1.5, "bomb:Enemy" gives bomb and Enemy, and
    // "crash" stays whole.
    var parts = e.Split(':', 2);
    // A wait without a readable number falls through every branch and is reported as an unknown
    // event.
    if (parts[0] == "wait" && parts.Length == 2 && float.TryParse(parts[1], out var seconds))
        Engine.Play(seconds);
    else if (e == "crash")
        bus.SendMessage("OnCollisionEnter", new Collision());
    else if (triggers.TryGetValue(parts[0], out var trigger))
    {
        // An explicit tag after the colon wins; otherwise vanish defaults to vanished and every
        // other trigger to Player, so "finish:Enemy" uses Enemy and "soldier" uses Player.
        var tag = parts.Length == 2 ? parts[1] : parts[0] == "vanish" ? "vanished" : "Player";
        trigger.gameObject.SendMessage("OnTriggerEnter", tag == "Player" ? busCollider : Make(tag, tag: tag).AddComponent<Collider>());
    }
    else
    {
        Console.WriteLine($"{e}: unknown event");
        // Unknown events print no status line.
        continue;
    }
    // Lazy, so the level1 to level10 keys with a non-zero value are read only when the line below
    // prints.
    var saved = Enumerable.Range(1, 10).Select(n => "level" + n).Where(k => PlayerPrefs.GetInt(k) != 0);
    // Frozen lists the buses whose Rigidbody is kinematic; ads lists every ad shown so far, in
    // order.
    Console.WriteLine($"{e}: bar {crash.slide.value:0.00}, timeScale {Time.timeScale}, active [{Names(shown.Where(o => o.activeInHierarchy))}]" +
        $", frozen [{Names(new[] { bus, bus1 }.Where(b => b.GetComponent<Rigidbody>().isKinematic))}], passenger {passenger.transform.position}" +
        $", soldier {pickup.soldier.transform.position}, saved [{string.Join(" ", saved.Select(k => k + "=" + PlayerPrefs.GetInt(k)))}]" +
        $", ads [{string.Join(", ", AdRecord.Shown)}]");
}
