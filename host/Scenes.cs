// The objects of each scene the scripts need, with the scripts on them, as the engine's scenes hold
// them. Art and models are not written: objects are empty but for what the scripts use.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    public static void Register()
    {
        // These names must match the strings passed to LoadScene; Engine.Frame looks the pending
        // name up here and prints that it couldn't be loaded when it is missing.
        Engine.scenes["Main Menu"] = MainMenuScene;
        // A scene of the full game whose script is not part of this code: it loads empty.
        Engine.scenes["Car Selection"] = () => { };
        Engine.scenes["Level Selection"] = LevelSelectionScene;
        Engine.scenes["Game Play"] = GamePlayScene;
    }

    /// <summary>
    /// Every new GameObject starts at the scene's root, and SetParent then moves it under the
    /// parent; an object set inactive here hides itself and its whole subtree from Engine.Objects,
    /// so its scripts get no Awake, Start or Update and Find cannot see it.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    /// <summary>An object with a collider, that others can touch.</summary>
    static GameObject Body(string name, Transform parent, string tag = "Untagged", bool active = true)
    {
        GameObject g = Obj(name, parent, active, tag);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static void MainMenuScene()
    {
        GameObject menu = Obj("MainMenu");
        menu.AddComponent<AudioSource>();
        // The script is added before its fields are set, which is fine because Engine.Frame calls
        // Awake and Start only after the whole builder has returned.
        MainMenu script = menu.AddComponent<MainMenu>();
        Transform canvas = Obj("Canvas").transform;
        script.playBtn = Obj("Play", canvas);
        script.playBtn.AddComponent<AudioSource>();
        // Loading and BlackPanel start inactive and are shown only when the script activates them.
        script.Loading = Obj("Loading", canvas, false);
        script.blackPanel = Obj("BlackPanel", canvas, false);
        script.carselectBtn = Obj("CarSelect", canvas).AddComponent<Button>();
    }

    static void LevelSelectionScene()
    {
        GameObject scene = Obj("LevelSelection");
        scene.AddComponent<AudioSource>();
        LevelSelection script = scene.AddComponent<LevelSelection>();
        Transform canvas = Obj("Canvas").transform;
        script.levels = Obj("Levels", canvas).transform;
        Transform list = Obj("List", script.levels).transform;
        // Fifteen level buttons, "Level 0" to "Level 14", all locked, each with a hidden Marker as
        // its only child.
        for (int i = 0; i < 15; i++)
        {
            GameObject button = Obj("Level " + i, list);
            button.AddComponent<Button>().interactable = false;
            Obj("Marker", button.transform, false);
        }
        // Play starts locked.
        script.playbtn = Obj("Play", canvas).AddComponent<Button>();
        script.playbtn.interactable = false;
        script.Loading = Obj("Loading", canvas, false);
        script.UnlockPanel = Obj("UnlockPanel", canvas, false);
        script.mypoints = Obj("Points", canvas).AddComponent<Text>();
    }

    static void GamePlayScene()
    {
        GameObject manager = Obj("GameManager");
        manager.AddComponent<AudioSource>();
        GameManager gm = manager.AddComponent<GameManager>();
        gm.Camera = Obj("Camera");
        gm.Camera.AddComponent<RCC_Camera>();
        // Level i gets 120 + 10·i seconds: level 0 has 120 and level 14 has 260.
        gm.LevelTimes = Enumerable.Range(0, 15).Select(i => 120f + 10 * i).ToArray();

        Transform ui = Obj("Canvas").transform;
        // Each panel is an inactive child of the Canvas.
        GameObject Panel(string name) => Obj(name, ui, false);
        gm.timertxt = Obj("Timer", ui).AddComponent<Text>();
        gm.skipbtn = Obj("Skip", ui);
        gm.CraneControls = Enumerable.Range(0, 4).Select(i => Obj("Control " + i, ui)).ToArray();
        // Each of the four crane controls gets an Image that starts disabled.
        foreach (GameObject control in gm.CraneControls) control.AddComponent<Image>().enabled = false;
        gm.ParkImgFill = Panel("ParkMeter");
        // The park meter starts empty; fillAmount is clamped to 0..1.
        gm.ParkImgFill.AddComponent<Image>().fillAmount = 0;
        gm.TaskPanel = Panel("TaskPanel");
        gm.PausePanel = Panel("PausePanel");
        gm.controlsPanel = Panel("ControlsPanel");
        gm.skipPanel = Panel("SkipPanel");
        gm.ExtraTimePanel = Panel("ExtraTimePanel");
        gm.gameoverpanel = Panel("GameOver");
        gm.levelUpPanel = Panel("LevelUp");
        // Next and Earnings sit under the inactive LevelUp panel, so they stay out of play until
        // it is shown.
        gm.nextbtn = Obj("Next", gm.levelUpPanel.transform);
        gm.Earnings = Obj("Earnings", gm.levelUpPanel.transform).AddComponent<Text>();
        gm.RateUs1 = Panel("RateUs1");
        gm.RateUs2 = Panel("RateUs2");
        gm.RateUs3 = Panel("RateUs3");
        gm.loading = Panel("Loading");
        gm.blackPanel = Panel("BlackPanel");

        // The prefabs, kept as the engine keeps assets: not in play until a copy is made.
        Transform assets = Obj("Assets", null, false).transform;
        // Each vehicle is a tagged body with a Rigidbody and a car controller, created under
        // Assets.
        GameObject Vehicle(string name, string tag = "Untagged")
        {
            GameObject vehicle = Body(name, assets, tag);
            vehicle.AddComponent<Rigidbody>();
            vehicle.AddComponent<RCC_CarControllerV3>();
            return vehicle;
        }
        // The LookAt arrow sits on a child of the vehicle and starts hidden unless active is
        // passed; only the crane's arrow starts shown.
        void Arrow(string name, GameObject vehicle, bool active = false) => Obj(name, vehicle.transform, active).AddComponent<LookAt>();

        GameObject crane = Vehicle("Crane", "Crane");
        Arrow("Arrow", crane, true);
        // The bucket hangs at the end of Boom, Arm and Hook; it has a collider tagged Bucket and a
        // hidden Load under it.
        GameObject bucket = Body("Bucket", Obj("Hook", Obj("Arm", Obj("Boom", crane.transform).transform).transform).transform, "Bucket");
        Obj("Load", bucket.transform, false);
        gm.cranes = new[] { crane };

        GameObject truck = Vehicle("Truck", "Truck");
        truck.AddComponent<FollowPoints>();
        Obj("Mud", Obj("MudAnim", truck.transform, false).transform).AddComponent<Animator>();
        Arrow("FollowArrow", truck);
        Obj("Arrow", truck.transform, false); // a marker over the truck; its guide arrow is FollowArrow
        Obj("Cement", truck.transform, false);
        // The truck's hidden Load sits under polySurface1, not directly under the truck.
        Obj("Load", Obj("polySurface1", truck.transform).transform, false);
        // Zone is a touchable child that carries the truck's Conditioner.
        Body("Zone", truck.transform).AddComponent<Conditioner>();
        gm.trucks = new[] { truck };

        GameObject digger = Vehicle("Digger");
        digger.AddComponent<Animator>();
        digger.AddComponent<DiggerChecker>();
        digger.AddComponent<DiggerAnimCheck>();
        // The Soil under Scoop starts shown.
        Obj("Soil", Obj("Scoop", digger.transform).transform);
        Arrow("FollowArrow", digger);
        gm.diggers = new[] { digger };

        gm.ForkLift = Vehicle("ForkLift");
        Arrow("Arrow", gm.ForkLift);
        Body("Fork", gm.ForkLift.transform).AddComponent<ForkConditioner>();

        gm.Roller = Vehicle("Roller");
        gm.Roller.AddComponent<RollerConditioner>();
        Arrow("Arrow", gm.Roller);

        gm.L10Truck = Vehicle("L10Truck", "Truck");
        // Both park points are hidden, End-tagged bodies with colliders.
        Body("ParkPoint1", gm.L10Truck.transform, "End", false);
        Body("ParkPoint2", gm.L10Truck.transform, "End", false);

        gm.L11Truck = Vehicle("L11Truck", "Truck");
        gm.L11Truck.AddComponent<FollowPoints>();
        Arrow("Arrow", gm.L11Truck);

        gm.L1Truck = Vehicle("L1Truck", "Truck");
        RCC_CarControllerV3 controller = gm.L1Truck.GetComponent<RCC_CarControllerV3>();
        // The chained assignment turns off both the controller's canControl flag and the component
        // itself.
        controller.canControl = controller.enabled = false;
        Obj("dummyCrain", gm.L1Truck.transform, false);
        Obj("Cube", gm.L1Truck.transform);
        Arrow("Arrow", gm.L1Truck);
        GameObject ramp = Body("Ramp", gm.L1Truck.transform);
        ramp.AddComponent<L1park>();
        Obj("Marker", ramp.transform);
        Obj("Light", ramp.transform);

        // The parking spot is a touchable prefab with its own Conditioner, kept under Assets like
        // the vehicles.
        gm.parkingSpot = Body("Spot", assets);
        gm.parkingSpot.AddComponent<Conditioner>();
        gm.ConCrete = Obj("ConCrete", assets);
        Body("Checker", gm.ConCrete.transform).AddComponent<ConCreteChecker>();
        Obj("Pile", gm.ConCrete.transform);
        gm.SmallStones = Obj("Stones", assets);

        // The levels: each child sits at the index the scripts reach it by.
        gm.levels = Obj("Levels").transform;
        Transform[] level = Enumerable.Range(0, 15).Select(i => Obj("Level " + i, gm.levels, false).transform).ToArray();
        GameObject Child(int n, string name, bool active = true, string tag = null)
        {
            GameObject child = tag == null ? Obj(name, level[n], active) : Body(name, level[n], tag, active);
            // childCount already includes the new child, so the n-th child of a level sits at x =
            // 10·n: in level 0, Spawn is at (10, 0, 20), Goal at (20, 0, 20) and TruckSpawn at
            // (30, 0, 20).
            child.transform.position = new Vector3(level[n].childCount * 10, 0, 20);
            return child;
        }
        GameObject[] Points(int n, string prefix, int count, string tag = "point", bool active = true)
        {
            // A group is named "Road" for prefix "R" and "Points" otherwise, and it is placed as
            // one more child of the level.
            Transform group = Child(n, prefix == "R" ? "Road" : "Points").transform;
            return Enumerable.Range(0, count).Select(i =>
            {
                GameObject point = Body(prefix + i, group, tag, active);
                // Position is set in world space after Body parents the point, so "P3" ends up at
                // (15, 0, 40) wherever its group sits.
                point.transform.position = new Vector3(i * 5, 0, 40);
                return point;
            }).ToArray();
        }
        // Spawn is created first in every level, so it is always child 0; the children added next
        // take the following indices.
        foreach (int n in Enumerable.Range(0, 15)) Child(n, "Spawn");

        Child(0, "Goal");
        Child(0, "TruckSpawn");

        Child(1, "TruckSpawn");
        Child(1, "ConcreteSpawn");
        Child(1, "View1", false);
        Child(1, "View2", false);
        // Passing the tag "Untagged" makes Child build a body, so both camera triggers have
        // colliders.
        Child(1, "Cam1", true, "Untagged").AddComponent<CraneCam1>();
        Child(1, "Cam2", true, "Untagged").AddComponent<CraneCam2>();

        // In levels 2, 5, 8, 10 and 13, Goal is child 1 and the group of seven hidden "point"
        // markers is child 2.
        foreach (int n in new[] { 2, 5, 8, 10, 13 }) Child(n, "Goal");
        gm.L3Points = Points(2, "P", 7, active: false);
        gm.L6Points = Points(5, "P", 7, active: false);
        gm.L9Points = Points(8, "P", 7, active: false);
        gm.L11Points = Points(10, "P", 7, active: false);
        gm.L14Points = Points(13, "P", 7, active: false);

        // Levels 3, 12 and 14 get 14, 28 and 56 shown "point" markers in a Points group at child
        // 1.
        gm.L4CleanPoint = Points(3, "C", 14);
        gm.L13CleanPoint = Points(12, "C", 28);
        gm.L15CleanPoint = Points(14, "C", 56);

        // Level 4's children in order are Spawn, TruckSpawn, Hint, Points (14 markers) and the
        // hidden Loaded.
        Child(4, "TruckSpawn");
        Child(4, "Hint");
        gm.L5CleanPoint = Points(4, "C", 14);
        Child(4, "Loaded", false);

        // A cement sits on a pickup: a cement the fork takes leaves its pickup, not the level.
        Body("Cement1", Child(6, "Pickup1").transform, "Cement");
        Body("Cement2", Child(6, "Pickup2", false).transform, "Cement");
        // The drops are hidden, End-tagged bodies.
        Child(6, "Drop1", false, "End");
        Child(6, "Drop2", false, "End");

        Child(9, "TruckSpawn");
        Body("Cement1", Child(9, "Pickup1").transform, "Cement");
        Body("Cement2", Child(9, "Pickup2", false).transform, "Cement");

        // Levels 7 and 11 get a Road group of 80 shown "Pather" bodies, 5 apart along x.
        Points(7, "R", 80, "Pather");
        Points(11, "R", 80, "Pather");
    }
}
