/// <summary>
/// Runs a repeating maze race in the Small Basic graphics window. Each round builds a random maze
/// with randomized Prim's algorithm. The built-in turtle then solves it by keeping walls on its
/// right, while the player steers a second image with the arrow keys until either reaches the
/// bottom-right cell. Subroutines share every value through static fields rather than parameters,
/// so callers set globals such as col, row, i and angle first. The maze exists both in the cell
/// grid and as drawn pixels, which iswall and iswall2 read back to find walls. Candidate walls sit
/// in a linked list kept in iwalls.
/// </summary>
internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// Window caption text, also the prefix of the result line written to the title after each
    /// race.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive title;
    /// <summary>
    /// Pause in milliseconds reused between many drawing steps; _Main sets it to 500.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive @int;
    /// <summary>
    /// Maze size in cells; 19 by 12 cells at widthp 30 give a drawn maze of 570 by 360 pixels.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive cols;
    private static global::Microsoft.SmallBasic.Library.Primitive rows;
    /// <summary>
    /// Size of the cell grid, 2n + 1 per axis: even indices are cells, odd indices the wall slots
    /// between and around them.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive cols2;
    private static global::Microsoft.SmallBasic.Library.Primitive rows2;
    /// <summary>
    /// Cell pitch in pixels, and also the step length of both runners.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive widthp;
    /// <summary>
    /// Wall stroke width in pixels; passage squares are inset by half of it on each side.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive widthw;
    /// <summary>
    /// Wall color as #RRGGBB text; the wall probes compare pixels read back from the window with
    /// it, after trimming them to # plus six hex digits.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive colorwall;
    private static global::Microsoft.SmallBasic.Library.Primitive colorpassage;
    /// <summary>
    /// Top-left pixel of the maze: x0 centres it horizontally, y0 leaves room for the title bar
    /// above.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive x0;
    private static global::Microsoft.SmallBasic.Library.Primitive y0;
    /// <summary>
    /// Best time in seconds; 999 until a faster finish replaces it.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive high_score;
    /// <summary>
    /// Array keyed by high_score and player holding the best result; _Main reads it at start and
    /// writes it on each new best.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive record;
    private static global::Microsoft.SmallBasic.Library.Primitive player;
    /// <summary>
    /// Direction tables in Small Basic array text: key d from 0 to 3 gives the column and row step
    /// for right, down, left and up.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive coladj;
    private static global::Microsoft.SmallBasic.Library.Primitive rowadj;
    /// <summary>
    /// Round flag held as the text True or False; the outer loop in _Main runs while it is False.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive bstart;
    /// <summary>
    /// Clock readings taken around solvemaze; their difference in milliseconds becomes score.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive t0;
    private static global::Microsoft.SmallBasic.Library.Primitive t1;
    /// <summary>
    /// CPU turtle's cell number, column + (row - 1) * (cols + 1), so the start cell (1, 1) is 1 and
    /// the cell below it is 21.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive pos;
    /// <summary>
    /// Cell number of the bottom-right cell in the same numbering as pos and pos2.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive goal;
    private static global::Microsoft.SmallBasic.Library.Primitive winner;
    /// <summary>
    /// The player's cell number, same scheme as pos.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive pos2;
    private static global::Microsoft.SmallBasic.Library.Primitive score;
    /// <summary>
    /// Direction index 0 to 3 into coladj and rowadj, the loop counter of addwalltolist.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive d;
    /// <summary>
    /// Grid indices of a wall slot, set by addwalltolist while scanning and by generatemaze before
    /// knockdownwall.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive colw;
    /// <summary>
    /// Grid indices of the current cell during generation; clearmaze also uses them as loop
    /// counters.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive col;
    private static global::Microsoft.SmallBasic.Library.Primitive roww;
    private static global::Microsoft.SmallBasic.Library.Primitive row;
    /// <summary>
    /// Two-level array cell[col][row]: 1 marks a standing wall slot or a cell not yet joined to the
    /// maze, 0 an opened wall or joined cell.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive cell;
    /// <summary>
    /// Linear key of a wall slot, colw + (roww - 1) * cols2, used in iwalls, colwall, rowwall,
    /// colopp and rowopp; the smallest possible key is 42 for slot (3, 2), so it never equals the
    /// list head 0.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive i;
    /// <summary>
    /// Result of findwallinlist: equals i when i was found, with iprev holding the key before it.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive ifound;
    /// <summary>
    /// Number of entries in the wall list; walks over iwalls stop after this many steps, so links
    /// past the end are never followed.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive nwalls;
    /// <summary>
    /// Singly linked list of candidate walls: iwalls[0] is the first key and iwalls[k] the key
    /// after k; new keys go in at the head.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive iwalls;
    private static global::Microsoft.SmallBasic.Library.Primitive iprev;
    /// <summary>
    /// Former first key saved while a new key is pushed onto the list.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive inext;
    /// <summary>
    /// Per wall key, the wall slot's grid position (colwall, rowwall) and the grid position of the
    /// cell beyond it (colopp, rowopp).
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive colwall;
    private static global::Microsoft.SmallBasic.Library.Primitive rowwall;
    private static global::Microsoft.SmallBasic.Library.Primitive colopp;
    private static global::Microsoft.SmallBasic.Library.Primitive rowopp;
    private static global::Microsoft.SmallBasic.Library.Primitive _x;
    private static global::Microsoft.SmallBasic.Library.Primitive _y;
    private static global::Microsoft.SmallBasic.Library.Primitive _width;
    private static global::Microsoft.SmallBasic.Library.Primitive _height;
    /// <summary>
    /// Pixel read just outside the maze corner; small records whether the border stroke failed to
    /// reach it.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive check;
    private static global::Microsoft.SmallBasic.Library.Primitive small;
    /// <summary>
    /// Start cell in cell units, (1, 1), which is grid index (2, 2).
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive col0;
    private static global::Microsoft.SmallBasic.Library.Primitive row0;
    /// <summary>
    /// General-purpose coordinates shared by clearmaze, knockdownwall, initturtle, iswall and
    /// at_moveto.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive x;
    private static global::Microsoft.SmallBasic.Library.Primitive y;
    /// <summary>
    /// Line endpoints in clearmaze and knockdownwall; x2 and y2 are also iswall2's probe point.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive y1;
    private static global::Microsoft.SmallBasic.Library.Primitive x1;
    /// <summary>
    /// Top-left pixel of the goal cell, where drawgoal places the flag.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive xg;
    private static global::Microsoft.SmallBasic.Library.Primitive yg;
    /// <summary>
    /// Turtle position captured by findpassage before it turns; iswall probes from this point.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive xt;
    private static global::Microsoft.SmallBasic.Library.Primitive yt;
    /// <summary>
    /// Heading opposite the one the turtle arrived with; iswall treats it as a wall while nturn is
    /// at most 2.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive back;
    /// <summary>
    /// Net right turns made in findpassage from the arrival heading.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive nturn;
    /// <summary>
    /// Result of iswall as the text True or False.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive bwall;
    /// <summary>
    /// Step counter for walks over the wall list.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive c;
    /// <summary>
    /// Random list position from 1 to nwalls picked by getrandomindex.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive n;
    /// <summary>
    /// Shared turn amount or heading in degrees; at_turn and at_moveto save and restore it on the
    /// local stack.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive angle;
    /// <summary>
    /// Arrow-key names mapped to absolute headings: Up 0, Right 90, Down 180, Left 270.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive dir;
    /// <summary>
    /// Heading tested by iswall and read by move to update pos; math_cartesiantopolar also writes
    /// it.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive a;
    /// <summary>
    /// Normalized pixel colors read by iswall and iswall2.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive color;
    /// <summary>
    /// Player's heading normalized by iswall2 and read by move2.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive a2;
    /// <summary>
    /// Heading of the player's image in degrees, 0 up and clockwise, as stored by at_turn.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive at_angle;
    private static global::Microsoft.SmallBasic.Library.Primitive x2;
    /// <summary>
    /// Tracked centre of the player's image; at_move updates it at once while the shape animates
    /// behind.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive at_x;
    private static global::Microsoft.SmallBasic.Library.Primitive y2;
    private static global::Microsoft.SmallBasic.Library.Primitive at_y;
    private static global::Microsoft.SmallBasic.Library.Primitive color2;
    private static global::Microsoft.SmallBasic.Library.Primitive bwall2;
    /// <summary>
    /// Step length handed to at_move.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive distance;
    private static global::Microsoft.SmallBasic.Library.Primitive b;
    /// <summary>
    /// Name of the last key pressed, used as the key into dir.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive key;
    private static global::Microsoft.SmallBasic.Library.Primitive e;
    /// <summary>
    /// Image size and the amount subtracted from the tracked centre to place the shape.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive at_size;
    private static global::Microsoft.SmallBasic.Library.Primitive at_offset;
    /// <summary>
    /// Name of the shape that shows the player.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive at_obj;
    /// <summary>
    /// Length result of math_cartesiantopolar.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive r;
    /// <summary>
    /// Rotation step of +1 or -1 degree chosen by at_turn, with _a the angle reached so far.
    /// </summary>
    private static global::Microsoft.SmallBasic.Library.Primitive sa;
    private static global::Microsoft.SmallBasic.Library.Primitive _a;
    /// <summary>
    /// Entry point: sets up layout and the title bar, loads any stored record and prepares both
    /// runners, then repeats rounds of maze generation, countdown, race and scoring.
    /// </summary>
    internal static void _Main()
    {
        global::Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        title = ((global::Microsoft.SmallBasic.Library.Primitive)"Maze Game 1.56");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Title = title;
        @int = ((global::Microsoft.SmallBasic.Library.Primitive)500);
        cols = ((global::Microsoft.SmallBasic.Library.Primitive)19);
        rows = ((global::Microsoft.SmallBasic.Library.Primitive)12);
        // For 19 columns this gives 39 grid indices: walls at 1, 3, ..., 39 and cells at 2, 4,
        // ..., 38.
        cols2 = (((global::Microsoft.SmallBasic.Library.Primitive)2 * cols) + (global::Microsoft.SmallBasic.Library.Primitive)1);
        rows2 = (((global::Microsoft.SmallBasic.Library.Primitive)2 * rows) + (global::Microsoft.SmallBasic.Library.Primitive)1);
        widthp = ((global::Microsoft.SmallBasic.Library.Primitive)30);
        widthw = ((global::Microsoft.SmallBasic.Library.Primitive)8);
        colorwall = ("#444444");
        colorpassage = ((global::Microsoft.SmallBasic.Library.Primitive)"White");
        // Example: a window 640 pixels wide gives x0 = (640 - 19 * 30) / 2 = 35.
        x0 = ((global::Microsoft.SmallBasic.Library.GraphicsWindow.Width - (cols * widthp)) / (global::Microsoft.SmallBasic.Library.Primitive)2);
        // 1.8 * 30 = 54, leaving room for the title bar drawn at y0 - 40 = 14.
        y0 = ((global::Microsoft.SmallBasic.Library.Primitive)1.8 * widthp);
        global::Microsoft.SmallBasic.Library.Program.Delay(@int);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (widthp * (global::Microsoft.SmallBasic.Library.Primitive)0.8);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Black");
        // The bar starts half a wall left of the maze and is one wall wider than it, so it lines
        // up with the outer border.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle((x0 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (y0 - (global::Microsoft.SmallBasic.Library.Primitive)40), (widthw + (widthp * cols)), ((global::Microsoft.SmallBasic.Library.Primitive)30));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"White");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(x0, (y0 - (global::Microsoft.SmallBasic.Library.Primitive)40), title);
        // 999 seconds is the time any first finish has to beat.
        high_score = ((global::Microsoft.SmallBasic.Library.Primitive)999);
        // A stored record is used only when it has a high_score entry; otherwise the default stays
        // and no score panel is drawn.
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(record, "high_score") != ((global::Microsoft.SmallBasic.Library.Primitive)""))))
        {
            high_score = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(record, "high_score");
            player = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(record, "player");
            showscore();
        }
        // Each step d is applied once by addwalltolist to reach a wall slot and twice to reach the
        // cell beyond it.
        coladj = ((global::Microsoft.SmallBasic.Library.Primitive)"0=1;1=0;2=-1;3=0;");
        rowadj = ((global::Microsoft.SmallBasic.Library.Primitive)"0=0;1=1;2=0;3=-1;");
        // The player's image is created and put on the turtle before initturtle places both on the
        // start cell.
        at_init();
        initturtle();
        bstart = ((global::Microsoft.SmallBasic.Library.Primitive)"False");
        // bstart is set back to False at the end of every round, so this loop starts a fresh maze
        // each time.
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((bstart == ((global::Microsoft.SmallBasic.Library.Primitive)"False"))))
            {
                break;
            }
            generatemaze();
            global::Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Gray");
            readygo();
            bstart = ((global::Microsoft.SmallBasic.Library.Primitive)"True");
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(bstart))
            {
                // Timing starts after readygo, so the countdown is not part of the score.
                t0 = global::Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
                solvemaze();
                t1 = global::Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
                // solvemaze returns only once a runner is on goal; the CPU is checked first, so it
                // wins a tie.
                if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((pos == goal)))
                {
                    winner = ((global::Microsoft.SmallBasic.Library.Primitive)"CPU");
                }
                else
                    if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((pos2 == goal)))
                {
                    winner = ((global::Microsoft.SmallBasic.Library.Primitive)"You");
                }
                // Example: 45230 ms between t0 and t1 gives a score of 45.23 seconds.
                score = ((t1 - t0) / (global::Microsoft.SmallBasic.Library.Primitive)1000);
                global::Microsoft.SmallBasic.Library.GraphicsWindow.Title = (title + ((((((global::Microsoft.SmallBasic.Library.Primitive)" - ") + winner) + ((global::Microsoft.SmallBasic.Library.Primitive)" win. time: ")) + score) + ((global::Microsoft.SmallBasic.Library.Primitive)" [s]")));
                global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = colorpassage;
                // Painting the whole maze, border included, in passage color wipes it before the
                // next round.
                global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle((x0 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (y0 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), ((widthp * cols) + widthw), ((widthp * rows) + widthw));
                // Either winner's time, CPU or player, can set the record.
                if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((score < high_score)))
                {
                    high_score = score;
                    player = winner;
                    showscore();
                    // Stored under the same keys that the start-up check reads.
                    record = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(high_score, record, "high_score");
                    record = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(player, record, "player");
                    global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"LightSeaGreen");
                    global::Microsoft.SmallBasic.Library.Program.Delay(@int);
                    global::Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((global::Microsoft.SmallBasic.Library.Primitive)40);
                    // Fixed position in window pixels, not relative to x0.
                    global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((global::Microsoft.SmallBasic.Library.Primitive)210), ((global::Microsoft.SmallBasic.Library.Primitive)200), ((global::Microsoft.SmallBasic.Library.Primitive)"High Score"));
                }
                global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)5000));
                // Puts both runners back on the start cell, with the turtle facing right, before
                // the next maze.
                initturtle();
                bstart = ((global::Microsoft.SmallBasic.Library.Primitive)"False");
            }
        }
        global::Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        global::Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
    /// <summary>
    /// Adds the walls around the cell at (col, row) to the candidate list. A wall that is already
    /// listed was put there from the cell on its far side, so both its neighbours are now in the
    /// maze; it is unlinked instead and stays standing.
    /// </summary>
    internal static void addwalltolist()
    {
        d = ((global::Microsoft.SmallBasic.Library.Primitive)0);
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((d <= ((global::Microsoft.SmallBasic.Library.Primitive)3))))
            {
                break;
            }
            colw = (col + global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(coladj, d));
            roww = (row + global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(rowadj, d));
            // Strict bounds skip index 1 and cols2 or rows2, the outer border, which is never
            // opened; only slots still at 1 count.
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And((((global::Microsoft.SmallBasic.Library.Primitive)1) < colw), (colw < cols2)), (((global::Microsoft.SmallBasic.Library.Primitive)1) < roww)), (roww < rows2)), (global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cell, colw), roww) == ((global::Microsoft.SmallBasic.Library.Primitive)1))))))
            {
                // Example: from the start cell (2, 2), d = 0 gives slot (3, 2) and i = 3 + 1 * 39
                // = 42, d = 1 gives (2, 3) and i = 80, and d = 2 and 3 hit the border.
                i = (colw + ((roww - (global::Microsoft.SmallBasic.Library.Primitive)1) * cols2));
                findwallinlist();
                if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i == ifound)))
                {
                    // Unlinks the key by pointing its predecessor past it; the removed key's own
                    // entry is left as it was but can no longer be reached from the head.
                    nwalls -= ((global::Microsoft.SmallBasic.Library.Primitive)1);
                    iwalls = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(iwalls, ifound), iwalls, iprev);
                }
                else
                {
                    nwalls += ((global::Microsoft.SmallBasic.Library.Primitive)1);
                    // Push at the head: the new key takes over slot 0 and links to the old first
                    // key.
                    inext = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(iwalls, ((global::Microsoft.SmallBasic.Library.Primitive)0));
                    iwalls = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(i, iwalls, ((global::Microsoft.SmallBasic.Library.Primitive)0));
                    iwalls = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(inext, iwalls, i);
                    colwall = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(colw, colwall, i);
                    rowwall = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(roww, rowwall, i);
                    // The cell beyond the wall is one more step in the same direction, e.g. (4, 2)
                    // for wall 42.
                    colopp = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue((colw + global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(coladj, d)), colopp, i);
                    rowopp = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue((roww + global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(rowadj, d)), rowopp, i);
                }
            }
            d += ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
    }
    /// <summary>
    /// Resets the drawing and the grid for a new maze: draws every wall with only the start cell
    /// open, sets every grid entry to 1, opens the start cell and empties the list by zeroing
    /// nwalls.
    /// </summary>
    internal static void clearmaze()
    {
        global::Microsoft.SmallBasic.Library.Program.Delay(@int);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = widthw;
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = colorwall;
        _x = x0;
        _y = y0;
        _width = (widthp * cols);
        _height = (widthp * rows);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(_x, _y, _width, _height);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Gray");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(x0, y0, (widthp * cols), (widthp * rows));
        // Reads one pixel up and left of the outline's corner: if the stroke reached it, the pen
        // straddles the edge; if not, the outline is drawn grown by half a wall, so the border
        // lands in the same place either way.
        check = global::Microsoft.SmallBasic.Library.GraphicsWindow.GetPixel(((x0 - (global::Microsoft.SmallBasic.Library.Primitive)1)), ((y0 - (global::Microsoft.SmallBasic.Library.Primitive)1)));
        // A 9-character result is # plus alpha and RGB digits; keeping characters 4 to 9 leaves
        // #RRGGBB for the comparison.
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Text.GetLength(check) == ((global::Microsoft.SmallBasic.Library.Primitive)9))))
        {
            check = (((global::Microsoft.SmallBasic.Library.Primitive)"#") + global::Microsoft.SmallBasic.Library.Text.GetSubTextToEnd(check, ((global::Microsoft.SmallBasic.Library.Primitive)4)));
        }
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((check == colorwall)))
        {
            small = ((global::Microsoft.SmallBasic.Library.Primitive)"False");
        }
        else
        {
            small = ((global::Microsoft.SmallBasic.Library.Primitive)"True");
        }
        col0 = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        row0 = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        // Top-left of the start cell; with col0 = row0 = 1 this is (x0, y0).
        x = (x0 + ((col0 - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
        y = (y0 + ((row0 - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = colorpassage;
        // Passage squares are inset by widthw / 2 and shrunk by widthw, 30 - 8 = 22 pixels square,
        // so the half-wall strokes on the grid lines around them stay visible.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle((x + (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (y + (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (widthp - widthw), (widthp - widthw));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = colorwall;
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(small))
        {
            global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle((x0 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (y0 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), ((widthp * cols) + widthw), ((widthp * rows) + widthw));
        }
        else
        {
            global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(x0, y0, (widthp * cols), (widthp * rows));
        }
        y1 = (y0 + (widthp * rows));
        // Draws the cols - 1 interior vertical wall lines, 18 for 19 columns; the horizontal ones
        // follow the same way.
        col = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((col <= (cols - (global::Microsoft.SmallBasic.Library.Primitive)1))))
            {
                break;
            }
            x = (x0 + (widthp * col));
            global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(x, y0, x, y1);
            col += ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        x1 = (x0 + (widthp * cols));
        row = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((row <= (rows - (global::Microsoft.SmallBasic.Library.Primitive)1))))
            {
                break;
            }
            y = (y0 + (widthp * row));
            global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(x0, y, x1, y);
            row += ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        // Every grid entry, border and cell alike, starts at 1; generation opens entries by
        // setting them to 0.
        row = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((row <= rows2)))
            {
                break;
            }
            col = ((global::Microsoft.SmallBasic.Library.Primitive)1);
            while (true)
            {
                if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((col <= cols2)))
                {
                    break;
                }
                cell = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)1), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cell, col), row), cell, col);
                col += ((global::Microsoft.SmallBasic.Library.Primitive)1);
            }
            row += ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        // Opens the start cell at grid index (2 * col0, 2 * row0) = (2, 2), the seed of the maze.
        cell = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)0), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cell, (((global::Microsoft.SmallBasic.Library.Primitive)2) * col0)), (((global::Microsoft.SmallBasic.Library.Primitive)2) * row0)), cell, (((global::Microsoft.SmallBasic.Library.Primitive)2) * col0));
        // Only the count is reset; old links in iwalls remain, but walks stop after nwalls steps
        // and never reach them.
        nwalls = ((global::Microsoft.SmallBasic.Library.Primitive)0);
    }
    /// <summary>
    /// Does nothing; assigned to KeyDown wherever key presses must be ignored.
    /// </summary>
    internal static void donothing()
    {

    }
    /// <summary>
    /// Draws a red flag in the bottom-right cell. The points are fractions of widthp: with 30 the
    /// triangle spans (9, 6), (21, 12) and (9, 18) from the cell's corner, and the pole runs down
    /// to 24.
    /// </summary>
    internal static void drawgoal()
    {
        xg = (x0 + ((cols - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
        yg = (y0 + ((rows - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Red");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillTriangle(((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.3 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.2 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.7 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.4 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.3 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.6 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Black");
        global::Microsoft.SmallBasic.Library.Program.Delay(@int);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((global::Microsoft.SmallBasic.Library.Primitive)2);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawTriangle(((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.3 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.2 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.7 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.4 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.3 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.6 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.3 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.6 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((xg + ((global::Microsoft.SmallBasic.Library.Primitive)0.3 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0), ((yg + ((global::Microsoft.SmallBasic.Library.Primitive)0.8 * widthp)) + (global::Microsoft.SmallBasic.Library.Primitive)0));
        global::Microsoft.SmallBasic.Library.Program.Delay(@int);
        // Sets the pen back to wall width after the thin flag outline.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = widthw;
    }
    /// <summary>
    /// Chooses the CPU turtle's next heading by the right-hand rule: right first, then straight,
    /// then left, and back only when all three are walls. It leaves the turtle facing the first
    /// open side, with a holding that heading for move.
    /// </summary>
    internal static void findpassage()
    {
        xt = global::Microsoft.SmallBasic.Library.Turtle.X;
        yt = global::Microsoft.SmallBasic.Library.Turtle.Y;
        // The arrival heading reversed; e.g. heading 90 gives back = 270.
        back = global::Microsoft.SmallBasic.Library.Math.Remainder((global::Microsoft.SmallBasic.Library.Turtle.Angle + ((global::Microsoft.SmallBasic.Library.Primitive)180)), ((global::Microsoft.SmallBasic.Library.Primitive)360));
        // Trace from heading 90: right gives 180 (nturn 1); if walled, left restores 90 (0); then
        // the loop turns to 180 (1), 270 = back (2, refused without probing) and 0 (3), the left
        // side. In a dead end, nturn 6 brings it round to back with nturn above 2, and the probe
        // finds the way it came.
        global::Microsoft.SmallBasic.Library.Turtle.TurnRight();
        nturn = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        iswall();
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(bwall))
        {
            global::Microsoft.SmallBasic.Library.Turtle.TurnLeft();
            nturn -= ((global::Microsoft.SmallBasic.Library.Primitive)1);
            iswall();
        }
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(bwall))
            {
                break;
            }
            global::Microsoft.SmallBasic.Library.Turtle.TurnRight();
            nturn += ((global::Microsoft.SmallBasic.Library.Primitive)1);
            iswall();
        }
    }
    /// <summary>
    /// Walks the list from head key 0 looking for key i, for at most nwalls steps. On success
    /// ifound equals i and iprev is the key before it (0 when i is first); otherwise ifound is the
    /// last key visited, or 0 for an empty list.
    /// </summary>
    internal static void findwallinlist()
    {
        ifound = ((global::Microsoft.SmallBasic.Library.Primitive)0);
        c = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((i != ifound), (c <= nwalls))))
            {
                break;
            }
            c += ((global::Microsoft.SmallBasic.Library.Primitive)1);
            iprev = ifound;
            ifound = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(iwalls, ifound);
        }
    }
    /// <summary>
    /// Builds the maze with randomized Prim's algorithm, growing from the cell clearmaze opened.
    /// Each pass takes a random listed wall; if the cell beyond it is not yet joined, the wall and
    /// that cell are opened in the grid and on screen, and the new cell's walls are added. The loop
    /// ends when the list is empty, and then the goal flag is drawn.
    /// </summary>
    internal static void generatemaze()
    {
        clearmaze();
        col = (((global::Microsoft.SmallBasic.Library.Primitive)2) * col0);
        row = (((global::Microsoft.SmallBasic.Library.Primitive)2) * row0);
        addwalltolist();
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((nwalls > ((global::Microsoft.SmallBasic.Library.Primitive)0))))
            {
                break;
            }
            getrandomindex();
            // col and row become the cell beyond the chosen wall, where addwalltolist will look
            // next.
            col = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(colopp, i);
            row = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(rowopp, i);
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cell, col), row) == ((global::Microsoft.SmallBasic.Library.Primitive)1))))
            {
                // The slot goes into colw and roww for knockdownwall, which must run before
                // addwalltolist overwrites them.
                colw = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(colwall, i);
                roww = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(rowwall, i);
                removewallfromlist();
                cell = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)0), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cell, colw), roww), cell, colw);
                cell = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)0), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cell, col), row), cell, col);
                knockdownwall();
                addwalltolist();
            }
            else
            {
                // The far cell is already joined, so this wall stays standing and only leaves the
                // list.
                removewallfromlist();
            }
        }
        drawgoal();
    }
    /// <summary>
    /// Sets i to the key at a random position from 1 to nwalls by following that many links from
    /// the head. Example: with nwalls = 3 and n = 2, i = iwalls[iwalls[0]], the second key.
    /// </summary>
    internal static void getrandomindex()
    {
        n = global::Microsoft.SmallBasic.Library.Math.GetRandomNumber(nwalls);
        i = ((global::Microsoft.SmallBasic.Library.Primitive)0);
        c = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((c <= n)))
            {
                break;
            }
            i = global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(iwalls, i);
            c += ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
    }
    /// <summary>
    /// Returns the runners to the start cell: shows both, lifts the turtle's pen so it leaves no
    /// trail, moves both to the cell centre and turns the turtle to face right, then fills dir for
    /// the arrow keys.
    /// </summary>
    internal static void initturtle()
    {
        at_show();
        global::Microsoft.SmallBasic.Library.Turtle.Show();
        global::Microsoft.SmallBasic.Library.Turtle.PenUp();
        global::Microsoft.SmallBasic.Library.Turtle.Speed = ((global::Microsoft.SmallBasic.Library.Primitive)9);
        x = (x0 + (widthp / (global::Microsoft.SmallBasic.Library.Primitive)2));
        y = (y0 + (widthp / (global::Microsoft.SmallBasic.Library.Primitive)2));
        // Centre of the start cell: x0 + 15, y0 + 15 for widthp 30.
        global::Microsoft.SmallBasic.Library.Turtle.MoveTo(x, y);
        at_moveto();
        // Turns by (90 - Angle) wrapped into 0..359, so the turtle faces right whatever heading
        // the last race left; e.g. Angle 180 gives a turn of 270 and a heading of 450, which is 90
        // modulo 360.
        angle = (((global::Microsoft.SmallBasic.Library.Primitive)90) - global::Microsoft.SmallBasic.Library.Turtle.Angle);
        math_adjustangle();
        global::Microsoft.SmallBasic.Library.Turtle.Turn(angle);
        at_turn();
        global::Microsoft.SmallBasic.Library.Turtle.Speed = ((global::Microsoft.SmallBasic.Library.Primitive)10);
        dir = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)0), dir, "Up");
        dir = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)180), dir, "Down");
        dir = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)90), dir, "Right");
        dir = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)270), dir, "Left");
    }
    /// <summary>
    /// Sets bwall for the turtle's heading a. Otherwise it reads the pixel half a cell ahead of the
    /// turtle's centre, on the grid line where a wall stroke would be. Example: from (x0 + 15, y0 +
    /// 15) heading 90 it reads (x0 + 30, y0 + 15), which knockdownwall repaints in passage color
    /// when that wall is opened.
    /// </summary>
    internal static void iswall()
    {
        a = global::Microsoft.SmallBasic.Library.Math.Remainder(global::Microsoft.SmallBasic.Library.Turtle.Angle, ((global::Microsoft.SmallBasic.Library.Primitive)360));
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((a == back), (nturn <= ((global::Microsoft.SmallBasic.Library.Primitive)2)))))
        {
            bwall = ((global::Microsoft.SmallBasic.Library.Primitive)"True");
        }
        else
        {
            // Heading 0 is up, so x grows with the sine and y shrinks with the cosine; Floor gives
            // whole pixel coordinates for GetPixel.
            x = global::Microsoft.SmallBasic.Library.Math.Floor((xt + ((widthp / (global::Microsoft.SmallBasic.Library.Primitive)2) * global::Microsoft.SmallBasic.Library.Math.Sin(((a / (global::Microsoft.SmallBasic.Library.Primitive)180) * global::Microsoft.SmallBasic.Library.Math.Pi))) + (global::Microsoft.SmallBasic.Library.Primitive)0));
            y = global::Microsoft.SmallBasic.Library.Math.Floor((yt - ((widthp / (global::Microsoft.SmallBasic.Library.Primitive)2) * global::Microsoft.SmallBasic.Library.Math.Cos(((a / (global::Microsoft.SmallBasic.Library.Primitive)180) * global::Microsoft.SmallBasic.Library.Math.Pi))) + (global::Microsoft.SmallBasic.Library.Primitive)0));
            color = global::Microsoft.SmallBasic.Library.GraphicsWindow.GetPixel(x, y);
            // Same trimming to # plus six digits as in clearmaze.
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Text.GetLength(color) == ((global::Microsoft.SmallBasic.Library.Primitive)9))))
            {
                color = (((global::Microsoft.SmallBasic.Library.Primitive)"#") + global::Microsoft.SmallBasic.Library.Text.GetSubText(color, ((global::Microsoft.SmallBasic.Library.Primitive)4), ((global::Microsoft.SmallBasic.Library.Primitive)6)));
            }
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((color == colorwall)))
            {
                bwall = ((global::Microsoft.SmallBasic.Library.Primitive)"True");
            }
            else
            {
                bwall = ((global::Microsoft.SmallBasic.Library.Primitive)"False");
            }
        }
    }
    /// <summary>
    /// Does for the player's image what iswall does for the turtle, from at_x, at_y and at_angle
    /// into a2 and bwall2, but with no reverse-heading rule, so the player may turn back.
    /// </summary>
    internal static void iswall2()
    {
        a2 = global::Microsoft.SmallBasic.Library.Math.Remainder(at_angle, ((global::Microsoft.SmallBasic.Library.Primitive)360));
        x2 = global::Microsoft.SmallBasic.Library.Math.Floor((at_x + ((widthp / (global::Microsoft.SmallBasic.Library.Primitive)2) * global::Microsoft.SmallBasic.Library.Math.Sin(((a2 / (global::Microsoft.SmallBasic.Library.Primitive)180) * global::Microsoft.SmallBasic.Library.Math.Pi))) + (global::Microsoft.SmallBasic.Library.Primitive)0));
        y2 = global::Microsoft.SmallBasic.Library.Math.Floor((at_y - ((widthp / (global::Microsoft.SmallBasic.Library.Primitive)2) * global::Microsoft.SmallBasic.Library.Math.Cos(((a2 / (global::Microsoft.SmallBasic.Library.Primitive)180) * global::Microsoft.SmallBasic.Library.Math.Pi))) + (global::Microsoft.SmallBasic.Library.Primitive)0));
        color2 = global::Microsoft.SmallBasic.Library.GraphicsWindow.GetPixel(x2, y2);
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Text.GetLength(color2) == ((global::Microsoft.SmallBasic.Library.Primitive)9))))
        {
            color2 = (((global::Microsoft.SmallBasic.Library.Primitive)"#") + global::Microsoft.SmallBasic.Library.Text.GetSubText(color2, ((global::Microsoft.SmallBasic.Library.Primitive)4), ((global::Microsoft.SmallBasic.Library.Primitive)6)));
        }
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((color2 == colorwall)))
        {
            bwall2 = ((global::Microsoft.SmallBasic.Library.Primitive)"True");
        }
        else
        {
            bwall2 = ((global::Microsoft.SmallBasic.Library.Primitive)"False");
        }
    }
    /// <summary>
    /// Draws one generation step: fills the new cell (col, row) and paints the opened slot (colw,
    /// roww) with a passage-colored line of wall width. Even grid index g maps to the left or top
    /// pixel x0 + (g / 2 - 1) * widthp, and odd wall index g to the grid line at (g - 1) / 2 *
    /// widthp.
    /// </summary>
    internal static void knockdownwall()
    {
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = colorpassage;
        x = (x0 + (((col / (global::Microsoft.SmallBasic.Library.Primitive)2) - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
        y = (y0 + (((row / (global::Microsoft.SmallBasic.Library.Primitive)2) - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle((x + (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (y + (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), (widthp - widthw), (widthp - widthw));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = colorpassage;
        // An odd column index means a vertical wall between two cells in one row; otherwise the
        // row index is odd and the wall is horizontal.
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Math.Remainder(colw, ((global::Microsoft.SmallBasic.Library.Primitive)2)) == ((global::Microsoft.SmallBasic.Library.Primitive)1))))
        {
            x = (x0 + (((colw - (global::Microsoft.SmallBasic.Library.Primitive)1) / (global::Microsoft.SmallBasic.Library.Primitive)2) * widthp));
            y1 = (y0 + (((roww / (global::Microsoft.SmallBasic.Library.Primitive)2) - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
            y2 = (y0 + ((roww / (global::Microsoft.SmallBasic.Library.Primitive)2) * widthp));
            // Example: slot (3, 2) gives x = x0 + 30 and a line from y0 + 4 to y0 + 26; stopping
            // widthw / 2 short of each end leaves the wall corners standing.
            global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(x, (y1 + (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), x, (y2 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)));
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Math.Remainder(roww, ((global::Microsoft.SmallBasic.Library.Primitive)2)) == ((global::Microsoft.SmallBasic.Library.Primitive)1))))
        {
            x1 = (x0 + (((colw / (global::Microsoft.SmallBasic.Library.Primitive)2) - (global::Microsoft.SmallBasic.Library.Primitive)1) * widthp));
            x2 = (x0 + ((colw / (global::Microsoft.SmallBasic.Library.Primitive)2) * widthp));
            y = (y0 + (((roww - (global::Microsoft.SmallBasic.Library.Primitive)1) / (global::Microsoft.SmallBasic.Library.Primitive)2) * widthp));
            global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine((x1 + (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), y, (x2 - (widthw / (global::Microsoft.SmallBasic.Library.Primitive)2)), y);
        }
    }
    /// <summary>
    /// Moves the turtle one cell on the heading findpassage chose, which a still holds from the
    /// last iswall, and moves pos by the same step: 1 for right or left, cols + 1 = 20 for down or
    /// up.
    /// </summary>
    internal static void move()
    {
        global::Microsoft.SmallBasic.Library.Turtle.Move(widthp);
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a == ((global::Microsoft.SmallBasic.Library.Primitive)0))))
        {
            pos -= (cols + (global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a == ((global::Microsoft.SmallBasic.Library.Primitive)90))))
        {
            pos += (global::Microsoft.SmallBasic.Library.Primitive)1;
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a == ((global::Microsoft.SmallBasic.Library.Primitive)180))))
        {
            pos += (cols + (global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a == ((global::Microsoft.SmallBasic.Library.Primitive)270))))
        {
            pos -= (global::Microsoft.SmallBasic.Library.Primitive)1;
        }
    }
    /// <summary>
    /// Same for the player's image through at_move, using a2 from iswall2; onkeydown calls it only
    /// when no wall is ahead.
    /// </summary>
    internal static void move2()
    {
        distance = widthp;
        at_move();
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a2 == ((global::Microsoft.SmallBasic.Library.Primitive)0))))
        {
            pos2 -= (cols + (global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a2 == ((global::Microsoft.SmallBasic.Library.Primitive)90))))
        {
            pos2 += (global::Microsoft.SmallBasic.Library.Primitive)1;
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a2 == ((global::Microsoft.SmallBasic.Library.Primitive)180))))
        {
            pos2 += (cols + (global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a2 == ((global::Microsoft.SmallBasic.Library.Primitive)270))))
        {
            pos2 -= (global::Microsoft.SmallBasic.Library.Primitive)1;
        }
    }
    /// <summary>
    /// donothing is swapped in while a key is handled, so keys arriving meanwhile are dropped and
    /// each press finishes its turn and step before the next. The handler is put back at the end
    /// while the race runs.
    /// </summary>
    internal static void onkeydown()
    {
        global::Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += donothing;
        key = global::Microsoft.SmallBasic.Library.GraphicsWindow.LastKey;
        // dir maps arrow-key names to absolute headings. Subtracting at_angle and normalizing
        // gives the turn. For example, Left (270) while facing 0 gives 270.
        // Other keys have no entry and do nothing.
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(dir, key) != ((global::Microsoft.SmallBasic.Library.Primitive)""))))
        {
            angle = (global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(dir, key) - at_angle);
            math_adjustangle();
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((angle != ((global::Microsoft.SmallBasic.Library.Primitive)0))))
            {
                // at_turn animates the rotation one degree at a time, so a zero turn is skipped.
                at_turn();
            }
            // The probe runs after the turn, so it tests the new heading.
            iswall2();
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((bwall2 == ((global::Microsoft.SmallBasic.Library.Primitive)"False"))))
            {
                move2();
            }
        }
        // Once the race is over, solvemaze has swapped in donothing, and that stays.
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((pos != goal), (pos2 != goal))))
        {
            global::Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += onkeydown;
        }
    }
    /// <summary>
    /// Plays the start signal in a black panel of the title bar: four notes and three lamps 25
    /// pixels apart, each lamp shown one second after the note before it.
    /// </summary>
    internal static void readygo()
    {
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Black");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle((x0 + ((global::Microsoft.SmallBasic.Library.Primitive)220)), (y0 - ((global::Microsoft.SmallBasic.Library.Primitive)40)), ((global::Microsoft.SmallBasic.Library.Primitive)90), ((global::Microsoft.SmallBasic.Library.Primitive)30));
        global::Microsoft.SmallBasic.Library.Sound.PlayMusic(((global::Microsoft.SmallBasic.Library.Primitive)"O5G4"));
        global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)1000));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = global::Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(((global::Microsoft.SmallBasic.Library.Primitive)225), ((global::Microsoft.SmallBasic.Library.Primitive)0), ((global::Microsoft.SmallBasic.Library.Primitive)0));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillEllipse((x0 + ((global::Microsoft.SmallBasic.Library.Primitive)230)), (y0 - ((global::Microsoft.SmallBasic.Library.Primitive)35)), ((global::Microsoft.SmallBasic.Library.Primitive)20), ((global::Microsoft.SmallBasic.Library.Primitive)20));
        global::Microsoft.SmallBasic.Library.Sound.PlayMusic(((global::Microsoft.SmallBasic.Library.Primitive)"G4"));
        global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)1000));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = global::Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(((global::Microsoft.SmallBasic.Library.Primitive)255), ((global::Microsoft.SmallBasic.Library.Primitive)213), ((global::Microsoft.SmallBasic.Library.Primitive)11));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillEllipse((x0 + ((global::Microsoft.SmallBasic.Library.Primitive)255)), (y0 - ((global::Microsoft.SmallBasic.Library.Primitive)35)), ((global::Microsoft.SmallBasic.Library.Primitive)20), ((global::Microsoft.SmallBasic.Library.Primitive)20));
        global::Microsoft.SmallBasic.Library.Sound.PlayMusic(((global::Microsoft.SmallBasic.Library.Primitive)"G4"));
        global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)1000));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = global::Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(((global::Microsoft.SmallBasic.Library.Primitive)2), ((global::Microsoft.SmallBasic.Library.Primitive)168), ((global::Microsoft.SmallBasic.Library.Primitive)72));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillEllipse((x0 + ((global::Microsoft.SmallBasic.Library.Primitive)280)), (y0 - ((global::Microsoft.SmallBasic.Library.Primitive)35)), ((global::Microsoft.SmallBasic.Library.Primitive)20), ((global::Microsoft.SmallBasic.Library.Primitive)20));
        global::Microsoft.SmallBasic.Library.Sound.PlayMusic(((global::Microsoft.SmallBasic.Library.Primitive)"O6G2"));
    }
    /// <summary>
    /// Removes key i if present: unlinks it from iprev, blanks its own link and decrements nwalls;
    /// a key not in the list leaves everything unchanged.
    /// </summary>
    internal static void removewallfromlist()
    {
        findwallinlist();
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i == ifound)))
        {
            iwalls = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(iwalls, ifound), iwalls, iprev);
            iwalls = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((global::Microsoft.SmallBasic.Library.Primitive)""), iwalls, ifound);
            nwalls -= ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
    }
    /// <summary>
    /// Clears a black panel on the right of the title bar, then writes the best time and who set
    /// it; FontSize is left at 0.4 * widthp = 12.
    /// </summary>
    internal static void showscore()
    {
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"Black");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle((x0 + ((global::Microsoft.SmallBasic.Library.Primitive)340)), (y0 - ((global::Microsoft.SmallBasic.Library.Primitive)40)), ((global::Microsoft.SmallBasic.Library.Primitive)200), ((global::Microsoft.SmallBasic.Library.Primitive)30));
        global::Microsoft.SmallBasic.Library.Program.Delay(@int);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (widthp * (global::Microsoft.SmallBasic.Library.Primitive)0.4);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((global::Microsoft.SmallBasic.Library.Primitive)"White");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((x0 + ((global::Microsoft.SmallBasic.Library.Primitive)350)), (y0 - ((global::Microsoft.SmallBasic.Library.Primitive)32)), (((((global::Microsoft.SmallBasic.Library.Primitive)"High Score: ") + high_score) + ((global::Microsoft.SmallBasic.Library.Primitive)"[s] by ")) + player));
    }
    /// <summary>
    /// Runs one race. Both runners start at cell 1, and the turtle takes a right-hand-rule step
    /// every 40 ms plus its move time while onkeydown moves the player. The loop ends once either
    /// cell number equals goal; afterwards keys are ignored and a bell rings.
    /// </summary>
    internal static void solvemaze()
    {
        pos = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        pos2 = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        // With 19 by 12 cells: 19 + 11 * 20 = 239.
        goal = (cols + ((rows - (global::Microsoft.SmallBasic.Library.Primitive)1) * (cols + (global::Microsoft.SmallBasic.Library.Primitive)1)));
        global::Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += onkeydown;
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((pos != goal), (pos2 != goal))))
            {
                break;
            }
            findpassage();
            move();
            global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)40));
        }
        global::Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += donothing;
        global::Microsoft.SmallBasic.Library.Sound.PlayBellRing();
    }
    internal static void trickforhandlercompileerror()
    {
        e = ((global::Microsoft.SmallBasic.Library.Primitive)0);
        b = ((global::Microsoft.SmallBasic.Library.Primitive)0);
    }
    /// <summary>
    /// Creates the player's image and moves and turns it onto the turtle's position and heading;
    /// at_x, at_y and at_angle are still unset at this point.
    /// </summary>
    internal static void at_init()
    {
        at_size = ((global::Microsoft.SmallBasic.Library.Primitive)16);
        // 16 / 2 - 2 = 6: the shape is drawn 6 pixels up and left of the tracked centre.
        at_offset = ((at_size / (global::Microsoft.SmallBasic.Library.Primitive)2) - (global::Microsoft.SmallBasic.Library.Primitive)2);
        at_obj = global::Microsoft.SmallBasic.Library.Shapes.AddImage("http://images.example/smallbasic.files/AnotherTurtle.png");
        global::Microsoft.SmallBasic.Library.Program.Delay(@int);
        x = global::Microsoft.SmallBasic.Library.Turtle.X;
        y = global::Microsoft.SmallBasic.Library.Turtle.Y;
        at_moveto();
        angle = (global::Microsoft.SmallBasic.Library.Turtle.Angle - at_angle);
        math_adjustangle();
        at_turn();
    }
    internal static void at_show()
    {
        global::Microsoft.SmallBasic.Library.Shapes.ShowShape(at_obj);
    }
    /// <summary>
    /// Advances the tracked centre by distance along at_angle (0 up, 90 right) at once, then
    /// animates the shape there over distance * 5 ms, e.g. 150 ms for a 30-pixel step; wall probes
    /// read at_x and at_y, so they do not wait for the animation.
    /// </summary>
    internal static void at_move()
    {
        at_x += (distance * global::Microsoft.SmallBasic.Library.Math.Sin(global::Microsoft.SmallBasic.Library.Math.GetRadians(at_angle)));
        at_y -= (distance * global::Microsoft.SmallBasic.Library.Math.Cos(global::Microsoft.SmallBasic.Library.Math.GetRadians(at_angle)));
        global::Microsoft.SmallBasic.Library.Shapes.Animate(at_obj, (at_x - at_offset), (at_y - at_offset), (distance * ((global::Microsoft.SmallBasic.Library.Primitive)5)));
    }
    /// <summary>
    /// Moves the player's image in a straight line to (x, y) by turning toward the target and
    /// moving the distance; x and y are saved on the local stack because they are rewritten as the
    /// offset from the image, and restored in reverse order.
    /// </summary>
    internal static void at_moveto()
    {
        global::Microsoft.SmallBasic.Library.Stack.PushValue("local", x);
        global::Microsoft.SmallBasic.Library.Stack.PushValue("local", y);
        x -= at_x;
        y -= at_y;
        math_cartesiantopolar();
        // math_cartesiantopolar measures from the +x axis with screen y downward, so adding 90
        // gives a turtle heading; e.g. an offset of (30, 0) gives a = 0 and heading 90.
        angle = ((a + ((global::Microsoft.SmallBasic.Library.Primitive)90)) - at_angle);
        distance = r;
        at_turn();
        at_move();
        y = global::Microsoft.SmallBasic.Library.Stack.PopValue("local");
        x = global::Microsoft.SmallBasic.Library.Stack.PopValue("local");
    }
    /// <summary>
    /// Rotates the image by angle degrees, one degree per 2 ms, and stores the wrapped result in
    /// at_angle while the caller's angle survives on the local stack. Steps run straight from
    /// at_angle to the target in 0..359, so at_angle 350 turned by 20 targets 10 and steps down
    /// through 340 degrees.
    /// </summary>
    internal static void at_turn()
    {
        global::Microsoft.SmallBasic.Library.Stack.PushValue("local", angle);
        angle = (at_angle + angle);
        math_adjustangle();
        // When the target equals at_angle, sa is -1 and the loop rotates once to the same angle.
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((at_angle < angle)))
        {
            sa = ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        else
        {
            sa = (-(global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        _a = at_angle;
        while (true)
        {
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((sa < ((global::Microsoft.SmallBasic.Library.Primitive)0))))
            {
                if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((_a >= angle)))
                {
                    break;
                }
            }
            else if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((_a <= angle)))
            {
                break;
            }
            global::Microsoft.SmallBasic.Library.Shapes.Rotate(at_obj, _a);
            global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)2));
            _a += sa;
        }
        at_angle = angle;
        angle = global::Microsoft.SmallBasic.Library.Stack.PopValue("local");
    }
    internal static void at_turnright()
    {
        angle = at_angle;
        while (true)
        {
            if (!global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((angle <= (at_angle + ((global::Microsoft.SmallBasic.Library.Primitive)90)))))
            {
                break;
            }
            global::Microsoft.SmallBasic.Library.Shapes.Rotate(at_obj, a);
            global::Microsoft.SmallBasic.Library.Program.Delay(((global::Microsoft.SmallBasic.Library.Primitive)2));
            angle += ((global::Microsoft.SmallBasic.Library.Primitive)1);
        }
        // After the loop angle is one past at_angle + 90, so subtracting 1 leaves at_angle exactly
        // 90 degrees further, not wrapped into 0..359.
        at_angle = (angle - (global::Microsoft.SmallBasic.Library.Primitive)1);
    }
    /// <summary>
    /// Wraps angle into 0..359 in place, lifting a negative remainder by 360; e.g. -90 becomes 270
    /// and 450 becomes 90.
    /// </summary>
    internal static void math_adjustangle()
    {
        angle = global::Microsoft.SmallBasic.Library.Math.Remainder(angle, ((global::Microsoft.SmallBasic.Library.Primitive)360));
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((angle < ((global::Microsoft.SmallBasic.Library.Primitive)0))))
        {
            angle += ((global::Microsoft.SmallBasic.Library.Primitive)360);
        }
    }
    /// <summary>
    /// Turns offset (x, y) into length r and angle a in degrees from the +x axis. ArcTan covers
    /// only -90..90, so a moves by 180 for x &lt; 0 and by 360 for x &gt; 0 with y &lt; 0; e.g.
    /// (-3, 3) gives 135 and (3, -3) gives 315. x = 0 with nonzero y gives 90 or -90 without
    /// dividing.
    /// </summary>
    internal static void math_cartesiantopolar()
    {
        r = global::Microsoft.SmallBasic.Library.Math.SquareRoot(((x * x) + (y * y)));
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((x == ((global::Microsoft.SmallBasic.Library.Primitive)0)), (y > ((global::Microsoft.SmallBasic.Library.Primitive)0)))))
        {
            a = ((global::Microsoft.SmallBasic.Library.Primitive)90);
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((x == ((global::Microsoft.SmallBasic.Library.Primitive)0)), (y < ((global::Microsoft.SmallBasic.Library.Primitive)0)))))
        {
            a = (-(global::Microsoft.SmallBasic.Library.Primitive)90);
        }
        else
        {
            a = ((global::Microsoft.SmallBasic.Library.Math.ArcTan((y / x)) * ((global::Microsoft.SmallBasic.Library.Primitive)180)) / global::Microsoft.SmallBasic.Library.Math.Pi);
        }
        if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x < ((global::Microsoft.SmallBasic.Library.Primitive)0))))
        {
            a += ((global::Microsoft.SmallBasic.Library.Primitive)180);
        }
        else
            if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_And((x > ((global::Microsoft.SmallBasic.Library.Primitive)0)), (y < ((global::Microsoft.SmallBasic.Library.Primitive)0)))))
        {
            a += ((global::Microsoft.SmallBasic.Library.Primitive)360);
        }
    }
}
