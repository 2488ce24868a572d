/*
 * Plays whole sessions through Game. Each test builds one command list, runs it once in a new
 * process with an empty PlayerPrefs file, and checks what its `look` commands printed, with looks
 * numbered from 0 in the order given. Open walks the mode and level screens into gamePlay, and
 * Play is the shortcut for career level 0. Each `call` names an object and one of its methods. The
 * ad checks split Output at the "scene gamePlay" lines that the looks print.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class LevelTests
{
    /// <summary>Level n of the mode chosen in SceneMode (0 career, 1 drift … 4 simulation), opened from its screen.</summary>
    static string[] Open(int level, int mode = 0, string modeName = "levelSelection")
    {
        // Returns only the command list, so a test can chain several Opens in one run or append
        // its own steps. The mode number and modeName are passed separately, and the tests pair
        // them as the scenes array further down does.
        return new[] { "load SceneMode", "call SceneModeManager setPlayerPrefName " + modeName, "call SceneModeManager ModeScene " + mode,
            "call LevelLockManager startLevel " + level, "load gamePlay" };
    }

    static Game Play(params string[] commands)
    {
        // Career level 0, starting from an empty prefs file.
        return new Game().Run(Open(0).Concat(commands).ToArray());
    }

    [Fact]
    public void LevelStartKeepsItsEnvironmentAndPlacesTheCarAfterTheCover()
    {
        // Level index 4 should show Car5 and only Environment5. Straight after loading, the
        // BlockOut cover is up and the car has nothing to describe. After 0.3 s the cover is gone
        // and the car stands at (50, 0, 5), turned 150 degrees.
        var game = new Game().Run(Open(4).Concat(new[] { "look", "wait 0.3", "look" }).ToArray());
        Assert.NotNull(game.Shown("Canvas/BlockOut", 0));
        Assert.Equal("CarHolder/Car5", game.Shown("CarHolder/Car5", 0));
        Assert.Null(game.Shown("Canvas/BlockOut"));
        Assert.Equal("CarHolder/Car5: position (50.00, 0.00, 5.00); rotation (0.00, 150.00, 0.00)", game.Shown("CarHolder/Car5"));
        Assert.Equal(new[] { "Environments", "Environments/Environment5" }, game.Look().Where(l => l.StartsWith("Environments")));
    }

    [Fact]
    public void EachLevelDrivesItsCarAndSteeringButtonsSetTheFlags()
    {
        var game = new Game().Run(Open(7).Concat(new[] { "look Car", "call CarHolderSwitch usingStreeingNow", "look RCC",
            "call CarHolderSwitch usingTltNow", "look RCC", "call CarHolderSwitch usingBTNNow", "look RCC" }).ToArray());
        // Look 0 comes from `look Car`: for level index 7, the camera, the map and the single car
        // under CarHolder all give Car3.
        Assert.Equal("RCCCamera: playerCar Car3", game.Shown("RCCCamera", 0));
        Assert.Equal(new[] { "CarHolder/Car3" }, game.Paths("CarHolder/", 0));
        Assert.Equal("Map: playerTransform Car3", game.Shown("Map", 0));
        // Matching "RCC " with its space keeps the RCCCamera line out. Steering sets only the
        // wheel flag, tilt only the accelerometer flag, and buttons clears both.
        string flags = "RCC behaviorType=Custom useSteeringWheelForSteering={0} useAccelerometerForSteering={1} ";
        Assert.StartsWith(string.Format(flags, true, false), game.Line("RCC ", 1));
        Assert.StartsWith(string.Format(flags, false, true), game.Line("RCC ", 2));
        Assert.StartsWith(string.Format(flags, false, false), game.Line("RCC ", 3));
    }

    [Fact]
    public void TheShopsTruckIsKeptAndControlButtonsSwap()
    {
        var game = new Game().Run(new[] { "load shop", "call SelectionManager vehiclesSelection 2", "look" }.Concat(Open(0))
            .Concat(new[] { "look Truck", "call TruckSwitchManager useStreeingNow", "look Controls", "call TruckSwitchManager useBTNnow", "look Controls",
                "call TruckSwitchManager useTiltNow", "look Controls", "call TruckSwitchManager changePower", "look Controls",
                "call TruckSwitchManager changePower", "call TruckSwitchManager toggleControls", "look Controls",
                "call TruckSwitchManager toggleControls", "look Controls" }).ToArray());
        // Picking vehicle 2 in the shop should lead to levelSelection by itself, and then to
        // Truck3 in the level.
        Assert.Equal("scene levelSelection (3)", game.Look(0)[0]);
        Assert.Equal(new[] { "Trucks", "Trucks/Truck3" }, game.Look(1)[1..3]);
        // Cuts the 16 characters of "Canvas/Controls/" (7 + 9), leaving the control names.
        string[] shown(int n) => game.Paths("Canvas/Controls/", n).Select(p => p.Substring(16)).ToArray();
        // After steering, Tilt is shown; after buttons, Steering; after tilt, Buttons. changePower
        // flips 6x to 4x and back, and the two toggleControls calls give Buttons, then Steering.
        Assert.Equal(new[] { "6x", "Tilt" }, shown(2));
        Assert.Equal(new[] { "6x", "Steering" }, shown(3));
        Assert.Equal(new[] { "6x", "Buttons" }, shown(4));
        Assert.Equal(new[] { "4x", "Buttons" }, shown(5));
        Assert.Equal(new[] { "6x", "Buttons" }, shown(6));
        Assert.Equal(new[] { "6x", "Steering" }, shown(7));
    }

    [Fact]
    public void ObjectiveHoldsTheTimerAndPauseHaltsIt()
    {
        var game = Play("wait 2", "look", "call GameManager readForGame", "wait 1", "look", "call GameManager pauseGame", "wait 2", "look",
            "call GameManager resumeGame", "wait 1", "look");
        // Before readForGame the objective is up and the timer holds 00:00:00, even after two
        // seconds.
        Assert.Equal("Canvas/ObjectiveMenu/Objective: text \"Drive the truck out of the yard and park it in the marked bay.\"",
            game.Shown("Canvas/ObjectiveMenu/Objective", 0));
        Assert.Equal("Canvas/TimeText: text \"00:00:00\"", game.Shown("Canvas/TimeText", 0));
        Assert.Null(game.Shown("Canvas/ObjectiveMenu", 1));
        // One second after readForGame the timer reads 00:01:58. Pausing sets time scale 0.1 and
        // two more seconds leave it there, and one second after resuming it reads 00:01:57.
        Assert.Equal("Canvas/TimeText: text \"00:01:58\"", game.Shown("Canvas/TimeText", 1));
        Assert.NotNull(game.Shown("Canvas/PauseMenu", 2));
        Assert.Equal("time scale 0.1", game.Line("time scale", 2));
        Assert.Equal("Canvas/TimeText: text \"00:01:58\"", game.Shown("Canvas/TimeText", 2));
        Assert.Null(game.Shown("Canvas/PauseMenu"));
        Assert.Equal("time scale 1", game.Line("time scale"));
        Assert.Equal("Canvas/TimeText: text \"00:01:57\"", game.Shown("Canvas/TimeText"));
    }

    [Fact]
    public void TimerRunsOutIntoTheTimesUpPanel()
    {
        var game = new Game().Run(Open(1).Concat(new[] { "call GameManager readForGame", "wait 129", "look", "wait 2", "look" }).ToArray());
        // After 129 s, level 1's timer reads zero but the TimesUp panel is not yet up. Two seconds
        // later the text changes, the panel appears and time scale drops to 0.1.
        Assert.Equal("Canvas/TimeText: text \"00:00:00\"", game.Shown("Canvas/TimeText", 0));
        Assert.Null(game.Shown("Canvas/TimesUp", 0));
        Assert.Equal("Canvas/TimeText: text \"Time's UP\"", game.Shown("Canvas/TimeText"));
        Assert.NotNull(game.Shown("Canvas/TimesUp"));
        Assert.Equal("time scale 0.1", game.Line("time scale"));
    }

    [Fact]
    public void CollisionsFailTheLevelAtMax()
    {
        // `look Nothing` is look 0 and serves as a marker, so Split(...)[1] holds the lines
        // between the first two looks and [2] the lines after look 1.
        var game = Play("look Nothing", "hit CollisionManager", "hit CollisionManager", "wait 2", "look", "hit CollisionManager", "wait 13.1", "look");
        // Two hits show 2/3 with no failure menu and no ad. The third hit gives 3/3, and 13.1 s
        // later the failure menu is up at time scale 0.1 with exactly one ad.
        Assert.Equal("Canvas/HitCounter: text \"2/3\"", game.Shown("Canvas/HitCounter", 1));
        Assert.Null(game.Shown("Canvas/LevelFailedMenu", 1));
        Assert.DoesNotContain("Kaizen: interstitial ad shown", game.Output.Split("\nscene gamePlay")[1]);
        Assert.Equal("Canvas/HitCounter: text \"3/3\"", game.Shown("Canvas/HitCounter"));
        Assert.NotNull(game.Shown("Canvas/LevelFailedMenu"));
        Assert.Equal("time scale 0.1", game.Line("time scale"));
        Assert.Single(game.Output.Split("\nscene gamePlay")[2].Split('\n'), l => l == "Kaizen: interstitial ad shown");
    }

    [Fact]
    public void ParkingCompletesTheLevelOnceAndUnlocksTheNextInItsMode()
    {
        var game = new Game().Run(Open(2, 1, "DriftMode").Concat(new[] { "call GameManager readForGame", "enter DestinationManager Player",
            "look", "wait 2", "look", "wait 1.1", "look", "wait 3", "look" }).ToArray());
        // Entering with the Player tag shows the parking image at once. Two seconds later the
        // destination camera has replaced the RCC camera, and after 1.1 s more the menu shows 3000
        // cash, three stars and the completion sound.
        Assert.NotNull(game.Shown("Canvas/ParkingImage", 0));
        Assert.Null(game.Shown("DestinationCamera", 0));
        Assert.NotNull(game.Shown("DestinationCamera", 1));
        Assert.Null(game.Shown("RCCCamera", 1));
        Assert.Null(game.Shown("Canvas/LevelCompleteMenu", 1));
        Assert.Equal("Canvas/LevelCompleteMenu/CashEarned: text \"Cash Earned 3000\"", game.Shown("Canvas/LevelCompleteMenu/CashEarned", 2));
        Assert.Equal("GameManager: playing levelCompleteSound", game.Shown("GameManager", 2));
        Assert.Equal(3, game.Look(2).Count(l => l.StartsWith("Canvas/LevelCompleteMenu/Star")));
        // Three seconds later the cash is still 3000, so completion paid out once; level index 2
        // of drift stores its stars and unlocks levelFourDrift.
        Assert.Equal("PlayerPrefs playerCash=3000 levelThreeStars=3 levelFourDrift=1", game.Line("PlayerPrefs"));
        Assert.Equal("Canvas/LevelCompleteMenu/CashEarned: text \"Cash Earned 3000\"", game.Shown("Canvas/LevelCompleteMenu/CashEarned"));
    }

    [Fact]
    public void LeavingThePlaceOrAnotherTagCompletesNothing()
    {
        var game = Play("enter DestinationManager Enemy", "look", "enter DestinationManager Player", "wait 1", "exit DestinationManager Player",
            "look", "wait 4", "look");
        // An Enemy entry, or a Player leaving after one second, completes nothing and writes no
        // prefs.
        Assert.Null(game.Shown("Canvas/ParkingImage", 0));
        Assert.Null(game.Shown("Canvas/ParkingImage", 1));
        Assert.Null(game.Shown("Canvas/LevelCompleteMenu"));
        Assert.Null(game.Shown("DestinationCamera"));
        Assert.Equal("PlayerPrefs", game.Line("PlayerPrefs"));
    }

    [Fact]
    public void OpponentSlowsTheGameOnlyBeforeCompletion()
    {
        var game = Play("call GameManager oppnentWon", "look", "call GameManager readForGame", "enter DestinationManager Player",
            "wait 3.2", "call GameManager oppnentWon", "look");
        // Before completion, oppnentWon sets time scale 0.3; once the complete menu is up, the
        // same call leaves it at 1.
        Assert.Equal("time scale 0.3", game.Line("time scale", 0));
        Assert.NotNull(game.Shown("Canvas/LevelCompleteMenu"));
        Assert.Equal("time scale 1", game.Line("time scale"));
    }

    [Fact]
    public void NextLevelOpensTheScreenOfTheCarBehaviourWithTheLevelUnlocked()
    {
        string[] scenes = { "levelSelection", "DriftMode", "FunMode", "ChallengeMode", "SimulationMode" };
        // All five modes run in one process, each followed by nextLevel and `look Level2`, so look
        // m belongs to mode m.
        var game = new Game().Run(Enumerable.Range(0, 5).SelectMany(m => Open(0, m, scenes[m]).Concat(new[] { "call GameManager nextLevel", "look Level2" }))
            .Concat(new[] { "load gamePlay", "look Objective" }).ToArray());
        for (int m = 0; m < 5; m++)
        {
            Assert.StartsWith("scene " + scenes[m] + " (", game.Look(m)[0]);
            Assert.Equal("Canvas/Levels/Level2: interactable True; color white", game.Shown("Canvas/Levels/Level2", m));
        }
        // Each mode keeps its own unlock key. The last objective differs from the level-0 text
        // checked in ObjectiveHoldsTheTimerAndPauseHaltsIt.
        Assert.Equal("PlayerPrefs levelTwo=1 levelTwoDrift=1 levelTwoFun=1 levelTwoChallenge=1 levelTwoSimulator=1", game.Line("PlayerPrefs"));
        Assert.Equal("Canvas/ObjectiveMenu/Objective: text \"Follow the arrows through the depot and park at the loading dock.\"",
            game.Shown("Canvas/ObjectiveMenu/Objective"));
    }

    [Fact]
    public void RestartReloadsWithAnAdAndMainMenuLeaves()
    {
        var game = Play("look Nothing", "call GameManager restartGame", "look", "wait 1", "call GameManager backToMain", "look");
        // restartGame passes through the loading scene with exactly one ad, and backToMain reaches
        // startMenu.
        Assert.Equal("scene loading (8)", game.Look(1)[0]);
        Assert.Single(Regex.Matches(game.Output.Split("\nscene gamePlay")[1], "Kaizen: interstitial ad shown"));
        Assert.Equal("scene startMenu (1)", game.Look()[0]);
    }

    [Fact]
    public void SettingsSwitchMusicAndSound()
    {
        var game = Play("call GameManager Setting", "call GameManager SettingMusicOff", "call GameManager SettingSoundOff", "look",
            "call GameManager SettingMusicOn", "call GameManager SettingSoundOn", "call GameManager SettingBackBtn", "look", "call GameManager Setting", "look Settings");
        string[] buttons = { "Low", "Medium", "High" };
        // With both off, the panel offers MusicOff and SoundOff, the music object is not shown and
        // the four RCC volumes read 0.
        Assert.Equal(new[] { "MusicOff", "SoundOff" }.Concat(buttons).Select(b => "Canvas/Settings/" + b), game.Paths("Canvas/Settings/", 0));
        Assert.Null(game.Shown("BackgroundMusic", 0));
        Assert.StartsWith("RCC behaviorType=Custom useSteeringWheelForSteering=False useAccelerometerForSteering=False maxGearShiftingSoundVolume=0 maxCrashSoundVolume=0 maxWindSoundVolume=0 maxBrakeSoundVolume=0", game.Line("RCC ", 0));
        Assert.Null(game.Shown("Canvas/Settings", 1));
        Assert.NotNull(game.Shown("BackgroundMusic", 1));
        // Turning them on restores the RCC_Settings defaults, and reopening the panel shows
        // MusicOn and SoundOn.
        Assert.EndsWith("maxGearShiftingSoundVolume=0.25 maxCrashSoundVolume=0.5 maxWindSoundVolume=0.1 maxBrakeSoundVolume=0.1", game.Line("RCC ", 1));
        Assert.Equal(new[] { "MusicOn", "SoundOn" }.Concat(buttons).Select(b => "Canvas/Settings/" + b), game.Paths("Canvas/Settings/"));
    }

    [Fact]
    public void QualityButtonsMarkTheChoiceAndSetTheLevel()
    {
        var game = Play("call GameManager Setting", "call GameManager LowQuality", "look Settings/", "call GameManager MediumQuality", "look Settings/",
            "call GameManager HighQuality", "look Settings/");
        string[] levels = { "Fastest", "Fast", "Simple" }, names = { "Low", "Medium", "High" };
        for (int n = 0; n < 3; n++)
        {
            // Low, Medium and High give Fastest, Fast and Simple, and only the chosen button is
            // yellow.
            Assert.Equal("quality " + levels[n], game.Line("quality", n));
            for (int b = 0; b < 3; b++)
                Assert.Equal("Canvas/Settings/" + names[b] + ": interactable True; color " + (b == n ? "yellow" : "white"), game.Shown("Canvas/Settings/" + names[b], n));
        }
    }
}
