using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the host's part for the tests: each test starts from an empty scene, empty PlayerPrefs and
/// an English system, and builds the scripts with the objects they refer to.
/// </summary>
public abstract class Host
{
    protected Host()
    {
        UnityPlayer.Reset();
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// A scene object named after the script, holding it; its unset public fields get new objects
    /// below it, its arrays, lists and grids are filled, then the object is activated (Awake) when asked.
    /// </summary>
    public static T Build<T>(bool active = true) where T : MonoBehaviour, new()
    {
        GameObject gameObject = Thing(typeof(T).Name);
        gameObject.SetActive(false);
        T script = gameObject.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            field.SetValue(script, Fill(field.FieldType, field.GetValue(script), field.Name, gameObject.transform));
        gameObject.SetActive(active);
        return script;
    }

    /// <summary>A scene object with the components that the scripts look up on the objects they hold.</summary>
    public static GameObject Thing(string name, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.AddComponent<Animator>();
        gameObject.AddComponent<Text>();
        gameObject.AddComponent<Image>();
        gameObject.AddComponent<Shadow>();
        gameObject.AddComponent<Rigidbody2D>();
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    public static Button Button(string name)
    {
        return Thing(name).AddComponent<Button>();
    }

    /// <summary>The panel that a script opened from the prefab built for T.</summary>
    public static T Opened<T>()
    {
        GameObject panel = GameObject.Find(typeof(T).Name + "(Clone)");
        return panel == null ? default(T) : panel.GetComponent<T>();
    }

    /// <summary>Scene 0: the canvas, the points text, the mode picker and the disabled menu with its panel prefabs.</summary>
    public static ALoad Menu()
    {
        new GameObject("Canvas");
        Thing("TotalPoints1");
        AMenu menu = Build<AMenu>(false);
        menu.gameObject.name = "MenuPanel";
        menu.enabled = false;
        menu.level_solo_panel = Build<ALevelSolo>(false).gameObject;
        menu.level_multi_panel = Build<ALevelMulti>(false).gameObject;
        AHeros heros = Build<AHeros>(false);
        AHeros_Uprade upgrade = Build<AHeros_Uprade>(false);
        upgrade.five_star_panel = Build<A5StarsPanel>(false).gameObject;
        heros.upgrade_heros_panel = upgrade.gameObject;
        menu.heros_panel = heros.gameObject;
        menu.stats_panel = Build<AStatsScore>(false).gameObject;
        menu.options_panel = Build<AOptions>(false).gameObject;
        menu.end_panel = Build<AEnd>(false).gameObject;
        menu.gameObject.SetActive(true);
        ALoad load = Build<ALoad>();
        load.menu_panel = menu.gameObject;
        return load;
    }

    /// <summary>Scene 0 played up to the menu's start in the mode chosen.</summary>
    public static AMenu StartMenu(bool solo)
    {
        ALoad load = Menu();
        UnityPlayer.Frame();
        if (solo) load.SoloMode(); else load.MultiMode();
        UnityPlayer.Frame();
        return GameObject.Find("MenuPanel").GetComponent<AMenu>();
    }

    /// <summary>A saved progress: unlocked levels, hero stars and caps, one digit a level, and no record.</summary>
    public static void Save(string unlock, string stars = "000000000000", string caps = "000000000000")
    {
        PlayerPrefs.SetString("lvl_unblock", unlock);
        PlayerPrefs.SetString("heros_lvl_update", stars);
        PlayerPrefs.SetString("heros_lvl_max", caps);
        for (int k = 1; k <= 12; k++) PlayerPrefs.SetString("score" + k, "0000.0000");
    }

    /// <summary>Saves the hero stars of one level, the others at 0.</summary>
    public static void Stars(int level, int stars)
    {
        PlayerPrefs.SetString("heros_lvl_update", "000000000000".Remove(level - 1, 1).Insert(level - 1, stars.ToString()));
    }

    /// <summary>Delivers a trigger contact with a new object of that tag, as the host does.</summary>
    public static GameObject Hit(GameObject target, string tag, int layer = 0)
    {
        GameObject other = Thing("Other", tag);
        other.layer = layer;
        target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        return other;
    }

    /// <summary>How many active objects bear the name; they are renamed as they are counted.</summary>
    public static int Count(string name)
    {
        int count = 0;
        for (GameObject found; (found = GameObject.Find(name)) != null; count++) found.name = "Counted";
        return count;
    }

    /// <summary>Whether the starter panel is back, playing its end animation.</summary>
    public static bool Ended(GameObject starter)
    {
        return starter.activeSelf && starter.GetComponent<Animator>().triggers.Contains("end");
    }

    /// <summary>The end animation's last event: the result handed over and the menu loaded.</summary>
    public static void BackToMenu(Action changeScene, int result)
    {
        ZGameManager.score_level = -1;
        changeScene();
        UnityPlayer.Frame();
        Assert.Equal(0, UnityPlayer.loadedScene);
        Assert.Equal(result, ZGameManager.score_level);
    }

    /// <summary>Plays frames and notes, in order, each circle that lights up (grows) among them.</summary>
    public static List<int> Lit(GameObject[] circles, float seconds)
    {
        List<int> lit = new List<int>();
        int before = -1;
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            UnityPlayer.Frame();
            int now = Array.FindIndex(circles, c => c.transform.localScale.x > 1.1f);
            if (now >= 0 && before < 0) lit.Add(now);
            before = now;
        }
        return lit;
    }

    static object Fill(Type type, object value, string name, Transform parent)
    {
        if (type == typeof(ArrayLayout))
        {
            ArrayLayout layout = new ArrayLayout();
            for (int k = 0; k < 12; k++) layout.rows[k].row = (Sprite[])Fill(typeof(Sprite[]), new Sprite[4], "hero" + (k + 1) + "_", parent);
            return layout;
        }
        if (type == typeof(ArrayLayoutImage))
        {
            ArrayLayoutImage layout = new ArrayLayoutImage();
            for (int k = 0; k < 12; k++) layout.rows[k].row = (Image[])Fill(typeof(Image[]), new Image[3], "star" + (k + 1) + "_", parent);
            return layout;
        }
        if (value is Array array)
        {
            for (int i = 0; i < array.Length; i++)
                if (array.GetValue(i) == null) array.SetValue(Make(type.GetElementType(), name + i, parent), i);
            return array;
        }
        if (value is List<Sprite> list)
        {
            while (list.Count < 6) list.Add(new Sprite(name + list.Count));
            return list;
        }
        return value ?? Make(type, name, parent);
    }

    static object Make(Type type, string name, Transform parent)
    {
        if (type == typeof(Sprite)) return new Sprite(name);
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        GameObject gameObject = Thing(name);
        gameObject.transform.SetParent(parent, false);
        if (type == typeof(GameObject)) return gameObject;
        object found = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(gameObject, null);
        return found ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(gameObject, null);
    }
}
