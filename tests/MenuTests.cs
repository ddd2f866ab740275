/*
 * Exercises the menu scene's scripts the way a player would, through the Host helpers. Each test
 * seeds the static game state and PlayerPrefs (usually with Save), builds scene 0 with StartMenu,
 * and calls the button handlers. After each handler it plays one frame with UnityPlayer.Frame, so
 * that panels opened from prefabs appear and destroyed ones go. Panels are found with Opened<T>,
 * which looks up the clone of the prefab built for T. EndPanel seeds the result of a finished
 * game, so the end panel runs as the menu starts. The UI culture set at a test's start decides
 * which language the checked texts are in.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void IntroEndShowsTheModeChoice()
    {
        ALoadAnimImage intro = Build<ALoadAnimImage>();
        intro.modeChoice.SetActive(false);
        intro.EndAnimLoad();
        Assert.True(intro.modeChoice.activeSelf);
        Assert.False(intro.animateImage.activeSelf);
    }

    [Fact]
    public void SoloModeOnAFirstRunStartsTheMenuWithANewSave()
    {
        // ZGameManager fields are static and outlive a test, so each test sets level_played itself
        // rather than inherit an earlier test's value.
        ZGameManager.level_played = 0;
        ALoad load = Menu();
        // One frame runs before the mode is picked and one after; the checks below expect ALoad
        // gone and the save written only once that second frame has passed.
        UnityPlayer.Frame();
        load.SoloMode();
        UnityPlayer.Frame();

        Assert.True(ZGameManager.solo);
        Assert.Null(GameObject.Find("ALoad"));
        // With empty PlayerPrefs a fresh save is written: twelve digits, one per level, with only
        // level 1 unlocked, every hero cap at 0 and each record "0000.0000".
        Assert.Equal("100000000000", PlayerPrefs.GetString("lvl_unblock"));
        Assert.Equal("000000000000", PlayerPrefs.GetString("heros_lvl_max"));
        Assert.Equal("0000.0000", PlayerPrefs.GetString("score12"));
        Assert.Equal("0", GameObject.Find("TotalPoints1").GetComponent<Text>().text);
        Assert.False(AMenu.arrow_menu.activeSelf);
        Assert.Same(ZDataBase.level_solo_description_english, ZDataBase.level_solo_description);
    }

    [Fact]
    public void MultiModeKeepsTheSaveAndShowsTheArrowForAnUpgradableHero()
    {
        ZGameManager.level_played = 0;
        // Hero 2 has 0 stars under a cap of 1, which is the upgradable case the arrow must show
        // for; every other hero has stars equal to its cap.
        Save("110000000000", "000000000000", "010000000000");
        PlayerPrefs.SetInt("total_points_max", 700);
        AMenu menu = StartMenu(false);

        Assert.False(ZGameManager.solo);
        Assert.Equal("110000000000", PlayerPrefs.GetString("lvl_unblock"));
        Assert.True(menu.arrow.activeSelf);
        Assert.Equal("700", GameObject.Find("TotalPoints1").GetComponent<Text>().text);
    }

    [Fact]
    public void AnUnlockedSoloLevelShowsItsHeroDescriptionAndRecordAndPlays()
    {
        ZGameManager.level_played = 0;
        // Hero 1 is saved at 2 stars, so the panel must show the hero sprite at index 2 of row 0.
        Save("100000000000", "200000000000");
        // A record is stored as score, dot, points, four digits each; the solo panel shows the
        // score part without leading zeros, so "0042.0305" gives "42".
        PlayerPrefs.SetString("score1", "0042.0305");
        // The level opened is given by the clicked button's name, so a button named "1" opens
        // level 1.
        StartMenu(true).LevelPanel(Button("1"));
        UnityPlayer.Frame();
        ALevelSolo panel = Opened<ALevelSolo>();

        Assert.Same(panel.levelSprite[0], panel.levelImage.sprite);
        Assert.Same(panel.herosSprites.rows[0].row[2], panel.herosImage.sprite);
        Assert.Equal(ZDataBase.level_solo_description_english[0], panel.description.text);
        Assert.Equal("42", panel.record.text);
        panel.Play();
        UnityPlayer.Frame();
        // A solo level is played in the scene of the same number, here scene 1.
        Assert.Equal(1, UnityPlayer.loadedScene);
        Assert.Equal(1, ZGameManager.level_played);
    }

    [Fact]
    public void ALockedSoloLevelShowsThePointsItNeedsAndNoPlayAndTheNextPanelItsOwnState()
    {
        ZGameManager.level_played = 0;
        AMenu menu = StartMenu(true);
        menu.LevelPanel(Button("5"));
        UnityPlayer.Frame();
        ALevelSolo panel = Opened<ALevelSolo>();

        // A fresh save unlocks only level 1, so level 5 is locked: its hero is a question mark and
        // its description shows the points needed.
        Assert.Same(panel.point_interogation, panel.herosImage.sprite);
        Assert.Contains("<b>4400</b>", panel.description.text);
        Assert.False(panel.play_button.activeSelf);
        Assert.Equal("0", panel.record.text);
        // The panel is closed and level 1 opened in a new one, to check that the locked state
        // (hidden play button, changed font size) doesn't carry over into the next panel.
        panel.Destroy();
        UnityPlayer.Frame();
        menu.LevelPanel(Button("1"));
        UnityPlayer.Frame();
        panel = Opened<ALevelSolo>();
        Assert.True(panel.play_button.activeSelf);
        Assert.NotEqual(49, panel.description.fontSize);
    }

    [Theory]
    [InlineData("101000000000", 2, "Press on the good object.", true)]
    [InlineData("110000000000", 2, "YOU DIDN'T UNLOCKED THIS LEVEL !", false)]
    [InlineData("111111111111", 6, "UNDER CONSTRUCTION ...", false)]
    public void ATwoPlayerLevelIsPlayableUpToFiveOnceTheNextSoloLevelIsUnlocked(string unlock, int level, string text, bool playable)
    {
        ZGameManager.level_played = 0;
        // A two-player level n needs solo level n + 1 unlocked. "101…" unlocks solo level 3, so
        // level 2 can be played, while "110…" stops at solo level 2. Level 6 stays under
        // construction even with every level unlocked.
        Save(unlock);
        AMenu menu = StartMenu(false);
        // Level 6 is opened and closed first, so the panel under test must reset what level 6 set.
        menu.LevelPanel(Button("6"));
        UnityPlayer.Frame();
        Opened<ALevelMulti>().Destroy();
        UnityPlayer.Frame();
        menu.LevelPanel(Button(level.ToString()));
        UnityPlayer.Frame();
        ALevelMulti panel = Opened<ALevelMulti>();

        // A font size of 49 goes with a level that can't be played, as the assertion on fontSize
        // pairs it with a hidden play button.
        Assert.StartsWith(text, panel.description.text);
        Assert.Equal(playable, panel.play_button.activeSelf);
        Assert.Equal(playable, panel.description.fontSize != 49);
        // Play is called directly, bypassing the hidden button, so even a locked level loads. A
        // two-player level n is scene n + 12; for example level 2 is scene 14.
        panel.Play();
        UnityPlayer.Frame();
        Assert.Equal(level + 12, UnityPlayer.loadedScene);
    }

    /// <summary>The menu started back from a game of that level, with its result, until the end panel has run.</summary>
    static AEnd EndPanel(int level, int played, int result)
    {
        // Sets the statics that the menu reads as it starts: the level, the scene just played and
        // that game's result. A scene above 12 is a two-player game, so the menu is started in
        // multi mode for it.
        AMenu.levelInt = level;
        ZGameManager.level_played = played;
        ZGameManager.score_level = result;
        StartMenu(played <= 12);
        UnityPlayer.Run(0.1f);
        return Opened<AEnd>();
    }

    /// <summary>Back from solo level 7 with a score of 100: 800 points, hero 7 capped at 2, level 2 unlocked.</summary>
    [Fact]
    public void TheEndPanelAfterASoloGameSavesTheRecordRaisesTheHeroAndUnlocksLevels()
    {
        Save("100000100000");
        PlayerPrefs.SetString("score1", "0003.0100");
        AEnd end = EndPanel(7, 7, 100);

        // The save's total becomes 900: the 100 points recorded for level 1 in "0003.0100" plus
        // the 800 points earned on level 7.
        Assert.Equal("800 points", end.nombre.text);
        Assert.Equal("SCORE : 100", end.score.text);
        Assert.Equal("0100.0800", PlayerPrefs.GetString("score7"));
        Assert.Equal("000000200000", PlayerPrefs.GetString("heros_lvl_max"));
        Assert.Equal("110000100000", PlayerPrefs.GetString("lvl_unblock"));
        Assert.Equal("900", GameObject.Find("TotalPoints1").GetComponent<Text>().text);
        end.RePlay();
        UnityPlayer.Frame();
        Assert.Equal(7, UnityPlayer.loadedScene);
    }

    [Fact]
    public void AWorseScoreLeavesTheRecordAndACapOnlyRises()
    {
        // Level 1 holds a record score of 90 (654 points) and a hero cap of 3 before a score of 60
        // comes in.
        Save("100000000000", "000000000000", "300000000000");
        PlayerPrefs.SetString("score1", "0090.0654");
        AEnd end = EndPanel(1, 1, 60);

        // 60 is below the stored 90, so the record string stays as it was and the panel shows the
        // kept 654 points.
        Assert.Equal("0090.0654", PlayerPrefs.GetString("score1"));
        Assert.Equal("Record : 654 points", end.record_points.text);
        Assert.Equal("300000000000", PlayerPrefs.GetString("heros_lvl_max"));
    }

    /// <summary>
    /// Each row gives a level's expected points for a score, as data; the formula differs by level
    /// (level 9 turns 250 into 120, level 12 keeps 5). Every record starts at "0000.0000", so each
    /// result also becomes the record.
    /// </summary>
    [Theory]
    [InlineData(1, 10, 73)]
    [InlineData(4, 900, 984)]
    [InlineData(9, 250, 120)]
    [InlineData(12, 5, 5)]
    [InlineData(2, 400, 13200)]
    public void PointsFollowEachLevelsFormulaAndBecomeTheRecord(int level, int score, int points)
    {
        Save("111111111111");
        AEnd end = EndPanel(level, level, score);
        Assert.Equal(points + " points", end.nombre.text);
        Assert.Equal("Record : " + points + " points", end.record_points.text);
    }

    [Theory]
    [InlineData(0, "EGALITÉ")]
    [InlineData(1, "L'adversaire perd !")]
    [InlineData(2, "L'adversaire gagne !")]
    public void TheEndPanelAfterATwoPlayerGameShowsTheResult(int result, string text)
    {
        // Scene 14 is two-player level 2. Result 0 is a tie, 1 is shown as the opponent losing and
        // 2 as the opponent winning, all in the French texts checked.
        Save("111111111111");
        AEnd end = EndPanel(2, 14, result);
        Assert.Equal(text, end.score.text);
        Assert.Equal("MULTI", end.points.text);
    }

    [Fact]
    public void TheHeroesPanelShowsStarsArrowsAndLockedHeroesAndRedrawsOnRequest()
    {
        ZGameManager.level_played = 0;
        // Hero 1 has 1 star under a cap of 2, so its first star is yellow, its second white and
        // its arrow shows. Hero 2 has 0 under 0, so it has no arrow. Level 3 is locked, so hero 3
        // shows the question mark.
        Save("110000000000", "100000000000", "200000000000");
        AMenu menu = StartMenu(true);
        menu.HerosPanel();
        UnityPlayer.Frame();
        AHeros heros = Opened<AHeros>();

        Assert.Same(heros.yellowStar, heros.starsArray.rows[0].row[0].sprite);
        Assert.Same(heros.whiteStar, heros.starsArray.rows[0].row[1].sprite);
        Assert.True(heros.upgradeArrow[0].activeSelf);
        Assert.False(heros.upgradeArrow[1].activeSelf);
        Assert.Same(heros.point_interogationImage, heros.herosImage[2].sprite);
        // After the save changes, setting the static redraw to 1 makes the next frame redraw the
        // panel and put redraw back to 0. Hero 1 now has 2 stars under a cap of 2, so its arrow
        // goes.
        PlayerPrefs.SetString("heros_lvl_update", "200000000000");
        AHeros.redraw = 1;
        UnityPlayer.Frame();
        Assert.Same(heros.yellowStar, heros.starsArray.rows[0].row[1].sprite);
        Assert.False(heros.upgradeArrow[0].activeSelf);
        Assert.Equal(0, AHeros.redraw);

        // Hero 3's button still opens the upgrade panel and records 3 in upgradeHerosInt, but that
        // panel reports the hero as not unlocked.
        heros.UpradeHeros(Button("3"));
        UnityPlayer.Frame();
        Assert.Equal(3, AHeros.upgradeHerosInt);
        Assert.Equal("NOT UNLOCKED", Opened<AHeros_Uprade>().upgradeMax.text);
    }

    static AHeros_Uprade UpgradePanel(int hero)
    {
        AMenu menu = StartMenu(true);
        menu.HerosPanel();
        UnityPlayer.Frame();
        Opened<AHeros>().UpradeHeros(Button(hero.ToString()));
        UnityPlayer.Frame();
        return Opened<AHeros_Uprade>();
    }

    [Fact]
    public void LevelUpWatchesTheAdThenAddsAStar()
    {
        ZGameManager.level_played = 0;
        // Hero 1 has 1 star under a cap of 2, so one level-up is available and the menu arrow
        // shows.
        Save("100000000000", "100000000000", "200000000000");
        AHeros_Uprade panel = UpgradePanel(1);
        Assert.Equal(ZDataBase.heros_description_english[0, 0], panel.descriptionText.text);
        Assert.True(AMenu.arrow_menu.activeSelf);

        // The level-up button is hidden at once and comes back a frame later with the star saved.
        // The description then gains the next line, joined by "\n", and the menu arrow goes out
        // because the hero is now at its cap.
        panel.LevelUp();
        Assert.False(panel.buttonUp.activeSelf);
        UnityPlayer.Frame();
        Assert.True(panel.buttonUp.activeSelf);
        Assert.Equal("200000000000", PlayerPrefs.GetString("heros_lvl_update"));
        Assert.Same(panel.yellowStar, panel.star2.sprite);
        Assert.Equal(ZDataBase.heros_description_english[0, 0] + "\n" + ZDataBase.heros_description_english[0, 1], panel.descriptionText.text);
        Assert.False(AMenu.arrow_menu.activeSelf);
        // One more frame lets the heroes panel behind the upgrade panel show the new star too.
        UnityPlayer.Frame();
        Assert.True(Opened<AHeros>().starsArray.rows[0].row[1].sprite == Opened<AHeros>().yellowStar);
    }

    [Theory]
    [InlineData("1", "1", "SCORE OF 80 REQUIRED")]
    [InlineData("3", "3", "LEVEL MAX")]
    public void AnUpgradeAtItsCapCannotBeBoughtAndTheNextPanelOffersItsOwn(string stars, string cap, string text)
    {
        // Hero 1's stars equal its cap, either 1 or 3, so no upgrade can be bought. Hero 2 has 1
        // star under a cap of 2, so the next panel must clear the message and show the button
        // again.
        ZGameManager.level_played = 0;
        Save("110000000000", stars + "10000000000", cap + "20000000000");
        AHeros_Uprade panel = UpgradePanel(1);
        Assert.Equal(text, panel.upgradeMax.text);
        Assert.False(panel.buttonUpgrade.activeSelf);
        panel.Destroy();
        UnityPlayer.Frame();
        Opened<AHeros>().UpradeHeros(Button("2"));
        UnityPlayer.Frame();
        panel = Opened<AHeros_Uprade>();
        Assert.Equal("", panel.upgradeMax.text);
        Assert.True(panel.buttonUpgrade.activeSelf);
    }

    [Fact]
    public void TheRatingPanelOpensInFrenchAndClosesOnlyAfterTheStore()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        ZGameManager.level_played = 0;
        Save("100000000000");
        AHeros_Uprade upgrade = UpgradePanel(1);
        upgrade.z = 0;
        upgrade.LevelUp();
        UnityPlayer.Frame();
        A5StarsPanel panel = Opened<A5StarsPanel>();

        Assert.Equal("amelioration", panel.title_text.text);
        // Destroy alone leaves the rating panel open; only after OpenPlayStore does Destroy close
        // it, at the next frame.
        panel.Destroy();
        UnityPlayer.Frame();
        Assert.NotNull(Opened<A5StarsPanel>());
        panel.OpenPlayStore();
        panel.Destroy();
        UnityPlayer.Frame();
        Assert.Null(Opened<A5StarsPanel>());
    }

    [Fact]
    public void TheStatsPanelShowsEachLevelsPointsAndTheirSum()
    {
        ZGameManager.level_played = 0;
        Save("111000000000");
        // Points are the part after the dot: 396 + 320 = 716. Level 1's "0000.0000" adds 0, and
        // level 12 shows 0.
        PlayerPrefs.SetString("score2", "0012.0396");
        PlayerPrefs.SetString("score3", "0004.0320");
        StartMenu(true).StatsPanel();
        UnityPlayer.Frame();
        AStatsScore stats = Opened<AStatsScore>();

        Assert.Equal("396", stats.textArrayLevel[1].text);
        Assert.Equal("0", stats.textArrayLevel[11].text);
        Assert.Equal("716", stats.somme_points.text);
    }

    [Fact]
    public void TheOptionsPanelOpensAndCloses()
    {
        ZGameManager.level_played = 0;
        StartMenu(true).OptionsPanel();
        UnityPlayer.Frame();
        // Destroy takes effect at the next frame, not at once, so the panel can still be found
        // right after the call.
        Opened<AOptions>().Destroy();
        Assert.NotNull(Opened<AOptions>());
        UnityPlayer.Frame();
        Assert.Null(Opened<AOptions>());
    }

    [Fact]
    public void AFrenchSystemGetsTheFrenchTexts()
    {
        // Canadian French also gets the French texts, since only the two-letter language code
        // decides; the hero descriptions switch along with the level descriptions.
        CultureInfo.CurrentUICulture = new CultureInfo("fr-CA");
        ZGameManager.level_played = 0;
        StartMenu(true).LevelPanel(Button("1"));
        UnityPlayer.Frame();
        Assert.Equal(ZDataBase.level_solo_description_french[0], Opened<ALevelSolo>().description.text);
        Assert.Equal("1/ une chance en cas d'erreur", ZDataBase.heros_description[1, 0]);
    }
}
