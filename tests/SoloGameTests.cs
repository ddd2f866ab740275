/*
 * Tests levels 3 to 9 of the solo game by driving each one with UnityPlayer frames and scripted
 * Input touches and keys. Each level has a static setup helper. It sets the hero level with Stars,
 * builds the level's components and links their object references, runs a frame so start-up code
 * runs, then calls the starter's Destroy, which begins play. Tests then advance time and assert
 * score texts, static score fields and Ended on the starter object. Where a test reaches the end,
 * it finishes with BackToMenu, passing the starter's ChangeScene and the expected score.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoloGameTests : Host
{
    /// <summary>
    /// Builds level 3 with the player, starter and spawner referring to one another, and fixes the
    /// player's speeds so the movement assertions below have known values.
    /// </summary>
    static BLevel3B Tractor(int stars)
    {
        Stars(3, stars);
        BLevel3B player = Build<BLevel3B>(false);
        player.player = player.gameObject;
        player.vitesse = 1;
        // The turn checks rely on this rate: one second of a held touch must turn the tractor by
        // more than 45 degrees.
        player.vitesse_rotation1 = player.vitesse_rotation2 = 200;
        BLevel3C starter = Build<BLevel3C>();
        starter.player = player.gameObject;
        player.starter = starter.gameObject;
        BLevel3 spawner = Build<BLevel3>();
        spawner.player = player.transform;
        spawner.bidon.SetActive(false);
        spawner.botte.SetActive(false);
        // One frame with the starter still present lets start-up code run before Destroy starts
        // the round.
        UnityPlayer.Frame();
        starter.Destroy();
        return player;
    }

    [Fact]
    public void Level3TheTractorTurnsCollectsAndEndsOnATrap()
    {
        BLevel3B player = Tractor(0);
        // With zero speed the tractor stays in place, so only its rotation changes while touches
        // are held.
        player.vitesse = 0;
        // A touch on the left of the screen must raise the angle. The next touch, on the right,
        // must bring it back down by more than 45.
        Input.touches = new[] { new Vector2(100, 900) };
        UnityPlayer.Run(1);
        float left = player.transform.rotation.angle;
        Assert.True(left > 45);
        Input.touches = new[] { new Vector2(1000, 900) };
        UnityPlayer.Run(1);
        Assert.True(player.transform.rotation.angle < left - 45);
        Input.touches = new Vector2[0];
        UnityPlayer.Run(1.2f);
        // After 1.2 seconds a bottle clone must be at least 1.3 units from the centre line in y.
        Assert.True(Math.Abs(GameObject.Find("bidon(Clone)").transform.position.y) >= 1.3f);

        // Hitting a "Coca" object must remove it after a frame and raise the score text to 1.
        GameObject coca = Hit(player.gameObject, "Coca");
        UnityPlayer.Frame();
        Assert.Null(GameObject.Find(coca.name));
        Assert.Equal("1", player.scoreText.text);
        // A "Piège" hit must clear the static game3 flag, hide the player and end the round
        // through the starter.
        Hit(player.gameObject, "Piège");
        Assert.False(BLevel3.game3);
        Assert.False(player.gameObject.activeSelf);
        Assert.True(Ended(player.starter));
        BackToMenu(player.starter.GetComponent<BLevel3C>().ChangeScene, 1);
    }

    [Fact]
    public void Level3HeroLevel3SpeedsUpAndAddsAHaystackAndAnEnemyEndsTheRound()
    {
        BLevel3B player = Tractor(3);
        UnityPlayer.Run(1);
        // At hero level 3 the tractor covers about 1.5 units in one second, against the speed of 1
        // set in Tractor.
        Assert.InRange(player.transform.position.y, 1.45f, 1.55f);
        UnityPlayer.Run(3.7f);
        // After 3.7 more seconds this level has two haystack clones and one bottle clone.
        Assert.Equal(2, Count("botte(Clone)"));
        Assert.Equal(1, Count("bidon(Clone)"));
        Hit(player.gameObject, "Enemi");
        Assert.True(Ended(player.starter));
    }

    static BLevel4 Stopwatch(int stars)
    {
        Stars(4, stars);
        BLevel4B starter = Build<BLevel4B>();
        BLevel4 game = Build<BLevel4>();
        game.starter = starter.gameObject;
        // Runs one start-up frame of a quarter second.
        UnityPlayer.Frame(0.25f);
        starter.Destroy();
        return game;
    }

    [Fact]
    public void Level4ATwoFingerStopNearZeroScoresNear1000()
    {
        BLevel4 game = Stopwatch(0);
        UnityPlayer.Run(9.96f);
        // Two touches at once count as a stop.
        Input.touches = new[] { new Vector2(100, 100), new Vector2(900, 100) };
        UnityPlayer.Frame();
        Assert.Equal("0.01", game.time.text);
        // Stopping with 0.01 shown gives 998, and the theory below gives 950 at 0.5.
        Assert.Equal(998, BLevel4.score4);
        // After a stop the button is no longer interactable, so the time can't be stopped twice.
        Assert.False(game.stop_button.interactable);
        // The round ends about two seconds after the stop: not at 1.9 s, but by 2.1 s.
        UnityPlayer.Run(1.9f);
        Assert.False(Ended(game.starter));
        UnityPlayer.Run(0.2f);
        Assert.True(Ended(game.starter));
        BackToMenu(game.starter.GetComponent<BLevel4B>().ChangeScene, 998);
    }

    [Theory]
    [InlineData(1, 10)]
    [InlineData(2, 8)]
    [InlineData(3, 6)]
    public void Level4HeroLevelsShortenTheCountdownAndAStopAtHalfASecondStops(int stars, int seconds)
    {
        BLevel4 game = Stopwatch(stars);
        // UpArrow also stops. Because it is pressed before the frame, the stop takes the time that
        // frame leaves. For example, at 2 stars the countdown is 8, so a 7.5 s frame leaves "0.5".
        Input.keysDown.Add(KeyCode.UpArrow);
        UnityPlayer.Frame(seconds - 0.5f);
        Assert.Equal("0.5", game.time.text);
        Assert.Equal(950, BLevel4.score4);
    }

    static BLevel5 Memory(int stars)
    {
        Stars(5, stars);
        BLevel5C starter = Build<BLevel5C>();
        BLevel5 game = Build<BLevel5>();
        BLevel5B timer = Build<BLevel5B>();
        // The game and the timer share one starter object, so either can end the round on it.
        timer.starter = game.starter = starter.gameObject;
        game.timer = timer.gameObject;
        UnityPlayer.Frame();
        return game;
    }

    /// <summary>Starts a run of images and plays it up to the question, noting each image as it grows.</summary>
    static List<Sprite> Images(BLevel5 game, Action start)
    {
        List<Sprite> shown = new List<Sprite>();
        Animator grow = game.anim_principale_image;
        // Starts from the current trigger count so that a trigger fired inside start is counted as
        // a new image.
        int seen = grow.triggers.Count;
        start();
        while (true)
        {
            // Each new trigger on the grow animator marks a new image, so the sprite shown at that
            // moment is recorded.
            if (grow.triggers.Count > seen) shown.Add(game.carre_principal.sprite);
            seen = grow.triggers.Count;
            // The question-mark sprite closes the run, so the list holds the images in the order
            // shown.
            if (game.carre_principal.sprite == game.point_interrogation) return shown;
            UnityPlayer.Frame();
        }
    }

    [Fact]
    public void Level5PickingTheSecondToLastImageScoresAndAWrongPickEnds()
    {
        BLevel5 game = Memory(0);
        List<Sprite> shown = Images(game, game.starter.GetComponent<BLevel5C>().Destroy);
        Assert.InRange(shown.Count, 4, 9);
        // The right answer is the second-to-last image shown, so the matching button is the one
        // whose sprite equals it.
        Image right = Array.Find(game.carre_image, i => i.sprite == shown[shown.Count - 2]);
        // A right answer starts a new run, which is recorded again for the wrong pick below.
        shown = Images(game, () => game.onButton(right));
        Assert.Equal("1", game.texte_score.text);
        // Any button whose sprite differs from the new second-to-last image is a wrong pick.
        game.onButton(Array.Find(game.carre_image, i => i.sprite != shown[shown.Count - 2]));
        Assert.True(Ended(game.starter));
        BackToMenu(game.starter.GetComponent<BLevel5C>().ChangeScene, 1);
    }

    [Fact]
    public void Level5AnUpgradeGivesFewerImagesAndFiveSecondsBeforeTheTimerEnds()
    {
        BLevel5 game = Memory(2);
        Assert.InRange(Images(game, game.starter.GetComponent<BLevel5C>().Destroy).Count, 3, 6);
        // At hero level 2 the timer ends about five seconds after the question: not at 4.9 s, but
        // by 5.1 s.
        UnityPlayer.Run(4.9f);
        Assert.False(Ended(game.starter));
        UnityPlayer.Run(0.2f);
        Assert.True(Ended(game.starter));
    }

    static BLevel6 Road(int stars)
    {
        Stars(6, stars);
        new GameObject("Canvas");
        BLevel6D starter = Build<BLevel6D>();
        BLevel6 game = Build<BLevel6>();
        BLevel6C player = Build<BLevel6C>();
        player.starter = starter.gameObject;
        game.gendarme = player.gameObject;
        // Tagging lets FindWithTag find spawned vehicles. Deactivating the templates keeps them
        // out of that search, since it only returns active objects.
        foreach (GameObject vehicle in game.tVehicules)
        {
            vehicle.tag = "Vehicule";
            vehicle.SetActive(false);
        }
        // The second frame after Destroy spawns the first vehicle, which the level-6 tests
        // inspect.
        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        return game;
    }

    [Fact]
    public void Level6VehiclesComeInLanesThePlayerStaysOnTheRoadAndACrashEnds()
    {
        BLevel6 game = Road(0);
        GameObject first = GameObject.FindWithTag("Vehicule");
        Assert.Equal(14.2f, first.transform.position.y);
        // Vehicles start at y 14.2 in one of four lanes.
        Assert.Contains(first.transform.position.x, new[] { -2.2f, -0.7f, 0.7f, 2.2f });
        Input.keys.Add("right");
        UnityPlayer.Run(0.5f);
        // Holding right for half a second moves the player to about x 2. A full second clamps it
        // at the road edge, 2.4.
        Assert.InRange(game.gendarme.transform.position.x, 1.9f, 2.1f);
        UnityPlayer.Run(0.5f);
        Assert.Equal(2.4f, game.gendarme.transform.position.x);
        Input.keys.Clear();
        // A touch at x 100 on the left side moves the player to the opposite edge, -2.4.
        Input.touches = new[] { new Vector2(100, 100) };
        UnityPlayer.Run(2);
        Assert.Equal(-2.4f, game.gendarme.transform.position.x);
        // After about three seconds of play the score is 3 at hero level 0.
        Assert.Equal("3", game.texteScore.text);

        // Colliding with a vehicle ends the round through the player's starter.
        game.gendarme.SendMessage("OnCollisionEnter2D", new Collision2D(first));
        GameObject starter = game.gendarme.GetComponent<BLevel6C>().starter;
        Assert.True(Ended(starter));
        BackToMenu(starter.GetComponent<BLevel6D>().ChangeScene, 3);
    }

    [Fact]
    public void Level6HeroLevel3ShrinksAndSpeedsThePlayerAndDoublesTheScore()
    {
        BLevel6 game = Road(3);
        // At hero level 3 the player is scaled to 0.7. It reaches x -2 in a quarter second instead
        // of half a second, and scores 2 in one second.
        Assert.Equal(0.7f, game.gendarme.transform.localScale.x);
        Input.keys.Add("left");
        UnityPlayer.Run(0.25f);
        Assert.InRange(game.gendarme.transform.position.x, -2.1f, -1.9f);
        UnityPlayer.Run(0.75f);
        Assert.Equal("2", game.texteScore.text);
    }

    [Fact]
    public void Level6TheCameraFitsTheScreen()
    {
        BLevel6B camera = Build<BLevel6B>(false);
        camera.gameObject.AddComponent<Camera>();
        camera.gameObject.SetActive(true);
        // The expected size is 600 × 1920 / 1080 / 200, about 5.333, compared to three decimals.
        Assert.Equal(600f * 1920 / 1080 / 200, camera.GetComponent<Camera>().orthographicSize, 3);
    }

    static BLevel7 Keys(int stars)
    {
        Stars(7, stars);
        BLevel7B starter = Build<BLevel7B>();
        BLevel7 game = Build<BLevel7>();
        game.starter = starter.gameObject;
        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        return game;
    }

    /// <summary>Counts the keys shown and taps the choice that says that count, or another.</summary>
    static int Answer(BLevel7 game, bool right)
    {
        int keys = Array.FindAll(game.nbrCléInst, key => key.activeSelf).Length;
        Text[] choices = { game.choix1, game.choix2, game.choix3, game.choix4 };
        Action[] buttons = { game.button1, game.button2, game.button3, game.button4 };
        // The choice whose match with the key count equals right is pressed. For example, with 7
        // keys and choices "5", "7", "8", "9", right presses button2 and wrong presses button1.
        buttons[Array.FindIndex(choices, c => (c.text == keys.ToString()) == right)]();
        return keys;
    }

    [Fact]
    public void Level7ARightCountScoresTheKeysAndAWrongOneEnds()
    {
        BLevel7 game = Keys(0);
        int keys = Answer(game, true);
        Assert.Equal(keys.ToString(), game.texteScore.text);
        Answer(game, false);
        Assert.True(Ended(game.starter));
        BackToMenu(game.starter.GetComponent<BLevel7B>().ChangeScene, keys);
    }

    [Fact]
    public void Level7HeroLevel3AddsFivePointsAndTheTimerEndsTheGame()
    {
        BLevel7 game = Keys(3);
        int keys = Answer(game, true);
        // At hero level 3 a round shows 5 to 12 keys, and a right answer adds the key count plus
        // five.
        Assert.InRange(keys, 5, 12);
        Assert.Equal((keys + 5).ToString(), game.texteScore.text);
        // The timer ends the game about 31 seconds in: not at 30.9 s, but by 31.1 s.
        UnityPlayer.Run(30.9f);
        Assert.False(Ended(game.starter));
        UnityPlayer.Run(0.2f);
        Assert.True(Ended(game.starter));
    }

    static BLevel8 Sequence(int stars)
    {
        Stars(8, stars);
        BLevel8B starter = Build<BLevel8B>();
        BLevel8 game = Build<BLevel8>();
        game.starter = starter.gameObject;
        UnityPlayer.Frame();
        starter.Destroy();
        return game;
    }

    [Fact]
    public void Level8RepeatingTheLitSequenceScoresAPointAPressAndAWrongPressEnds()
    {
        BLevel8 game = Sequence(0);
        List<int> lit = Lit(game.theRond, 7);
        Assert.InRange(lit.Count, 2, 4);
        // Each press of the matching numbered button adds one point, so the score equals the
        // sequence length.
        foreach (int circle in lit) game.ButtonAnswer(Button(circle.ToString()));
        Assert.Equal(lit.Count.ToString(), game.score_text.text);
        lit = Lit(game.theRond, 10);
        Assert.InRange(lit.Count, 4, 6);
        // (lit[0] + 1) % 5 always names a circle other than the first lit one among circles 0 to
        // 4. For example, if lit[0] is 4, button "0" is pressed.
        game.ButtonAnswer(Button(((lit[0] + 1) % 5).ToString()));
        Assert.True(Ended(game.starter));
        BackToMenu(game.starter.GetComponent<BLevel8B>().ChangeScene, int.Parse(game.score_text.text));
    }

    [Fact]
    public void Level8HeroLevel3DarkensTheCirclesAndAnEarlyPressLoses()
    {
        BLevel8 game = Sequence(3);
        // At hero level 3 the circles use the dark sprite.
        Assert.Same(game.rondSymboleFonce, game.a.GetComponent<Image>().sprite);
        UnityPlayer.Run(1.2f);
        // A press 1.2 s in, while the sequence still plays, ends the game.
        game.ButtonAnswer(Button("0"));
        Assert.True(Ended(game.starter));
    }

    static BLevel9 Money(int stars)
    {
        Stars(9, stars);
        new GameObject("Canvas");
        // The MainCamera tag lets Camera.main find this camera, whose background the theory
        // checks.
        Thing("Camera", "MainCamera").AddComponent<Camera>();
        BLevel9Starter starter = Build<BLevel9Starter>();
        BLevel9 game = Build<BLevel9>();
        string[] kinds = { "Pièce", "Billet", "Liasse" };
        for (int i = 0; i < 3; i++)
        {
            // Builds three inactive money templates, one per kind, on layer 8, which the ground
            // hits below also use.
            game.instObjet[i] = Build<BLevel9B>(false).gameObject;
            game.instObjet[i].name = "Money";
            game.instObjet[i].tag = kinds[i];
            game.instObjet[i].layer = 8;
        }
        Build<BLevel9D>().starter = starter.gameObject;
        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        return game;
    }

    [Fact]
    public void Level9TapsScoreMoneyThatFallsFasterUntilOneLands()
    {
        Money(0);
        UnityPlayer.Run(3);
        GameObject first = GameObject.Find("Money(Clone)");
        first.name = "First";
        // Each spawned object falls faster: the first has gravity 0.105 and the next 0.11.
        Assert.Equal(0.105f, first.GetComponent<Rigidbody2D>().gravityScale, 4);
        Assert.Equal(0.11f, GameObject.Find("Money(Clone)").GetComponent<Rigidbody2D>().gravityScale, 4);
        first.SendMessage("OnMouseDown", null);
        // At hero level 0 a coin is worth 1, a note 3 and a bundle 5.
        int score = new Dictionary<string, int> { { "Pièce", 1 }, { "Billet", 3 }, { "Liasse", 5 } }[first.tag];
        Assert.Equal(score, BLevel9.score9);
        UnityPlayer.Frame();
        Assert.Null(GameObject.Find("First"));
        // The tapped object is gone after a frame, while at least three others remain.
        Assert.True(Count("Money(Clone)") >= 3);

        BLevel9D ground = GameObject.Find("BLevel9D").GetComponent<BLevel9D>();
        Hit(ground.gameObject, "Pièce", 8);
        Assert.True(Ended(ground.starter));
        Hit(ground.gameObject, "Pièce", 8);
        // A second landing must not fire the starter's animator again, so only one trigger is
        // recorded.
        Assert.Single(ground.starter.GetComponent<Animator>().triggers);
        BackToMenu(ground.starter.GetComponent<BLevel9Starter>().ChangeScene, score);
    }

    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(1, 1, 5)]
    [InlineData(2, 2, 10)]
    [InlineData(3, 1, 7)]
    public void Level9ATapIsWorthItsKindAtTheHeroLevelAndLevel3PlaysAtNight(int stars, int kind, int points)
    {
        BLevel9 game = Money(stars);
        GameObject money = UnityEngine.Object.Instantiate(game.instObjet[kind]);
        money.SendMessage("OnMouseDown", null);
        Assert.Equal(points.ToString(), game.texteScore.text);
        // Only hero level 3 sets the night background colour (25, 35, 45).
        Assert.Equal(stars == 3, Camera.main.backgroundColor.Equals((Color)new Color32(25, 35, 45, 255)));
    }
}
