/*
 * Main calls the game's methods directly and steps UnityPlayer frames between the calls, because
 * Start, Update and any scene load happen only inside Frame. Each Load runs BuildMenu or
 * BuildLevel7 again, and these reassign the static fields, so the fields point at the newest
 * scene. Panels are found by their clone names, and Answer reads the level 7 fields to choose a
 * button.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for one run: builds the menu scene and the level 7 scene, then plays the
/// intro's end, solo mode, a locked level, level 7 from the saved progress in save.txt, a few right
/// answers and a wrong one, and prints what the end panel shows back in the menu.
/// </summary>
public static class Program
{
    static ALoadAnimImage intro;
    static ALoad load;
    static AMenu menu;
    static BLevel7 game;
    static BLevel7B starter;

    public static void Main()
    {
        // Each line is split at '=': the key is the text before the first '=', and the value runs
        // up to a second one. This must come before Load(0) so that AMenu.Start finds a saved
        // lvl_unblock and keeps it.
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "save.txt")))
            PlayerPrefs.SetString(line.Split('=')[0], line.Split('=')[1]);
        UnityPlayer.scenes[0] = BuildMenu;
        UnityPlayer.scenes[7] = BuildLevel7;
        UnityPlayer.Load(0);
        // The menu is built disabled and ModeChoice inactive, so this frame runs Start only on the
        // behaviours that are live and enabled.
        UnityPlayer.Frame();

        intro.EndAnimLoad();
        load.SoloMode();
        UnityPlayer.Frame();
        ALevelSolo panel = OpenLevel(8);
        Console.WriteLine("Level 8: " + panel.description.text);
        // Find returns the first live object with a name in scene order, so this panel must be out
        // of the way before OpenLevel(7) looks up its own.
        panel.Destroy();
        panel = OpenLevel(7);
        Console.WriteLine("Level 7, record " + panel.record.text + ", Play shown: " + panel.play_button.activeSelf);
        panel.Play();
        // A scene load asked for during a frame happens at the frame's end, and Load then runs
        // BuildLevel7, which resets game and starter.
        UnityPlayer.Frame();

        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        for (int round = 0; round < 3; round++)
        {
            Answer(true);
            Console.WriteLine("Right, score " + game.texteScore.text);
        }
        Answer(false);
        Console.WriteLine("Wrong, the game ends");
        starter.ChangeScene();
        UnityPlayer.Frame();

        intro.EndAnimLoad();
        load.SoloMode();
        // At 60 frames a second, 0.1 s is Math.Ceiling(6 - 0.001) = 6 frames; during them,
        // AMenu.Start opens the end panel when ZGameManager.level_played is above 0.
        UnityPlayer.Run(0.1f);
        AEnd end = GameObject.Find("EndPanel(Clone)").GetComponent<AEnd>();
        Console.WriteLine(end.score.text + ", " + end.nombre.text + ", " + end.record_points.text);
    }

    static ALevelSolo OpenLevel(int level)
    {
        // The new button matters only for its name, which LevelPanel parses into AMenu.levelInt;
        // the following frame runs the cloned panel's Start.
        menu.LevelPanel(Add<Button>(level.ToString()));
        UnityPlayer.Frame();
        return GameObject.Find("LevelSoloPanel(Clone)").GetComponent<ALevelSolo>();
    }

    /// <summary>Counts the keys shown, as a player does, and taps the choice that says it or another.</summary>
    static void Answer(bool right)
    {
        int keys = 0;
        foreach (GameObject key in game.nbrCléInst)
            if (key.activeSelf) keys++;
        Text[] choices = { game.choix1, game.choix2, game.choix3, game.choix4 };
        // This picks the first choice whose text equals the count when right, or the first that
        // differs when wrong. With 5 keys and choices 3, 5, 7, 9, that is index 1 or index 0; with
        // no match, FindIndex gives -1 and the lookup below throws.
        int choice = Array.FindIndex(choices, c => (c.text == keys.ToString()) == right);
        Action[] buttons = { game.button1, game.button2, game.button3, game.button4 };
        buttons[choice]();
    }

    static void BuildMenu()
    {
        // AMenu.Start finds Canvas and TotalPoints1 by name, and Instant parents every panel to
        // the canvas.
        new GameObject("Canvas");
        Add<Text>("TotalPoints1");
        intro = Add<ALoadAnimImage>("Intro");
        intro.animateImage = new GameObject("IntroImage");
        intro.modeChoice = new GameObject("ModeChoice");
        // Kept inactive, so ALoad's Awake waits until ModeChoice becomes live.
        intro.modeChoice.SetActive(false);
        load = intro.modeChoice.AddComponent<ALoad>();

        GameObject menuPanel = new GameObject("MenuPanel");
        menu = menuPanel.AddComponent<AMenu>();
        // Frame skips disabled behaviours, so AMenu's Start first runs once it is enabled.
        menu.enabled = false;
        menu.arrow = new GameObject("Arrow");
        load.menu_panel = menuPanel;

        ALevelSolo level = Prefab<ALevelSolo>("LevelSoloPanel");
        level.record = Add<Text>("Record", level);
        level.description = Add<Text>("Description", level);
        level.record_text = Add<Text>("RecordText", level);
        level.herosImage = Add<Image>("Hero", level);
        level.levelImage = Add<Image>("LevelImage", level);
        level.panel_image = Add<Image>("Panel", level);
        level.croix_image = Add<Image>("Cross", level);
        level.play_image = Add<Image>("PlayImage", level);
        level.play_button = Add<Button>("Play", level).gameObject;
        level.herosSprites = new ArrayLayout();
        // ArrayLayout starts with 12 rows whose arrays are null, and each row gets 4 empty sprite
        // slots.
        for (int k = 0; k < 12; k++) level.herosSprites.rows[k].row = new Sprite[4];
        menu.level_solo_panel = level.gameObject;

        AEnd end = Prefab<AEnd>("EndPanel");
        end.record_points = Add<Text>("RecordPoints", end);
        end.score = Add<Text>("Score", end);
        end.points = Add<Text>("Points", end);
        end.record_score = Add<Text>("RecordScore", end);
        end.level_number_text = Add<Text>("LevelNumber", end);
        end.record_text = Add<Text>("RecordText", end);
        end.nombre = Add<Text>("Number", end);
        end.levelImage = Add<Image>("LevelImage", end);
        end.panel_image = Add<Image>("Panel", end);
        end.croix_image = Add<Image>("Cross", end);
        end.play_image = Add<Image>("PlayImage", end);
        menu.end_panel = end.gameObject;
    }

    static void BuildLevel7()
    {
        new GameObject("Canvas");
        GameObject panel = new GameObject("Starter");
        panel.AddComponent<Animator>();
        starter = panel.AddComponent<BLevel7B>();
        // BLevel7's Awake runs inside AddComponent, before the fields below are set, while its
        // Start at the next frame sees them.
        game = Add<BLevel7>("Keys");
        game.starter = panel;
        game.choix1 = Add<Text>("Choice1");
        game.choix2 = Add<Text>("Choice2");
        game.choix3 = Add<Text>("Choice3");
        game.choix4 = Add<Text>("Choice4");
        game.texteScore = Add<Text>("Score");
        game.timer = Add<Text>("Timer");
        for (int i = 0; i < 18; i++) game.nbrCléInst[i] = new GameObject("Key" + i);
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>A part of a panel, below it.</summary>
    static T Add<T>(string name, Component panel) where T : Component, new()
    {
        T part = Add<T>(name);
        // Being inside the panel's tree, the part is copied by Clone, and the panel's field is
        // repointed to the copy.
        part.transform.SetParent(panel.transform, false);
        return part;
    }

    /// <summary>The host keeps its prefabs inactive.</summary>
    static T Prefab<T>(string name) where T : Component, new()
    {
        T script = Add<T>(name);
        // Awake has already run on this object, while Instantiate's clone is active and wakes
        // afresh.
        script.gameObject.SetActive(false);
        return script;
    }
}
