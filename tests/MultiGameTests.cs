/*
 * Plays the two-player minigames frame by frame. Each test builds a level's starter panel and game
 * script with Host.Build and points the game at the starter. It plays a frame, then destroys the
 * starter to begin. From there it drives the match with the button handlers, Hit contacts, and
 * UnityPlayer.Run or Frame for time. Scores are static fields that tests also set directly to jump
 * near a winning total. A match has ended when the starter is back with its end trigger.
 * BackToMenu then checks the result handed to the menu: 1 when player 1 wins, 2 when player 2
 * wins, 0 for a tie, as level 1 shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiGameTests : Host
{
    [Fact]
    public void Level1TheMoreTapsInTenSecondsWins()
    {
        MLevel1B starter = Build<MLevel1B>();
        MLevel1 game = Build<MLevel1>();
        game.text = starter.gameObject;
        MLevel1C player1 = Build<MLevel1C>();
        MLevel1Cbis player2 = Build<MLevel1Cbis>();
        UnityPlayer.Frame();
        // A tap made while the starter panel is still up doesn't count: three taps by player 1
        // give a score of 2.
        player1.Mouse();
        starter.Destroy();
        player1.Mouse();
        player1.Mouse();
        player2.Mouse();
        Assert.Equal("2", player1.score1.text);
        Assert.True(player2.plume_particule2.isPlaying);
        // The clock counts down from ten seconds: after 9 s it shows 1, and about 1.1 s later it
        // shows 0 and the match is over.
        UnityPlayer.Run(9);
        Assert.Equal("1", game.time2.text);
        UnityPlayer.Run(1.1f);
        Assert.Equal("0", game.time1.text);
        Assert.True(Ended(starter.gameObject));
        // Taps after the end are ignored, so player 1's 2 against player 2's 1 still gives result
        // 1.
        player2.Mouse();
        player2.Mouse();
        BackToMenu(starter.ChangeScene, 1);
        // The result is read from the statics when the scene changes, so putting player 2 level
        // with player 1 at 2 turns it into a tie, 0.
        MLevel1.scoreM1_2 = 2;
        BackToMenu(starter.ChangeScene, 0);
    }

    /// <summary>The side of a player's row that shows the centre picture, or the other one.</summary>
    static Image Side(MLevel2 game, int player, bool right)
    {
        while (!MLevel2.gameM2) UnityPlayer.Frame();
        Image left = player == 1 ? game.rondGauche1 : game.rondGauche2;
        Image other = player == 1 ? game.rondDroite1 : game.rondDroite2;
        // When the left image matches the centre picture, asking for the matching side returns
        // left and asking for the other returns right; a mismatch swaps them.
        return (left.sprite == game.rondPrincipal.sprite) == right ? left : other;
    }

    [Fact]
    public void Level2ARightTapScoresAWrongOneCostsTwoAndTheFirstToTheGoalWins()
    {
        MLevel2B starter = Build<MLevel2B>();
        MLevel2 game = Build<MLevel2>();
        game.starter = starter.gameObject;
        game.score_to_reach = 3;
        game.rondGauche1.name = "1G";
        game.rondDroite1.name = "1D";
        game.rondGauche2.name = "2G";
        game.rondDroite2.name = "2D";
        UnityPlayer.Frame();
        starter.Destroy();
        // A right tap scores 1 and puts the question mark in the centre until the next round.
        game.Button(Side(game, 2, true));
        Assert.Equal("1", game.score_text2.text);
        Assert.Same(game.point_interogation, game.rondPrincipal.sprite);
        // A wrong tap costs two, but 1 − 2 shows as 0, not −1, and the camera turns black.
        game.Button(Side(game, 2, false));
        Assert.Equal("0", game.score_text2.text);
        Assert.Equal(Color.black, game.cam.backgroundColor);
        // score_to_reach was set to 3, so player 1's third right tap ends the match with result 1.
        for (int tap = 0; tap < 3; tap++) game.Button(Side(game, 1, true));
        Assert.True(Ended(starter.gameObject));
        // gameM2 stays true at the end and goes false only some time after, within 2.5 s.
        UnityPlayer.Run(2.5f);
        Assert.False(MLevel2.gameM2);
        BackToMenu(starter.ChangeScene, 1);
    }

    static MLevel3B Tractor(MLevel3C starter, string name, float y)
    {
        // Built inactive so its fields can be set before it wakes. The two tractors face each
        // other at y −3 and y 3, and the bidon template is hidden so that only its clones count.
        MLevel3B player = Build<MLevel3B>(false);
        player.gameObject.name = name;
        player.player = player.gameObject;
        player.starter = starter.gameObject;
        player.vitesse_rotation = 100;
        player.transform.position = new Vector3(0, y, 0);
        return player;
    }

    static MLevel3B[] Tractors()
    {
        MLevel3C starter = Build<MLevel3C>();
        MLevel3B[] players = { Tractor(starter, "Player1", -3), Tractor(starter, "Player2", 3) };
        starter.player1 = players[0].gameObject;
        starter.player2 = players[1].gameObject;
        MLevel3 spawner = Build<MLevel3>();
        spawner.player1 = players[0].transform;
        spawner.player2 = players[1].transform;
        spawner.bidon.SetActive(false);
        UnityPlayer.Frame();
        starter.Destroy();
        return players;
    }

    static float Distance(GameObject item, MLevel3B player)
    {
        Vector3 a = item.transform.position, b = player.transform.position;
        return Mathf.Sqrt(Mathf.Pow(a.x - b.x, 2) + Mathf.Pow(a.y - b.y, 2));
    }

    [Fact]
    public void Level3TwoTractorsSteerCollectAndATrapWithNoHaystackEnds()
    {
        MLevel3B[] players = Tractors();
        // Only player 1's button is pressed, yet after 1.6 s both tractors must have turned past
        // 45 degrees, in opposite directions.
        players[0].anim_button.Play("Pressed");
        UnityPlayer.Run(1.6f);
        Assert.True(players[0].transform.rotation.angle > 45);
        Assert.True(players[1].transform.rotation.angle < -45);
        GameObject trap = GameObject.Find("bidon(Clone)");
        // The spawned trap must lie at least 1.3 units from both tractors.
        Assert.True(Distance(trap, players[0]) >= 1.3f && Distance(trap, players[1]) >= 1.3f);

        Hit(players[0].gameObject, "Coca");
        Assert.Equal("1", players[0].score_text.text);
        // A trap hit with no haystack collected stops the game at once and ends the match. Player
        // 1, holding 1, wins with result 1, and a frame later the tractors are gone.
        Hit(players[1].gameObject, "Piège");
        Assert.False(MLevel3.gameM3);
        Assert.True(Ended(players[1].starter));
        UnityPlayer.Frame();
        Assert.Null(GameObject.Find("Player1"));
        BackToMenu(players[0].starter.GetComponent<MLevel3C>().ChangeScene, 1);
    }

    [Fact]
    public void Level3ATrapCostsTwoTenHaystacksWinAndAnEnemyZeroesItsVictim()
    {
        MLevel3B[] players = Tractors();
        // From 9, a trap costs two and leaves 7, and the game goes on; from 9, a haystack makes
        // 10, which ends the match.
        MLevel3.scoreM3_2 = 9;
        Hit(players[1].gameObject, "Piège");
        Assert.Equal("7", players[1].score_text.text);
        Assert.True(MLevel3.gameM3);
        MLevel3.scoreM3_2 = 9;
        Hit(players[1].gameObject, "Coca");
        Assert.True(Ended(players[1].starter));
        // The Enemi hit comes after the end and still drops player 1 from 12 to 0, leaving player
        // 2's 10 ahead, so the result is 2.
        MLevel3.scoreM3_1 = 12;
        Hit(players[0].gameObject, "Enemi");
        Assert.Equal(0, MLevel3.scoreM3_1);
        BackToMenu(players[0].starter.GetComponent<MLevel3C>().ChangeScene, 2);
    }

    [Fact]
    public void Level4TheStopNearerZeroWins()
    {
        MLevel4B starter = Build<MLevel4B>();
        MLevel4 game = Build<MLevel4>();
        game.starter = starter.gameObject;
        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        // After the start frames and 9.96 s, the stop lands at 9.97 s: scoreM4_1 records 997 and
        // the time shown is 10 − 9.97 = 0.03.
        UnityPlayer.Run(9.96f);
        game.InputGetTouchStop(Button("StopButton1"));
        Assert.Equal(997, MLevel4.scoreM4_1);
        Assert.Equal("0.03", game.time1.text);
        UnityPlayer.Frame();
        // One frame later player 2 stops at 998, nearer the ten-second mark, so player 2 wins with
        // result 2.
        game.InputGetTouchStop(Button("StopButton2"));
        Assert.Equal(998, MLevel4.scoreM4_2);
        // The end panel comes back between 1.4 s and 1.6 s after the second stop.
        UnityPlayer.Run(1.4f);
        Assert.False(Ended(starter.gameObject));
        UnityPlayer.Run(0.2f);
        Assert.True(Ended(starter.gameObject));
        BackToMenu(starter.ChangeScene, 2);
    }

    [Fact]
    public void Level4APressBeforeTheStartGivesUpTheTurnAndTheOtherStopAtHalfASecondEndsTheMatch()
    {
        MLevel4B starter = Build<MLevel4B>();
        MLevel4 game = Build<MLevel4>();
        game.starter = starter.gameObject;
        // scoreM4_2 is preset to 999, but player 2's press before the start gives up the turn and
        // disables that button. So player 1's stop with 0.5 s left wins with result 1.
        MLevel4.scoreM4_2 = 999;
        UnityPlayer.Frame(0.25f);
        Button stop = Button("StopButton2");
        game.InputGetTouchStop(stop);
        Assert.False(stop.interactable);
        starter.Destroy();
        UnityPlayer.Frame(0.25f);
        UnityPlayer.Frame(9.5f);
        game.InputGetTouchStop(Button("StopButton1"));
        Assert.Equal("0.5", game.time1.text);
        UnityPlayer.Run(1.6f);
        Assert.True(Ended(starter.gameObject));
        BackToMenu(starter.ChangeScene, 1);
    }

    /// <summary>Plays a run of images up to the question, noting each picture as it changes.</summary>
    static List<Sprite> Images(MLevel5 game)
    {
        List<Sprite> shown = new List<Sprite>();
        while (game.carre_principal.sprite != game.point_interrogation)
        {
            if (shown.Count == 0 || shown[shown.Count - 1] != game.carre_principal.sprite) shown.Add(game.carre_principal.sprite);
            UnityPlayer.Frame();
        }
        return shown;
    }

    static Image Pick(Image[] row, Sprite answer, bool right)
    {
        return Array.Find(row, image => (image.sprite == answer) == right);
    }

    [Fact]
    public void Level5TheSecondToLastImageScoresOneAWrongPickCostsTwoAndTenWins()
    {
        // Seeds the random generator so that the run of images is the same each time the test
        // runs.
        UnityEngine.Random.InitState(5);
        MLevel5B starter = Build<MLevel5B>();
        MLevel5 game = Build<MLevel5>();
        game.starter = starter.gameObject;
        foreach (Image image in game.carre_image1) image.name = "1";
        foreach (Image image in game.carre_image2) image.name = "2";
        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        List<Sprite> shown = Images(game);
        Assert.InRange(shown.Count, 3, 9);
        // The right answer is the second-to-last image shown before the question mark; a right
        // pick by player 1 scores 1.
        game.onButton(Pick(game.carre_image1, shown[shown.Count - 2], true));
        Assert.Equal("1", game.texte_score1.text);
        Sprite showing = game.carre_principal.sprite;
        // A tap by player 2 while a picture is still showing leaves that picture in place.
        game.onButton(game.carre_image2[0]);
        Assert.Same(showing, game.carre_principal.sprite);
        shown = Images(game);
        // A wrong pick costs two, but 1 − 2 shows as 0.
        game.onButton(Pick(game.carre_image1, shown[shown.Count - 2], false));
        Assert.Equal("0", game.texte_score1.text);
        shown = Images(game);
        // From 9, one right pick by player 2 reaches ten and ends the match, so the result is 2.
        MLevel5.scoreM5_2 = 9;
        game.onButton(Pick(game.carre_image2, shown[shown.Count - 2], true));
        Assert.True(Ended(starter.gameObject));
        UnityPlayer.Run(6);
        Assert.False(MLevel5.gameM5);
        BackToMenu(starter.ChangeScene, 2);
    }

    /// <summary>Counts the keys shown and taps, on the player's row, the choice that says that count, or another.</summary>
    static int Answer(MLevel7 game, string player, bool right)
    {
        int keys = Array.FindAll(game.nbrCléInst, key => key.activeSelf).Length;
        Text[] choices = { game.choix1, game.choix2, game.choix3, game.choix4 };
        Action<Button>[] buttons = { game.button1, game.button2, game.button3, game.button4 };
        // The answer button's name is the player's number. The choice whose text equals the count
        // of active keys is tapped, or the first choice that doesn't, when a wrong answer is
        // wanted.
        buttons[Array.FindIndex(choices, c => (c.text == keys.ToString()) == right)](Button(player));
        return keys;
    }

    [Fact]
    public void Level7ARightCountAddsTheKeysAWrongOneTakesThemAndFiftyWins()
    {
        MLevel7B starter = Build<MLevel7B>();
        MLevel7 game = Build<MLevel7>();
        game.starter = starter.gameObject;
        UnityPlayer.Frame();
        starter.Destroy();
        UnityPlayer.Frame();
        int keys = Answer(game, "2", true);
        Assert.Equal(keys.ToString(), game.texteScore2.text);
        // Player 2's row mirrors player 1's choices.
        Assert.Equal(game.choix3.text, game.choix3bis.text);
        int taken = Answer(game, "2", false);
        // A wrong count takes away the number of keys then shown, floored at 0: for example 4 keys
        // earned and 6 taken leaves 0.
        Assert.Equal(Math.Max(0, keys - taken).ToString(), game.texteScore2.text);
        MLevel7.scoreM7_1 = 49;
        Answer(game, "1", true);
        Assert.True(Ended(starter.gameObject));
        Assert.DoesNotContain(game.nbrCléInst, key => key.activeSelf);
        // From 49, a right count reaches at least 50 and ends the match. After that the keys are
        // hidden and further taps leave the score unchanged.
        int score = MLevel7.scoreM7_1;
        game.button1(Button("1"));
        Assert.Equal(score, MLevel7.scoreM7_1);
        BackToMenu(starter.ChangeScene, 1);
    }

    [Fact]
    public void Level8EachPlayerRepeatsTheSequenceAMistakeLocksThemOutForTheTurnAndLap7Ends()
    {
        MLevel8B starter = Build<MLevel8B>();
        MLevel8 game = Build<MLevel8>();
        game.starter = starter.gameObject;
        UnityPlayer.Frame();
        starter.Destroy();
        List<int> lit = Lit(game.theRond, 2.5f);
        Assert.Single(lit);
        // Buttons are named player digit plus circle number, 1 to 5. The wrong circle is the next
        // one round: a lit circle 0 gives right "1" and wrong "2", and circle 4 gives right "5"
        // and wrong "1".
        string right = (lit[0] + 1).ToString(), wrong = ((lit[0] + 1) % 5 + 1).ToString();
        // Player 2's mistake comes first and locks them out for the turn, so their right press
        // after it scores nothing.
        game.ButtonAnswer(Button("2" + wrong));
        game.ButtonAnswer(Button("2" + right));
        game.ButtonAnswer(Button("1" + right));
        Assert.Equal("1", game.score_text1.text);
        Assert.Equal(0, MLevel8.scoreM8_2);
        for (int lap = 2; !Ended(starter.gameObject); lap++)
        {
            Assert.True(lap <= 8);
            lit = Lit(game.theRond, lap + 1.5f);
            Assert.Equal(lap, lit.Count);
            game.ButtonAnswer(Button("2" + (lit[0] + 1)));
            // Each right press adds one and a wrong one takes nothing away. Player 2's single
            // right press per lap therefore brings their score to lap − 1, while player 1, wrong
            // from the first press on, stays at 1. Lap 7 ends the match; lap 8 is the loop's
            // bound.
            Assert.Equal(lap - 1, MLevel8.scoreM8_2);
            game.ButtonAnswer(Button("1" + ((lit[0] + 1) % 5 + 1)));
            game.ButtonAnswer(Button("2" + ((lit[1] + 1) % 5 + 1)));
            UnityPlayer.Frame();
        }
        BackToMenu(starter.ChangeScene, 2);
    }
}
