/*
 * xUnit tests that drive the built scene only through GameSpace.Play and direct changes to the
 * scene objects. xUnit makes a new instance for each test, so the constructor rebuilds the scene
 * every time. Console output is captured so that the "sound: name" lines written by
 * AudioSource.Play can be counted. Enter teleports the player onto a trigger and runs one frame,
 * so the engine's trigger check reports the entry.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests {
    readonly StringWriter console = new StringWriter();
    readonly MainState state;
    readonly Transform player;

    public GameTests() {
        // Console and Cursor are static and survive between tests. Redirecting output and
        // resetting the lock gives each test its own sound count and a real check that starting
        // locks the cursor.
        System.Console.SetOut(console);
        Cursor.lockState = CursorLockMode.None;
        GameSpace.Start();
        // The first frame sends Start to every active script before any test acts.
        Run(1);
        state = GameObject.Find("System").GetComponent<MainState>();
        player = state.character.transform;
    }

    static void Run(int frames, float h = 0, float v = 0, float mouseX = 0, float mouseY = 0, bool button = false) => GameSpace.Play(h, v, mouseX, mouseY, button, frames);

    void Enter(string trigger) {
        // Setting the position directly puts the player inside the trigger box. The next frame
        // sees it as newly entered.
        player.position = GameObject.Find(trigger).transform.position;
        Run(1);
    }

    int Played(string sound) => Regex.Matches(console.ToString(), "sound: " + sound).Count;

    static void Near(Vector3 expected, Vector3 actual) {
        // Precision 1 means the distance must round to 0.0, so the vectors must be within about
        // 0.05 of each other.
        Assert.Equal(0, Vector3.Distance(expected, actual), 1);
    }

    [Fact]
    public void StartGameLoadsGameSpaceAndLocksTheCursor() {
        Assert.Null(GameObject.Find("Menu"));
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void MouseTurnsThePlayerAndPitchesTheCameraUpToTheLimit() {
        // Turning from facing +z to facing +x is a quarter turn to the right.
        Run(25, mouseX: 9);
        Near(new Vector3(1, 0, 0), player.forward);
        Run(20, mouseY: 10);
        // A forward y of 0.5 is a pitch of 30 degrees (sin 30° = 0.5). Further mouse input does
        // not raise it past that.
        Assert.Equal(0.5f, GameObject.Find("Camera").transform.forward.y, 2);
    }

    [Fact]
    public void VerticalWalksAlongTheFacingWithoutLiftWhereNoStepIsAhead() {
        Run(25, mouseX: 9);
        Run(20, v: 1);
        Run(30);
        // Thirty idle frames let drag stop the player. The walk then ends 2 units along x at the
        // start height of 15.
        Near(new Vector3(2, 15, 0), player.position);
    }

    [Fact]
    public void AStepAheadLiftsThePlayer() {
        Run(10, h: -1, v: 1);
        // Left and forward head toward the step at (-4, 14.5, 4), which must lift the player above
        // its start height.
        Assert.True(player.position.y > 15.5f);
    }

    [Theory]
    [InlineData("Phone", "electric", -9f, 0f, 1)]
    [InlineData("Locket", "locket", 9f, 0f, 0)]
    [InlineData("Bed", "blanket", 0f, -10f, 0)]
    public void LookingShowsTheHintAndAClickWithinReachTakesTheItem(string item, string flag, float mouseX, float mouseY, int sounds) {
        // The flag field is looked up by name, so each case reads its own MainState flag.
        var taken = typeof(MainState).GetField(flag);
        Run(25, mouseX: mouseX, mouseY: mouseY);
        Run(1, button: true);
        // From the start point the item is looked at but out of reach, so the click takes nothing
        // and no hint shows.
        Assert.False((bool)taken.GetValue(state));
        Assert.Null(GameObject.Find(item + "Hint"));
        Run(10, v: 1);
        Run(30);
        Assert.NotNull(GameObject.Find(item + "Hint"));
        // A large turn away hides the hint, and the opposite turn faces the item again before the
        // click.
        Run(1, mouseX: 200);
        Assert.Null(GameObject.Find(item + "Hint"));
        Run(1, mouseX: -200);
        Run(1, button: true);
        Assert.True((bool)taken.GetValue(state));
        Assert.Null(GameObject.Find(item));
        // Only the phone plays a sound when taken.
        Assert.Equal(sounds, Played(item));
    }

    [Fact]
    public void HoldingTheButtonAtThePictureSetsLocketAndRaisesTheFrame() {
        // Fifty frames at mouse x 9 give a half turn, so the player faces -z toward the picture at
        // z -4.4.
        Run(50, mouseX: 9);
        Run(30, v: 1);
        Run(30);
        Run(10, button: true);
        Assert.True(state.locket);
        Assert.True(GameObject.Find("Frame").transform.position.y > 15.6f);
        Assert.Equal(1, Played("Picture"));
    }

    [Fact]
    public void TheDoorSendsToTheBackWallWithoutTheItemsAndOpensWithThem() {
        (state.locket, state.blanket) = (true, true);
        Run(30, v: 1);
        Run(30);
        Run(1, button: true);
        Assert.Equal(1, Played("Door"));
        Assert.Equal(MainState.RegionState.BACKWALL, state.currentState);
        Assert.All(new[] { "Bed", "Shelf", "Dresser" }, name => Assert.Null(GameObject.Find(name)));
        state.electric = true;
        // A frame with the button up is needed between clicks. GetMouseButtonDown needs the button
        // released on the previous frame.
        Run(1);
        Run(1, button: true);
        Run(80);
        // The panel's forward has turned from +z to +x, a quarter turn. The door sound count stays
        // at one.
        Near(new Vector3(1, 0, 0), GameObject.Find("DoorPanel").transform.forward);
        Assert.Equal(1, Played("Door"));
    }

    [Fact]
    public void TheBackWallOpensInBackwallOnly() {
        Enter("BackWallTrigger");
        Assert.NotNull(GameObject.Find("BackWall"));
        // Stepping out and running a frame records the exit, so the next Enter counts as a fresh
        // entry.
        player.position = new Vector3(0, 15, 0);
        Run(1);
        state.currentState = MainState.RegionState.BACKWALL;
        Enter("BackWallTrigger");
        Assert.Null(GameObject.Find("BackWall"));
    }

    [Fact]
    public void TheOutletWallAppearsAndFollowsAlongPlusXOnly() {
        state.currentState = MainState.RegionState.BACKWALL;
        Enter("OutletTrigger");
        var wall = GameObject.Find("OutletWall").transform;
        Run(10, h: -1);
        Run(30);
        // Moving toward -x leaves the wall at its start of x -1. Moving toward +x carries it along
        // to x 1.
        Near(new Vector3(-1, 15, -6.5f), wall.position);
        Run(30, h: 1);
        Run(30);
        Near(new Vector3(1, 15, -6.5f), wall.position);
    }

    [Fact]
    public void TheWorldFlipsAboutThePlayerThenFallsAboutForward() {
        var world = state.worldHousing.transform;
        Enter("FlipTrigger");
        Run(100);
        Near(new Vector3(0, -1, 0), world.up);
        // A half turn about a line along x through the player at (5, 15, -6.5) moves World's
        // origin from (0, 0, 0) to (0, 30, -13).
        Near(new Vector3(0, 30, -13), world.position);
        Assert.Equal(1, Played("FlipTrigger"));
        Enter("FallTrigger");
        Run(100);
        Near(new Vector3(-1, 0, 0), world.up);
        // The fall turns World so that FallTrigger, a child of World, is back at its first world
        // place.
        Near(new Vector3(8, 15, -6.5f), GameObject.Find("FallTrigger").transform.position);
    }

    [Fact]
    public void TheEndTriggerShowsTheEndWall() {
        Enter("EndTrigger");
        Assert.NotNull(GameObject.Find("EndWall"));
    }

    [Fact]
    public void ResetPutsThePlayerTheWorldAndTheWallsBackAndTheItemsNotTaken() {
        state.electric = true;
        // The world is disturbed first (items and walls switched, the state changed, a flip begun)
        // so the reset has something to restore.
        foreach (var o in new[] { state.phoneS, state.locketS, state.bed, state.shelf, state.dresser, state.dissapearingWall }) {
            o.SetActive(false);
        }
        state.outletWall.SetActive(true);
        state.currentState = MainState.RegionState.BACKWALL;
        Enter("FlipTrigger");
        Run(20);
        Enter("ResetTrigger");
        Near(new Vector3(0, 15, 0), player.position);
        Near(new Vector3(0, 1, 0), state.worldHousing.transform.up);
        Near(new Vector3(), state.worldHousing.transform.position);
        Assert.Equal(MainState.RegionState.CELL, state.currentState);
        Assert.All(new[] { state.dissapearingWall, state.bed, state.dresser, state.locketS }, o => Assert.True(o.activeSelf));
        Assert.All(new[] { state.outletWall, state.shelf, state.phoneS }, o => Assert.False(o.activeSelf));
    }
}
