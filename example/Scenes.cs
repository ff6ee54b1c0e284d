// The host's part of the engine: builds each scene that the scripts load by name, with the objects
// their fields name. Engine scenes are not written here; art is a blank placeholder, an object
// with nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each Register entry pairs a scene name with a builder that the host runs when that scene loads.
/// All builders share the prefabs table, which Wire reads, so a prefab has to be put in the table
/// before the script that takes it is created.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name becomes a scene built by CarPage, and only "F1" gets extra objects.
    /// </summary>
    public static readonly string[] CarPages =
        { "Small Car", "Normal Car", "Benz", "BMW", "Bugatti", "Lamborghini", "Motorcycle", "F1", "Nokcha" };

    /// <summary>The prefabs of the scene being built, by the name of the fields that take them.</summary>
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static void Register()
    {
        Scene("Menu", MenuScene);
        Scene("Tutorial", () => Script<SceneChange>("SceneChange"));
        // Each foreach iteration has its own page variable, so each lambda builds its own page.
        foreach (var page in CarPages) Scene(page, () => CarPage(page));
        Scene("Coupon", CouponScene);
        Scene("Option", () =>
        {
            Script<BGSelect>("BGSelect");
            Script<SceneChange>("SceneChange");
        });
        Scene("Main", RaceScene);
    }

    /// <summary>
    /// Clearing the table first stops a prefab from an earlier scene, such as the race's "Missile",
    /// from filling a same-named field in the next scene.
    /// </summary>
    static void Scene(string name, Action build) => Host.RegisterScene(name, () =>
    {
        prefabs.Clear();
        build();
    });

    static void MenuScene()
    {
        Script<SceneChange>("SceneChange");
        var bgm = Obj("BGM");
        bgm.AddComponent<AudioSource>();
        bgm.AddComponent<BGM>();
        Explosion();
        // Wire skips array fields because an array is not a UnityEngine.Object, so Obstacles is
        // set here. i runs from 1 to 8: odd i gets the tag "Obstacle" and even i gets
        // "Obstacle_2", so Obstacle_3 gets "Obstacle" and Obstacle_4 gets "Obstacle_2".
        Script<ObstacleAnim>("ObstacleAnim").Obstacles = Enumerable.Range(1, 8)
            .Select(i => Prefab<Obstacle>("Obstacle_" + i, i % 2 == 1 ? "Obstacle" : "Obstacle_2", 0.6f, 1.2f)).ToArray();
    }

    static void CarPage(string page)
    {
        Script<SceneChange>("SceneChange");
        Script<CarSelect>("CarSelect");
        Script<ShoppingSystem>("ShoppingSystem");
        // Chroma, F1 and F1_Rainbow are made before F1Chroma is wired, so Wire's lookup by name
        // has them to find. Chroma and F1_Rainbow start inactive.
        if (page != "F1") return;
        Obj("Chroma").SetActive(false);
        Obj("F1");
        Obj("F1_Rainbow").SetActive(false);
        Script<F1Chroma>("F1Chroma");
    }

    static void CouponScene()
    {
        // Complete is made before Coupon, so Coupon's field can resolve to this inactive object
        // instead of a new one.
        Obj("Complete").SetActive(false);
        Script<Coupon>("Coupon");
        Script<SceneChange>("SceneChange");
    }

    /// <summary>The cars, named as PlayerMovement tests their names, in CarType order.</summary>
    public static readonly string[] Cars =
        { "경차", "중형차", "BMW", "람보르기니", "벤츠", "부가티", "오토바이", "F1", "F1_Rainbow", "Nokcha" };

    static void RaceScene()
    {
        Script<BGSelect>("BGSelect");
        Fade<FadeOut>("FadeOut");
        Explosion();
        foreach (var name in Cars)
        {
            // Every car has the tag "Player", starts at (0, -3) and starts inactive.
            var car = Obj(name, "Player", 0, -3);
            car.SetActive(false);
            car.AddComponent<Rigidbody2D>().linearDamping = 1;
            Box(car, 0.6f, 1.2f, true);
            // The Flame child exists before PlayerMovement is wired, and Within searches the
            // script's own object first, so each car gets its own Flame rather than the first one
            // in the scene.
            Obj("Flame", parent: car.transform);
            Script<PlayerMovement>(car);
        }
        // Each pair maps a field to the object it takes, so the field Noraml gets the car "경차"
        // instead of a new object named Noraml.
        Script<CarChange>("CarChange", ("Noraml", "경차"), ("Normal_Big", "중형차"), ("Lamborghini", "람보르기니"),
            ("Benz", "벤츠"), ("Bugatti", "부가티"), ("Motorcycle", "오토바이"));
        // Both handle scripts share these renames. SmallCar_Handle and NormalCar_Handle both name
        // Normal_Handle, so unless the field is a Transform, the second field finds the object
        // that Wire made for the first.
        var bodies = new[] { ("SmallCar", "경차"), ("NormalCar", "중형차"), ("Benz", "벤츠"), ("Bugatti", "부가티"),
            ("Lamborghini", "람보르기니"), ("Motorcycle", "오토바이"), ("SmallCar_Handle", "Normal_Handle"),
            ("NormalCar_Handle", "Normal_Handle"), ("F1_Rainbow_Handle", "F1_Handle") };
        Script<Handle_Left>("Handle_Left", bodies);
        Script<Handle_Right>("Handle_Right", bodies);
        Script<ObstacleManger>("ObstacleManger").Obstacles = new[]
        {
            Prefab<Obstacle>("Car", "Obstacle", 0.6f, 1.2f), Prefab<Obstacle>("Truck", "Obstacle", 0.7f, 1.6f),
            Prefab<Obstacle>("Bus", "Obstacle_2", 0.7f, 1.8f), Prefab<Obstacle>("Van", "Obstacle_2", 0.6f, 1.3f),
            Prefab<Missile>("Missile", "Obstacle", 0.3f, 0.8f), Prefab<Missile>("Rocket", "Obstacle_2", 0.3f, 0.8f),
            Prefab<CoinCar>("Taxi", "Coin_Car", 0.6f, 1.2f), Prefab<CoinCar>("Gold_Car", "Coin_Car_2", 0.6f, 1.2f),
            Prefab<CoinCar>("Coin_Truck", "Coin_Car", 0.7f, 1.6f),
        };
        // Only scripts created after this line get Pop from the table. A Pop_Effect field wired
        // earlier would get a new empty object instead.
        prefabs["Pop_Effect"] = Prefab<DelPop>("Pop", "Untagged", 0, 0);
        Script<ItemManager>("ItemManager").Item = new[] { Pickup("FuelItem"), Pickup("BoosterItem") };
        // The fields fade and fadeG are both renamed to the Fade child that Fade makes.
        Fade<ScoreManager>("ScoreManager");
        Script<FailureManager>("FailureManager");
        Script<BoosterManager>("BoosterManager");
        Obj("AccelButton").SetActive(false);
        Script<Accel>("Accel");
        Script<ScoreAppear>("ScoreAppear");
        Police();
    }

    /// <summary>PoliceManager with its three cars and their shots.</summary>
    static void Police()
    {
        // The key "Missile" now holds BossMissile. The obstacle Missile prefab is kept only in the
        // Obstacles array, so the two do not clash.
        prefabs["Missile"] = Prefab<BossMissile>("BossMissile", "Untagged", 0.3f, 0.8f);
        prefabs["DangerSign"] = Prefab<SignAttack>("DangerSign", "Untagged", 0, 0);
        prefabs["Plus"] = Prefab<Plus>("Plus", "Plus", 0.5f, 0.5f);
        prefabs["Water"] = Prefab<Water>("Water", "Untagged", 0.3f, 0.3f);
        var truck = Obj("FireTruck");
        var hose = Obj("Hos", parent: truck.transform);
        var nozzle = Obj("Hos_tr", parent: hose.transform);
        // With the nozzle turned 180 degrees, WaterPos at local y -0.6 lies 0.6 above the nozzle
        // in world space.
        nozzle.transform.localRotation = Quaternion.Euler(0, 0, 180);
        Obj("WaterPos", y: -0.6f, parent: nozzle.transform);
        var manager = Script<PoliceManager>("PoliceManager");
        // Police_TR is a Transform, so Wire made it a child of the PoliceManager object at the
        // origin. Local (0, 6) is therefore also world (0, 6).
        manager.Police_TR.localPosition = new Vector3(0, 6);
        // The fire truck is built in the scene with its hose chain and script, and only then made
        // a prefab.
        manager.PoliceCar = new[]
        {
            Prefab<Police>("Police", "Untagged", 0, 0), Prefab<Ambulance>("Ambulance", "Untagged", 0, 0),
            Host.Prefab(Script<FireTruck>(truck).gameObject),
        };
    }

    /// <summary>
    /// The tag and name are the same, the box is a 0.5 by 0.5 trigger, and unlike the other prefabs
    /// it carries a body, with damping 5.
    /// </summary>
    static GameObject Pickup(string tag)
    {
        var pickup = Prefab<Fuel>(tag, tag, 0.5f, 0.5f, true);
        pickup.AddComponent<Rigidbody2D>().linearDamping = 5;
        return pickup;
    }

    /// <summary>The script on an object of that name, with a fade sprite object of its own.</summary>
    static T Fade<T>(string name) where T : MonoBehaviour, new()
    {
        var go = Obj(name);
        Obj("Fade", parent: go.transform);
        return Script<T>(go, ("fade", "Fade"), ("fadeG", "Fade"));
    }

    /// <summary>
    /// Both Menu and Race call this after the table is cleared, so each scene has its own
    /// Explosion_Effect.
    /// </summary>
    static void Explosion() => prefabs["Explosion_Effect"] = Prefab<DelExplosion>("Explosion", "Untagged", 0, 0);

    /// <summary>A prefab with the script and, for a size above zero, a box collider.</summary>
    static GameObject Prefab<T>(string name, string tag, float width, float height, bool trigger = false)
        where T : MonoBehaviour, new()
    {
        // A width of zero, as for Explosion, Pop or Police, leaves the prefab without a collider.
        var go = Obj(name, tag);
        if (width > 0) Box(go, width, height, trigger);
        Script<T>(go);
        return Host.Prefab(go);
    }

    static void Box(GameObject go, float width, float height, bool trigger)
    {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, Transform parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        // The position is set after parenting, so x and y are relative to the parent.
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static T Script<T>(string name, params (string field, string obj)[] renames) where T : MonoBehaviour, new() =>
        Script<T>(Obj(name), renames);

    static T Script<T>(GameObject go, params (string field, string obj)[] renames) where T : MonoBehaviour, new()
    {
        var script = go.AddComponent<T>();
        Wire(script, renames);
        return script;
    }

    /// <summary>
    /// Fills each empty public field with what is named after it, or after its rename: a prefab of
    /// this scene, else an object of the script's own, else one of the scene, else a new one (a
    /// child for a Transform), with the component the field asks for; a clip of that name. A script
    /// that plays clips gets an AudioSource.
    /// </summary>
    static void Wire(MonoBehaviour script, (string field, string obj)[] renames)
    {
        var own = script.gameObject;
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // With no matching rename, FirstOrDefault gives a default tuple whose obj is null, so
            // the field's own name is used.
            var name = renames.FirstOrDefault(r => r.field == f.Name).obj ?? f.Name;
            var type = f.FieldType;
            // This skips fields that already hold a value and fields of other types, such as
            // arrays, numbers or strings.
            if (f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
            if (type == typeof(AudioClip))
            {
                f.SetValue(script, new AudioClip(name));
                continue;
            }
            // Prefabs from the table go only to GameObject fields.
            if (type == typeof(GameObject) && prefabs.TryGetValue(name, out var prefab))
            {
                f.SetValue(script, prefab);
                continue;
            }
            // The lookup order is the script's own descendants, then, except for a Transform, the
            // first scene object of that name, then a new object. A Transform field's new object
            // becomes a child of the script's object.
            var go = Within(own, name) ?? (type == typeof(Transform) ? null : Host.Objects.FirstOrDefault(o => o.name == name))
                ?? Obj(name, parent: type == typeof(Transform) ? own.transform : null);
            // A GameObject field takes the object itself. Any other field takes the object's
            // component of that type, which is added if it is missing.
            f.SetValue(script, type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type));
        }
        // Only one AudioSource is added, however many clip fields there are, and only if the
        // object has none.
        if (script.GetType().GetFields().Any(f => f.FieldType == typeof(AudioClip)) && own.GetComponent<AudioSource>() == null)
            own.AddComponent<AudioSource>();
    }

    /// <summary>The object so named among the root's children and theirs.</summary>
    static GameObject Within(GameObject root, string name)
    {
        // The search is depth-first in child order: each child is checked before its own
        // descendants, and the first match wins.
        for (int i = 0; i < root.transform.childCount; i++)
        {
            var child = root.transform.GetChild(i).gameObject;
            var found = child.name == name ? child : Within(child, name);
            if (found != null) return found;
        }
        return null;
    }
}
