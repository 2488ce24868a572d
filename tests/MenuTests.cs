/*
 * Checks the menus and level-selection screens by scripting a Game and comparing what it printed.
 * Each test builds a Game, optionally with key=value lines that the assertions treat as saved
 * values, runs commands such as load, call, wait and look in order, and then reads the results.
 * Look(n) gives the lines of the n-th look, or of the latest look when no index is given, and its
 * first line is the scene header with the build index. Shown finds one object's line in a look or
 * null when it is absent, Line finds an output line by its prefix, and Output is the whole text.
 * Looks are counted in order, so adding or moving a look in a script shifts every later index.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashOpensTheStartMenuAfterFourSeconds()
    {
        // The waits add up: after 3.9 seconds the first scene is still shown, and 0.3 more (4.2 in
        // all) passes the four-second mark, so only the third look sees the next scene.
        var game = new Game().Run("look", "wait 3.9", "look", "wait 0.3", "look");
        Assert.Equal("scene splash (0)", game.Look(0)[0]);
        Assert.Equal("scene splash (0)", game.Look(1)[0]);
        Assert.Equal("scene startMenu (1)", game.Look(2)[0]);
    }

    [Fact]
    public void EverySceneOfTheBuildListLoadsAndRuns()
    {
        // The array order must match the build order, because each header carries the scene's
        // position in parentheses; for example gamePlay is (9).
        string[] scenes = { "splash", "startMenu", "SceneMode", "levelSelection", "DriftMode", "FunMode", "ChallengeMode",
            "SimulationMode", "loading", "gamePlay", "shop", "pathDemo" };
        // Each scene is loaded, looked at and then given three seconds, so look i belongs to
        // scenes[i].
        var game = new Game().Run(scenes.SelectMany(s => new[] { "load " + s, "look", "wait 3" }).ToArray());
        for (int i = 0; i < scenes.Length; i++) Assert.Equal("scene " + scenes[i] + " (" + i + ")", game.Look(i)[0]);
    }

    [Fact]
    public void MainMenuOpensLinksSavesAnEmptyNameAndLoadsScenes()
    {
        // Three calls come before the first look: an unknown scene name must leave the start menu
        // in place and print an error, and the name request with no input stores an empty
        // playerName.
        var game = new Game().Run("load startMenu", "call SocailManager openThisLink https://example.org/page",
            "call SocailManager getUserName", "call SocailManager gotoLevel Nowhere", "look", "call SocailManager gotoLevel SceneMode", "look");
        Assert.Contains("Opened URL https://example.org/page", game.Output);
        Assert.Contains("Error: Scene 'Nowhere'", game.Output);
        Assert.Equal("scene startMenu (1)", game.Look(0)[0]);
        Assert.Equal("scene SceneMode (2)", game.Look()[0]);
        Assert.Equal("PlayerPrefs playerName=", game.Line("PlayerPrefs"));
    }

    [Fact]
    public void MainMenuQuitsAndResetsTheTimeScale()
    {
        var game = new Game().Run("load gamePlay", "call GameManager pauseGame", "call GameManager backToMain", "look",
            "call SocailManager quitGame", "look");
        Assert.Equal("time scale 1", game.Line("time scale"));
        // Counts scene headers at line starts, plus one at the very start of the output; only one
        // is expected even though the script looks twice.
        Assert.Equal(1, Regex.Matches(game.Output, "\nscene ").Count + (game.Output.StartsWith("scene ") ? 1 : 0));
        Assert.Contains("Application quit", game.Output);
    }

    [Fact]
    public void MenuMusicLivesThroughTheMenusOnlyAndStaysSingle()
    {
        var game = new Game().Run("load startMenu", "call SocailManager gotoLevel SceneMode", "look",
            "call SceneModeManager ModeScene 0", "call LevelLockManager backToMain", "wait 0.1", "look",
            "call SocailManager gotoLevel SceneMode", "call SceneModeManager ModeScene 0", "look",
            "call LevelLockManager startLevel 0", "look");
        // Look 0 is the mode screen reached from the menu, look 1 is the start menu after going
        // back, and look 2 is the mode's level screen. The music must exist in each of them, be
        // listed once on returning, and be gone on the loading screen.
        Assert.NotNull(game.Shown("Music", 0));
        Assert.Single(game.Look(1), l => l == "Music");
        Assert.NotNull(game.Shown("Music", 2));
        Assert.Equal("scene loading (8)", game.Look()[0]);
        Assert.Null(game.Shown("Music"));
    }

    [Fact]
    public void ModeButtonsAreLockedUntilTheirPrefIsSet()
    {
        // Only FunMode is saved, so Drift starts locked with its lock icon, Fun starts open with
        // none, and neither panel is shown.
        var game = new Game("FunMode=1").Run("load SceneMode", "look", "call SceneModeManager SceneModeUnlock DriftMode", "look");
        Assert.Equal("Canvas/Modes/Drift: interactable False; color white", game.Shown("Canvas/Modes/Drift", 0));
        Assert.NotNull(game.Shown("Canvas/Modes/Drift/Lock", 0));
        Assert.Equal("Canvas/Modes/Fun: interactable True; color white", game.Shown("Canvas/Modes/Fun", 0));
        Assert.Null(game.Shown("Canvas/Modes/Fun/Lock", 0));
        Assert.Null(game.Shown("Canvas/WatchVideo", 0));
        Assert.Null(game.Shown("Canvas/NoNetwork", 0));
        // Unlocking reruns the refresh: the new mode opens, the others keep their state.
        Assert.Equal("Canvas/Modes/Drift: interactable True; color white", game.Shown("Canvas/Modes/Drift"));
        Assert.Null(game.Shown("Canvas/Modes/Drift/Lock"));
        Assert.Equal("Canvas/Modes/Fun: interactable True; color white", game.Shown("Canvas/Modes/Fun"));
        Assert.NotNull(game.Shown("Canvas/Modes/Challenge/Lock"));
    }

    [Fact]
    public void EachModeSetsTheCarBehaviourAndOpensItsLevelSelection()
    {
        string[] scenes = { "levelSelection", "DriftMode", "FunMode", "ChallengeMode", "SimulationMode" };
        string[] behaviours = { "Custom", "Drift", "Fun", "Racing", "Simulator" };
        // ModeScene i opens scenes[i] and sets behaviours[i]; for example, 3 opens ChallengeMode
        // with Racing. The RCC line is read by occurrence, and each call adds one.
        var game = new Game().Run(Enumerable.Range(0, 5).SelectMany(i => new[] { "load SceneMode", "call SceneModeManager ModeScene " + i, "look" }).ToArray());
        for (int i = 0; i < 5; i++)
        {
            Assert.StartsWith("scene " + scenes[i] + " (", game.Look(i)[0]);
            Assert.StartsWith("RCC behaviorType=" + behaviours[i] + " ", game.Line("RCC ", i));
        }
    }

    [Fact]
    public void VideoPanelShowsAndHides()
    {
        var game = new Game().Run("load SceneMode", "call SceneModeManager watchVideo", "look", "call SceneModeManager HideVideo", "look");
        Assert.NotNull(game.Shown("Canvas/WatchVideo", 0));
        Assert.Null(game.Shown("Canvas/WatchVideo"));
    }

    [Fact]
    public void RewardedVideoUnlocksTheModeOnceAdsAreReady()
    {
        // The pref name is set before watchVideo. The first ShowRewardedVideo is expected to show
        // the NoNetwork panel and save nothing, which is why the PlayerPrefs line is bare. The
        // second opens DriftMode and saves DriftMode=1.
        var game = new Game().Run("load SceneMode", "call SceneModeManager setPlayerPrefName DriftMode", "call SceneModeManager watchVideo",
            "call SceneModeManager ShowRewardedVideo", "look", "call SceneModeManager ShowRewardedVideo", "look",
            "call LevelLockManager backToSceneMode", "look");
        Assert.Equal("scene SceneMode (2)", game.Look(0)[0]);
        Assert.NotNull(game.Shown("Canvas/NoNetwork", 0));
        Assert.Null(game.Shown("Canvas/WatchVideo", 0));
        Assert.Equal("PlayerPrefs", game.Line("PlayerPrefs", 0));
        Assert.Equal("scene DriftMode (4)", game.Look(1)[0]);
        Assert.Equal("PlayerPrefs DriftMode=1", game.Line("PlayerPrefs", 1));
        Assert.Equal("Canvas/Modes/Drift: interactable True; color white", game.Shown("Canvas/Modes/Drift"));
        Assert.Null(game.Shown("Canvas/Modes/Drift/Lock"));
    }

    [Fact]
    public void EachLevelScreenOpensLevelsByItsOwnModeFlags()
    {
        string[] scenes = { "levelSelection", "DriftMode", "FunMode", "ChallengeMode", "SimulationMode" };
        // Each screen reads its own flag, and exactly one is set per screen here. levelTwo opens
        // level 2 on levelSelection and levelThereDrift opens level 3 on DriftMode, so screen i
        // opens level i + 2. Every other level except Level1 stays locked.
        var game = new Game("levelTwo=1\nlevelThereDrift=1\nlevelFourFun=1\nlevelFiveChallenge=1\nlevelSixSimulator=1")
            .Run(scenes.SelectMany(s => new[] { "load " + s, "look Levels" }).ToArray());
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal("Canvas/Levels/Level1: interactable True; color white", game.Shown("Canvas/Levels/Level1", i));
            for (int level = 2; level <= 10; level++)
            {
                bool open = level == i + 2;
                Assert.Equal("Canvas/Levels/Level" + level + ": interactable " + open + "; color white", game.Shown("Canvas/Levels/Level" + level, i));
                Assert.Equal(!open, game.Shown("Canvas/Levels/Level" + level + "/Lock", i) != null);
            }
        }
        // Each of the five loads is expected to show one interstitial.
        Assert.Equal(5, Regex.Matches(game.Output, "Kaizen: interstitial ad shown").Count);
    }

    [Fact]
    public void LevelStarsAreLitFromTheirPrefs()
    {
        // Stars follow the saved counts: two for Level1, three for Level10 and none elsewhere.
        // Entry 6 being the time scale line shows that no further Star lines were listed.
        var game = new Game("levelOneStars=2\nlevelTenStars=3").Run("load levelSelection", "look Star");
        Assert.Equal(new[] { "Canvas/Levels/Level1/Star1", "Canvas/Levels/Level1/Star2", "Canvas/Levels/Level10/Star1",
            "Canvas/Levels/Level10/Star2", "Canvas/Levels/Level10/Star3" }, game.Look().Skip(1).Take(5));
        Assert.StartsWith("time scale", game.Look()[6]);
    }

    [Fact]
    public void LevelScreenButtonsLeaveForOtherScreens()
    {
        // CareerMode stays in the scene and swaps panels, while the other buttons each load
        // another scene.
        var game = new Game().Run("load DriftMode", "call LevelLockManager CareerMode", "look", "call LevelLockManager backToShop", "look",
            "load FunMode", "call LevelLockManager backToSceneMode", "look", "load levelSelection", "call LevelLockManager backToMain", "look");
        Assert.NotNull(game.Shown("Canvas/Levels", 0));
        Assert.Null(game.Shown("Canvas/SceneMode", 0));
        Assert.Equal("scene shop (10)", game.Look(1)[0]);
        Assert.Equal("scene SceneMode (2)", game.Look(2)[0]);
        Assert.Equal("scene startMenu (1)", game.Look(3)[0]);
    }

    [Fact]
    public void StartingALevelLoadsItThroughTheLoadingScreen()
    {
        // The slider reads 0 right after the call and 0.30 after a tenth of a second, and the
        // level scene is up after 0.6 seconds in all. Level 3's objective text shows which level
        // was loaded.
        var game = new Game().Run("load levelSelection", "call LevelLockManager startLevel 3", "look", "wait 0.1", "look", "wait 0.5", "look");
        Assert.Equal("scene loading (8)", game.Look(0)[0]);
        Assert.Equal("Canvas/Slider: slider 0.00", game.Shown("Canvas/Slider", 0));
        Assert.Equal("Canvas/Slider: slider 0.30", game.Shown("Canvas/Slider", 1));
        Assert.Equal("scene gamePlay (9)", game.Look()[0]);
        Assert.Equal("Canvas/ObjectiveMenu/Objective: text \"Take the truck through the town streets to the warehouse.\"",
            game.Shown("Canvas/ObjectiveMenu/Objective"));
    }
}
