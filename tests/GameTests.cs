/*
 * Checks the compiled Small Basic maze game by calling its subroutines directly and by reading and
 * writing its private static fields through the Game helper, which uses reflection. GameSetUp runs
 * _Main once on a background thread until the set-up has stored False in bstart, then aborts it,
 * so fields such as x0, y0 and cell hold their set-up values before any test runs. Tests check
 * drawn results with GraphicsWindow.GetPixel and press keys on the live window. Long-running code,
 * such as solvemaze or a whole round, runs on threads that the tests abort when done.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

// The game keeps its state in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs _Main's set-up once, up to its first round, and stops it there.</summary>
public sealed class GameSetUp
{
    public GameSetUp()
    {
        // A field not yet assigned reads as empty text, so this waits, for at most 60 seconds,
        // until _Main has itself stored False in bstart, then aborts it with the set-up's fields
        // still in place.
        Game.Run(() => Game.Get("bstart").ToString() == "False", 60);
    }
}

/// <summary>
/// The fixture is built once, before the first test of this class, so each test starts after
/// _Main's set-up has run.
/// </summary>
public sealed class GameTests : IClassFixture<GameSetUp>
{
    [Fact]
    public void GeneratemazeOpensEveryRoomThroughOneWallFewerAndDrawsIt()
    {
        // A fresh maze for this test, so the counts below do not depend on what another test left
        // in cell.
        _SmallBasicProgram.generatemaze();

        // Rooms sit at an even column and an even row, and walls between two rooms sit where col +
        // row is odd. 19 room columns (2 to 38) by 12 room rows (2 to 24) gives 228 rooms, and
        // joining them all without a loop opens 227 walls, the count checked below.
        int x0 = Game.Number("x0"), y0 = Game.Number("y0"), opened = 0;
        for (int col = 2; col <= 38; col++)
        {
            for (int row = 2; row <= 24; row++)
            {
                string value = Game.Cell(col, row);
                if (col % 2 == 0 && row % 2 == 0)
                {
                    Assert.Equal("0", value);
                }
                else if ((col + row) % 2 == 1)
                {
                    opened += value == "0" ? 1 : 0;
                    // Maps a grid cell to a pixel on a 30-pixel grid line or halfway between two
                    // lines: wall (3, 2) gives x = x0 + 1 * 30 = x0 + 30 and y = y0 + 0 * 30 + 15
                    // = y0 + 15, the middle of the line between the first two rooms.
                    int x = col % 2 == 1 ? x0 + (col - 1) / 2 * 30 : x0 + (col / 2 - 1) * 30 + 15;
                    int y = row % 2 == 1 ? y0 + (row - 1) / 2 * 30 : y0 + (row / 2 - 1) * 30 + 15;
                    Assert.Equal(value == "0" ? "#FFFFFF" : "#444444", GraphicsWindow.GetPixel(x, y).ToString());
                }
            }
        }
        Assert.Equal(227, opened);
        // nwalls counts the walls still linked in iwalls (see ListedWalls), and generation ends
        // with none.
        Assert.Equal("0", Game.Get("nwalls").ToString());
        // Room (38, 24), the one 18 rooms right and 11 rooms down from the first, must show red 13
        // and 12 pixels inside its cell.
        Assert.Equal("#FF0000", GraphicsWindow.GetPixel(x0 + 18 * 30 + 13, y0 + 11 * 30 + 12).ToString());
    }

    [Fact]
    public void ReadygoLightsRedYellowAndGreen()
    {
        _SmallBasicProgram.readygo();

        int x0 = Game.Number("x0"), y0 = Game.Number("y0");
        // The three lights sit 25 pixels apart, 25 pixels above the maze's top grid line at y0.
        Assert.Equal("#E10000", GraphicsWindow.GetPixel(x0 + 240, y0 - 25).ToString());
        Assert.Equal("#FFD50B", GraphicsWindow.GetPixel(x0 + 265, y0 - 25).ToString());
        Assert.Equal("#02A848", GraphicsWindow.GetPixel(x0 + 290, y0 - 25).ToString());
    }

    [Fact]
    public void TheTurtleFollowsTheRightHandWallToTheFlag()
    {
        _SmallBasicProgram.generatemaze();
        _SmallBasicProgram.initturtle();
        // pos 1 is the first room, (2, 2), where the walk starts.
        Game.Set("pos", 1);

        // Capped at 1000 steps, so a walk that never reaches pos 239, the room where the flag was
        // drawn, ends and fails the assert below instead of hanging.
        for (int step = 0; step < 1000 && Game.Get("pos").ToString() != "239"; step++)
        {
            _SmallBasicProgram.findpassage();
            _SmallBasicProgram.move();
        }

        Assert.Equal("239", Game.Get("pos").ToString());
        // Positions are compared as text, so the turtle must end exactly on the room's centre, 15
        // pixels into its 30-pixel cell.
        Assert.Equal((Game.Number("x0") + 18 * 30 + 15).ToString(), Turtle.X.ToString());
        Assert.Equal((Game.Number("y0") + 11 * 30 + 15).ToString(), Turtle.Y.ToString());
    }

    [Fact]
    public void ArrowKeysTurnTheMarkerAndMoveItOnlyWhereNoWallStands()
    {
        _SmallBasicProgram.generatemaze();
        _SmallBasicProgram.initturtle();
        // Cleared so that the wait below only sees 1 once solvemaze has placed the marker, not a
        // value left by another test.
        Game.Set("pos2", "");
        // The test relies on solvemaze returning once pos2 is 239, which it sets below, so
        // solvemaze gets a thread of its own.
        var race = new Thread(_SmallBasicProgram.solvemaze) { IsBackground = true };
        race.Start();
        try
        {
            Game.WaitUntil(() => Game.Get("pos2").ToString() == "1", 5);
            Thread.Sleep(100);

            // The border stands above the first room: Up only turns the marker.
            Game.Set("bwall2", "");
            Game.Press(Keys.Up);
            Game.WaitUntil(() => Game.Get("bwall2").ToString() == "True", 5);
            // at_angle is the marker's heading in degrees, as the asserts here show: 0 up, 90
            // east, 180 south, 270 west.
            Assert.Equal("0", Game.Get("at_angle").ToString());
            Assert.Equal("1", Game.Get("pos2").ToString());
            Thread.Sleep(100);

            // A perfect maze leaves the first room open to the east or to the south.
            bool eastOpen = Game.Cell(3, 2) == "0";
            Game.Press(eastOpen ? Keys.Right : Keys.Down);
            Game.WaitUntil(() => Game.Get("pos2").ToString() != "1", 5);
            Assert.Equal(eastOpen ? "2" : "21", Game.Get("pos2").ToString());
            Assert.Equal(eastOpen ? "90" : "180", Game.Get("at_angle").ToString());
            Thread.Sleep(100);

            // A key that is no arrow leaves the marker as it is.
            Game.Press(Keys.Space);
            // Space changes no field the test watches, so the test can only wait a fixed second
            // and then check that the heading stayed the same.
            Thread.Sleep(1000);
            Assert.Equal(eastOpen ? "90" : "180", Game.Get("at_angle").ToString());

            // The race ends while a key still turns the marker toward the border: keys stay off after it.
            Game.Set("bwall2", "");
            Game.Press(eastOpen ? Keys.Up : Keys.Left);
            Game.Set("pos2", 239);
            race.Join();
            // bwall2 turning True shows that the first press was handled; only then is the second
            // key pressed.
            Game.WaitUntil(() => Game.Get("bwall2").ToString() == "True", 5);
            Thread.Sleep(100);
            Game.Press(eastOpen ? Keys.Left : Keys.Up);
            Thread.Sleep(1000);
            Assert.Equal(eastOpen ? "0" : "270", Game.Get("at_angle").ToString());
        }
        finally
        {
            // Also reached when an assert fails while solvemaze still loops; Join waits until the
            // thread has stopped, so it cannot change fields during the next test.
            race.Abort();
            race.Join();
        }
    }

    [Fact]
    public void ARoundEndsWithTheWinnerAndTimeInTheTitleAndANewHighScore()
    {
        // Plays a whole round from the start of _Main, with no key pressed, for up to 180 seconds,
        // until the round has stored a high score in record.
        Game.Run(() => Primitive.GetArrayValue(Game.Get("record"), "high_score").ToString() != "", 180);

        Primitive record = Game.Get("record");
        Assert.Equal("Maze Game 1.56 - CPU win. time: " + Primitive.GetArrayValue(record, "high_score") + " [s]",
            GraphicsWindow.Title.ToString());
        Assert.Equal("CPU", Primitive.GetArrayValue(record, "player").ToString());
    }

    [Theory]
    [InlineData(-90, "270")]
    [InlineData(450, "90")]
    public void MathAdjustangleBringsAnglesInto0To359(int angle, string expected)
    {
        // Tries both ends of the range: -90 + 360 = 270 and 450 - 360 = 90.
        Game.Set("angle", angle);
        _SmallBasicProgram.math_adjustangle();
        Assert.Equal(expected, Game.Get("angle").ToString());
    }

    [Theory]
    [InlineData(-1, 1, 135)]
    [InlineData(0, 5, 90)]
    [InlineData(0, -5, -90)]
    public void MathCartesiantopolarGivesTheAngleOfTheOffset(int x, int y, double expected)
    {
        Game.Set("x", x);
        Game.Set("y", y);
        _SmallBasicProgram.math_cartesiantopolar();
        // Compared to 9 decimal places, since the angle passes through double and decimal
        // conversions. The x = 0 rows are the straight up and straight down cases, where y / x has
        // no value.
        Assert.Equal(expected, double.Parse(Game.Get("a").ToString()), 9);
    }

    [Fact]
    public void RemovewallfromlistUnlinksTheHeadAndAnEntryFurtherDownAndLeavesAMissingWall()
    {
        // iwalls is a linked list keyed by wall, each entry naming the next: 0 → 5 → 7 → 9, with
        // key 0 as its head and nwalls 3.
        Game.Set("iwalls", "0=5;5=7;7=9;");
        Game.Set("nwalls", 3);

        Game.Set("i", 5);
        // Removing 5, the first wall, must link the head straight to 7.
        _SmallBasicProgram.removewallfromlist();
        Assert.Equal("7", Primitive.GetArrayValue(Game.Get("iwalls"), 0).ToString());
        Game.Set("i", 9);
        // Removing 9, the last wall, must leave 7 with no next entry.
        _SmallBasicProgram.removewallfromlist();
        Assert.Equal("", Primitive.GetArrayValue(Game.Get("iwalls"), 7).ToString());
        // 42 is not in the list, so nwalls must drop only for the two removals: 3 - 1 - 1 = 1.
        Game.Set("i", 42);
        _SmallBasicProgram.removewallfromlist();
        Assert.Equal("1", Game.Get("nwalls").ToString());
    }

    [Fact]
    public void AddwalltolistUnlinksAWallListedFromTheRoomOnItsOtherSide()
    {
        // After clearmaze, room (2, 2) lists its walls (3, 2) and (2, 3). Room (4, 2) then brings
        // (5, 2) and (4, 3), and the shared wall (3, 2) comes off again.
        _SmallBasicProgram.clearmaze();
        Game.Set("col", 2);
        Game.Set("row", 2);
        _SmallBasicProgram.addwalltolist();
        Game.Set("col", 4);
        _SmallBasicProgram.addwalltolist();

        // The wall (3, 2) between both rooms has index 3 + 1 * 39 = 42.
        Assert.Equal("82,44,80", string.Join(",", Game.ListedWalls()));
        Game.Set("i", 42);
        _SmallBasicProgram.findwallinlist();
        Assert.NotEqual("42", Game.Get("ifound").ToString());
    }
}

/// <summary>Reads and writes the program's private static fields, and drives it as a player.</summary>
internal static class Game
{
    /// <summary>
    /// GetField returns null for a name that is not a private static field of _SmallBasicProgram,
    /// so Get and Set then throw NullReferenceException; the cast unboxes the stored Primitive.
    /// </summary>
    public static Primitive Get(string name) => (Primitive)Field(name).GetValue(null);

    public static void Set(string name, Primitive value) => Field(name).SetValue(null, value);

    /// <summary>
    /// int.Parse fails on the empty value or on a fraction such as 12.5, so this suits only fields
    /// that hold whole numbers.
    /// </summary>
    public static int Number(string name) => int.Parse(Get(name).ToString());

    /// <summary>
    /// cell is an array of arrays, indexed by column first and then by row.
    /// </summary>
    public static string Cell(int col, int row) =>
        Primitive.GetArrayValue(Primitive.GetArrayValue(Get("cell"), col), row).ToString();

    /// <summary>
    /// Follows the iwalls chain from head 0 for nwalls steps: with 0=5;5=7;7=9; and nwalls 3 it
    /// returns 5, 7, 9.
    /// </summary>
    public static string[] ListedWalls()
    {
        var walls = new string[Number("nwalls")];
        Primitive wall = 0;
        for (int n = 0; n < walls.Length; n++)
        {
            wall = Primitive.GetArrayValue(Get("iwalls"), wall);
            walls[n] = wall.ToString();
        }
        return walls;
    }

    /// <summary>Runs _Main on its own thread until done holds, then stops it.</summary>
    public static void Run(Func<bool> done, int seconds)
    {
        // A background thread never keeps the test process from exiting.
        var main = new Thread(_SmallBasicProgram._Main) { IsBackground = true };
        main.Start();
        try
        {
            WaitUntil(done, seconds);
        }
        finally
        {
            // Runs even when WaitUntil fails, so _Main never keeps running into the next test;
            // Join waits until the thread has stopped.
            main.Abort();
            main.Join();
        }
    }

    public static void WaitUntil(Func<bool> done, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        // Polls every 20 ms and fails with "timed out" once the deadline passes; a condition that
        // already holds returns at once, even with 0 seconds.
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Thread.Sleep(20);
        }
    }

    /// <summary>Presses a key on the game's window, through the window's own OnKeyDown.</summary>
    public static void Press(Keys key)
    {
        // Expects the graphics window to be the first open form.
        Form window = Application.OpenForms[0];
        // OnKeyDown is protected, so it is reached by reflection; invoking Control's method still
        // dispatches to the window's override, which sets LastKey and queues the handler on the
        // thread pool.
        MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
        // Invoke runs the call on the window's UI thread and waits for it, but not for the queued
        // handler, so callers wait on a field afterwards.
        window.Invoke(new Action(() => onKeyDown.Invoke(window, new object[] { new KeyEventArgs(key) })));
    }

    private static FieldInfo Field(string name) =>
        typeof(_SmallBasicProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
}
