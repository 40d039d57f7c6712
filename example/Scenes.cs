/*
 * Builds the three scenes in code for the host. Register gives the host a list of name and layout
 * pairs. When the host loads a scene it calls that layout with Host.layingOut set, so the
 * SetActive calls made here send no messages. Afterwards the host wakes each script whose object
 * is active in the hierarchy. Each layout creates objects with Make and Add, then fills the
 * scripts' fields by name with Set.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out the three scenes in code, as the engine would load them from the scene files: one
/// object for each reference the scripts are given or look up.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Puts the scenes in the build list: 0 loading, 1 menu, 2 game.
    /// </summary>
    public static void Register()
    {
        // A scene's place in this list is its build index for SceneManager.LoadScene(int), and
        // Program loads index 0 first. LoadScene(string) finds a scene by these names.
        Host.SetScenes(("Loading", LayOutLoading), ("Menu", LayOutMenu), ("Game", LayOutGame));
    }

    private static void LayOutLoading()
    {
        Make("Loading", null).AddComponent<Loading>();
    }

    private static void LayOutMenu()
    {
        GameObject manager = Make("Manager", null);
        manager.AddComponent<AudioSource>();
        GameObject main = Make("Main panel", null);
        GameObject gun = Make("Gun panel", null, false);
        GameObject missions = Make("Mission list", null, false);
        GameObject group1 = Make("Mission group 1", null, false);
        // Page 1 is active itself, but it stays off screen until its inactive parent, Mission
        // group 1, is shown.
        GameObject page1 = Make("Page 1", group1);
        GameObject page2 = Make("Page 2", group1, false);
        GameObject group2 = Make("Mission group 2", null, false);
        GameObject quit = Make("Quit prompt", null, false);
        GameObject loading = Make("Loading panel", null, false);
        GameObject settings = Make("Settings panel", null, false);
        Toggle sound = Add<Toggle>("Sound", settings);
        sound.gameObject.AddComponent<SettingPanel>();
        GameObject upgrade = Make("Upgrade", gun, false);
        GameObject choice = Make("Gun choice", gun, false);
        Sprite locked = Blank<Sprite>("Locked");
        // Buttons 1–10 go on Page 1, 11–20 on Page 2 and 21–30 on Mission group 2; for example, n
        // = 15 lands on Page 2. Program's "level n" command only finds a button whose page is on
        // screen. Every button shares the one Locked sprite but gets its own Level sprite.
        for (int n = 1; n <= 30; n++)
        {
            Image button = Add<Image>("Level " + n, n <= 10 ? page1 : n <= 20 ? page2 : group2);
            button.sprite = Blank<Sprite>("Level");
            Levels level = button.gameObject.AddComponent<Levels>();
            level.LevelNumber = n;
            level.Locked = locked;
        }
        Image gunImage = Add<Image>("Gun image", gun);
        gunImage.sprite = Blank<Sprite>("Barret");
        // Array order is kept as given. The null in gunslider leaves slot 3 empty, so the Blast
        // sliders sit at slots 4–6. A field name that MainMenuManager lacks makes GetField return
        // null, and Set then throws.
        Set(manager.AddComponent<MainMenuManager>(),
            ("Menupanel", new[] { main, gun, missions, group1, group2, quit, loading, settings }),
            ("LevelSelectedpanel", new[] { page1, page2 }),
            ("Toggleaudio", sound),
            ("ToggleMusic", Add<Toggle>("Music", settings)),
            ("Toggleblood", Add<Toggle>("Blood", settings)),
            ("click", Blank<AudioClip>("click")),
            ("music", Add<AudioSource>("Music player", null)),
            ("GunSelection", new[] { Make("Gun main", gun), upgrade, choice,
                Make("Barret selected", choice), Make("Blast selected", choice, false) }),
            ("gunslider", new[] { Add<Slider>("Barret zoom", upgrade), Add<Slider>("Barret range", upgrade),
                Add<Slider>("Barret stability", upgrade), null, Add<Slider>("Blast zoom", upgrade),
                Add<Slider>("Blast range", upgrade), Add<Slider>("Blast stability", upgrade) }),
            ("Scoretext", Add<Text>("Score", null)),
            ("gunimage", new[] { gunImage.sprite, Blank<Sprite>("Blast") }),
            ("gunimg", gunImage),
            ("loadingslider", Add<Slider>("Loading bar", loading)));
    }

    private static void LayOutGame()
    {
        GameObject manager = Make("Manager", null);
        manager.AddComponent<AudioSource>();
        GameObject objectivePanel = Make("Objective panel", null);
        GameObject win = Make("Win panel", null, false);
        GameObject controls = Make("Controls", null);
        // Blood sits under an inactive Prefabs object, so it never shows itself. Instantiate
        // copies only its name and tag.
        GameObject blood = Make("Blood", Make("Prefabs", null, false));
        Text timer = Add<Text>("Timer", null);
        // The timer is made active by Add and hidden here; during layout this sends no OnDisable.
        timer.gameObject.SetActive(false);
        GameObject[] players = new GameObject[10];
        GameObject[] levels = new GameObject[10];
        string[] messages = new string[10];
        // Each of the ten levels is built inactive. Program's Find returns the first active
        // Terrorist, Civilian or Enter, so only the shown level's objects are reached. For i = 2
        // the terrorist stands at (2, 0, 50) and the civilian at (5, 0, 40).
        for (int i = 0; i < 10; i++)
        {
            players[i] = Make("Player " + (i + 1), null, false);
            // The Gun tag lets FindGameObjectsWithTag find this source, but only while its player
            // object is active.
            Add<AudioSource>("Gun", players[i]).gameObject.tag = "Gun";
            messages[i] = "Objective " + (i + 1) + ": take out the terrorist, spare the civilian";
            levels[i] = Make("Level " + (i + 1), null, false);
            GameObject gate = Add<Collider>("Enter", levels[i]).gameObject;
            gate.tag = "Enter";
            Animation anim = Add<Animation>("Terrorist", levels[i]);
            anim.transform.position = new Vector3(i, 0f, 50f);
            anim.gameObject.AddComponent<hoMove>();
            anim.gameObject.AddComponent<Terrorist>();
            Set(anim.gameObject.AddComponent<TerroristHit>(), ("anim", anim), ("enter", gate));
            GameObject civilian = Add<Animation>("Civilian", levels[i]).gameObject;
            civilian.transform.position = new Vector3(i + 3f, 0f, 40f);
            civilian.AddComponent<CapsuleCollider>();
            civilian.AddComponent<hoMove>();
            Set(civilian.AddComponent<CivillianHit>(), ("blood", blood));
        }
        Set(win.AddComponent<AnimationEvent>(), ("text", Make("Win text", win, false)));
        GameManager game = manager.AddComponent<GameManager>();
        game.objectivemessage = messages;
        Set(game,
            ("panel", new[] { Make("Pause panel", null, false), Make("Fail panel", null, false), win, objectivePanel }),
            ("paneltext", new[] { Add<Text>("Headshots", null), Add<Text>("Score", null), Add<Text>("Amount", null) }),
            ("objective", Add<Text>("Objective", objectivePanel)),
            ("alltext", Make("Pause text", null)),
            ("m_timerLabel", timer),
            ("hideobject", new[] { controls }),
            ("controlfreak", controls),
            ("player", players),
            ("Levels", levels),
            ("click", Blank<AudioClip>("click")));
    }

    private static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // With a null parent, SetParent leaves the object at the root, where Program's Show starts
        // its listing.
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    private static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // The new object is always active; callers that need it hidden call SetActive(false)
        // afterwards.
        return Make(name, parent).AddComponent<T>();
    }

    private static T Blank<T>(string name) where T : Object, new()
    {
        // These assets are plain Objects, not GameObjects, so they never join Host.objects or
        // appear on screen.
        return new T { name = name };
    }

    /// <summary>
    /// Sets fields, private ones too, as Unity's serializer sets them from the scene.
    /// </summary>
    private static void Set(object target, params (string field, object value)[] fields)
    {
        foreach ((string field, object value) in fields)
        {
            // A value whose type doesn't match the field makes SetValue throw, so each array must
            // be of the field's element type.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, value);
        }
    }
}
