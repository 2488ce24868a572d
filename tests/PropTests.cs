/*
 * Checks level props, cameras and path movers by loading gamePlay or pathDemo in a Game, sending
 * trigger enters and exits, method calls, key presses and waits, and comparing what later looks
 * report. A filter such as "look Door" limits a snapshot to matching paths, and Shown and Paths
 * read that snapshot by index, or the latest when none is given. The expected values therefore
 * depend on the exact waits in each script.
 */
using System.Linq;
using Xunit;

public class PropTests
{
    [Fact]
    public void EnteringADirectionMarkerShowsTheNextOne()
    {
        // A single Player entry is expected to leave only Direction2 visible among the Direction
        // paths.
        var game = new Game().Run("load gamePlay", "enter DirectionManager Player", "look Direction");
        Assert.Equal(new[] { "Direction2" }, game.Paths("Direction"));
    }

    [Fact]
    public void DoorsOpenAndCloseForThePlayerOnly()
    {
        // The Enemy events come after the Player ones and must change nothing: the door stays open
        // after the Enemy enters and closed after it exits.
        var game = new Game().Run("load gamePlay", "enter DoorController Player", "enter DoorController Enemy", "look Door",
            "exit DoorController Player", "exit DoorController Enemy", "look Door");
        Assert.Equal("DoorHinge: animator isOpen=True isClose=False", game.Shown("DoorHinge", 0));
        Assert.Equal("DoorHinge: animator isOpen=False isClose=True", game.Shown("DoorHinge"));
    }

    [Fact]
    public void CameraButtonsLeaveExactlyOneCameraOn()
    {
        string[] views = { "LeftCameraActive", "RightCameraActive", "UpCameraActive", "DownCameraActive" };
        string[] cameras = { "LeftCamera", "RightCamera", "FrontCamera", "RCCCamera" };
        // Each view pressed first in a fresh level, before the two-second lookup; then the lookup
        // resets to the RCC view, and each view again.
        var game = new Game().Run(views.SelectMany(v => new[] { "load gamePlay", "call CameraController " + v, "look Camera" })
            .Concat(new[] { "wait 2", "look Camera" }).Concat(views.SelectMany(v => new[] { "call CameraController " + v, "look Camera" })).ToArray());
        // on(n) lists the objects in look n whose path ends in Camera, leaving out
        // DestinationCamera. Looks 0 to 3 follow the fresh loads, look 4 follows the two-second
        // wait, and looks 5 to 8 follow the second round.
        string[] on(int n) => game.Paths("", n).Where(p => p.EndsWith("Camera") && p != "DestinationCamera").ToArray();
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(new[] { cameras[i] }, on(i));
            Assert.Equal(new[] { cameras[i] }, on(i + 5));
        }
        Assert.Equal(new[] { "RCCCamera" }, on(4));
    }

    [Fact]
    public void ControlPanelAnimatesAndSwapsItsButtons()
    {
        var game = new Game().Run("load gamePlay", "call ControlChangeAnim showControlNow", "look Control", "call ControlChangeAnim hideControlNow", "look Control");
        Assert.NotNull(game.Shown("Canvas/HideControls", 0));
        Assert.Null(game.Shown("Canvas/ShowControls", 0));
        Assert.Equal("ControlPanel: animator isShowing=True isHidding=False", game.Shown("ControlPanel", 0));
        Assert.NotNull(game.Shown("Canvas/ShowControls"));
        Assert.Null(game.Shown("Canvas/HideControls"));
        Assert.Equal("ControlPanel: animator isShowing=False isHidding=True", game.Shown("ControlPanel"));
    }

    [Fact]
    public void WindmillTurnsEvenlyLoopAfterLoopAndTheSpringFollowsItsWheel()
    {
        var game = new Game().Run("load gamePlay", "wait 1", "look", "wait 2", "look Windmill");
        // The angle is 46.5 degrees after one second and 136.5 degrees after three, so it gains 90
        // degrees in two seconds. The second value is printed as (43.5, 180, 180), which is the
        // same orientation.
        Assert.Equal("Windmill: rotation (46.50, 0.00, 0.00)", game.Shown("Windmill", 0));
        Assert.Equal("Windmill: rotation (43.50, 180.00, 180.00)", game.Shown("Windmill"));
        Assert.Equal("Axle/Spring: position (1.00, 0.22, 2.00)", game.Shown("Axle/Spring", 0));
    }

    [Fact]
    public void PausedMoverShowsItsBoxUntilUpSetsItMoving()
    {
        // After one second the mover is paused and shows the text given to ShowInformation; one
        // second of up then moves it 5 units along z.
        var game = new Game().Run("load pathDemo", "wait 1", "call CameraInputDemo ShowInformation Hello there", "look CameraInputMover", "key up 1", "look CameraInputMover");
        Assert.Equal("CameraInputMover: gui \"\"; gui \"Hello there\"", game.Shown("CameraInputMover", 0));
        Assert.Equal("CameraInputMover: position (0.00, 0.00, 5.00)", game.Shown("CameraInputMover"));
    }

    [Fact]
    public void ArrowsScrubTheMoverBetweenItsEnds()
    {
        var game = new Game().Run("load pathDemo", "key right 1", "look PathInputMover", "key right 10", "look PathInputMover",
            "key left 1", "look PathInputMover", "key left 0.1", "look PathInputMover", "key left 10", "look PathInputMover");
        // Traced at 5 units per second: 1 s of right reaches (5,0,20) at yaw 90, and 10 s more
        // clamps at the far end (10,0,30) with speed 0. 1 s of left returns to z 25 at yaw 180,
        // 0.1 s more reaches 24.5, and 10 s of left clamps at the start (0,0,20) at yaw 270.
        Assert.Equal("PathInputMover: animator Speed=5; position (5.00, 0.00, 20.00); rotation (0.00, 90.00, 0.00)", game.Shown("PathInputMover", 0));
        Assert.Equal("PathInputMover: animator Speed=0; position (10.00, 0.00, 30.00)", game.Shown("PathInputMover", 1));
        Assert.Equal("PathInputMover: animator Speed=5; position (10.00, 0.00, 25.00); rotation (0.00, 180.00, 0.00)", game.Shown("PathInputMover", 2));
        Assert.Equal("PathInputMover: animator Speed=5; position (10.00, 0.00, 24.50); rotation (0.00, 180.00, 0.00)", game.Shown("PathInputMover", 3));
        Assert.Equal("PathInputMover: animator Speed=0; position (0.00, 0.00, 20.00); rotation (0.00, 270.00, 0.00)", game.Shown("PathInputMover"));
    }

    [Fact]
    public void PathIndicatorEmitsEveryFifthOfASecondWithItsYaw()
    {
        var game = new Game().Run("load pathDemo", "look Particles", "wait 1", "look Particles");
        // One particle is emitted at once and five more over one second, one every 0.2 s; 2.3562
        // radians is 135 degrees.
        Assert.Equal("IndicatorMover/Particles: emitted 1 startRotation 2.3562", game.Shown("IndicatorMover/Particles", 0));
        Assert.Equal("IndicatorMover/Particles: emitted 6 startRotation 2.3562", game.Shown("IndicatorMover/Particles"));
    }
}
