/*
 * Runs a menu state machine for up to two players, picking options with cursor inputs. The static
 * type selects the current screen. GetCommand sends each input code to that screen's Process
 * method. A Process method either moves the indexX/indexY cursor, which UpdateIndexes wraps, or
 * sets a new type and calls InitializeMenu. InitializeMenu calls the matching Set method, which
 * replaces the static sizes table and rebuilds this instance's Elements grid with start and target
 * positions. Update runs once per frame: it wraps the cursor, updates the elements and advances
 * the static frame counter that times the start-game sequence. type, sizes and frame are static,
 * so a change made through one player's instance reshapes the menu for the other instance too.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    /// <summary>
    /// Each instance keeps one player's cursor, element grid and bars. The screen kind, grid shape,
    /// layout vectors and frame counter are static, so they are shared by every instance.
    /// </summary>
    class Menu
    {
        /// <summary>
        /// Input codes passed to GetCommand and the Process methods. Any other value matches no
        /// case in those switches.
        /// </summary>
        private const int UP = 0;
        private const int DOWN = 1;
        private const int LEFT = 2;
        private const int RIGHT = 3;
        private const int CONFIRM = 4;
        private const int CANCEL = 5;
        /// <summary>
        /// sizes[i] is the row count of column i, and sizes.Length is the column count. Every Set
        /// method replaces it, and the bounds in UpdateIndexes and every grid loop are read from
        /// it.
        /// </summary>
        public static int[] sizes = { 2 };
        /// <summary>
        /// The current screen: one of the constants below, or -1 as set by the pause menu and start
        /// game. The switches in GetCommand and InitializeMenu have no case for -1, so nothing is
        /// dispatched while it holds.
        /// </summary>
        public static int type = 0;
        /// <summary>
        /// Built from whatever sizes holds when the instance is constructed. The inner arrays stay
        /// null until InitializeElements replaces the whole array.
        /// </summary>
        public MenuElement[][] Elements = new MenuElement[sizes.Length][];
        /// <summary>
        /// Screen ids stored in type. Return moves to the previous id by subtracting one, so their
        /// order matters: from OPTIONS (2), Return gives MODE_SELECT (1).
        /// </summary>
        public const int TITLE = 0;
        public const int MODE_SELECT = 1;
        public const int OPTIONS = 2;
        public const int STAGE_SELECT = 3;
        public const int CHARACTER_SELECT = 4;
        public const int START_GAME = 5;
        public const int MAP_BUTTONS = 6;
        public const int PAUSE_MENU = 7;
        public const int SCREEN_OPTIONS = 8;

        /// <summary>
        /// InitializeMenu resets this to 0 and the end of Update increments it. ProcessStartGame
        /// acts at counts 1, 26 and 126.
        /// </summary>
        public static int frame = 0;

        /// <summary>
        /// Layout vectors that each Set method writes before placing its elements. Rows are offset
        /// by j * spacing, and position is added only to each element's starting position, never to
        /// its target.
        /// </summary>
        public static Vector2 spacing;
        public static Vector2 position;
        /// <summary>
        /// Column and row of this player's cursor in Elements. UpdateIndexes or UpdateIndexesChara
        /// keeps them inside the ranges set by sizes.
        /// </summary>
        public int indexX, indexY;
        public static int scrollX, scrollY;
        /// <summary>
        /// titleBar shows GetTypeName through SetModeBar. stageTitle shows the zone name in stage
        /// select and the character name in character select and start game.
        /// </summary>
        public MenuElement titleBar = new MenuElement();
        public MenuElement stageTitle = new MenuElement();
        /// <summary>
        /// InitializeMenu sets this to true and Reset sets it to false.
        /// </summary>
        public bool active;
        public int playerIndex;

        /// <summary>
        /// Generic handler: UP/DOWN move the row and LEFT/RIGHT move the column, with wrapping.
        /// CONFIRM advances type by one, for example TITLE (0) to MODE_SELECT (1), and rebuilds;
        /// CANCEL does nothing.
        /// </summary>
        public void ProcessINPUT(int _in)
        {
            switch (_in)
            {
                case UP:
                    this.indexY--;
                    // The wrap runs before the element lookup, so the lookup below never indexes
                    // past either end of the grid.
                    this.UpdateIndexes();
                    // The sound and shift play only when there is more than one row. With one row,
                    // indexY goes from 0 to -1 and wraps straight back to 0 without a cue.
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case LEFT:
                    this.indexX--;
                    this.UpdateIndexes();
                    // Column moves check the column count instead; with a single column, indexX
                    // wraps back to 0 silently.
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }
                    break;

                case RIGHT:
                    this.indexX++;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case CONFIRM:
                    type++;
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                    break;

                case CANCEL:
                    break;
            }
        }

        /// <summary>
        /// Title screen input. CONFIRM picks mode select for row 0 and options for row 1; with the
        /// single row that SetTitle builds, only row 0 can be reached.
        /// </summary>
        public void ProcessTitle(int _in)
        {
            switch (_in)
            {
                case UP:
                    this.indexY--;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }
                    break;

                case LEFT:
                    this.indexX--;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }
                    break;

                case RIGHT:
                    this.indexX++;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case CONFIRM:

                    // On any other row, type stays TITLE and InitializeMenu just rebuilds the
                    // title screen.
                    switch (this.indexY)
                    {
                        case 0:
                            type = MODE_SELECT;
                            break;

                        case 1:
                            type = OPTIONS;
                            break;
                    }
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                    break;
            }
        }

        /// <summary>
        /// Mode select has one row per stage folder plus a final Options row. CONFIRM either loads
        /// the chosen folder and moves to stage select, or opens options; CANCEL returns to the
        /// title.
        /// </summary>
        public void ProcessModeSelect(int _in)
        {
            switch (_in)
            {
                case UP:
                    this.indexY--;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case LEFT:
                    this.indexX--;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }
                    break;

                case RIGHT:
                    this.indexX++;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case CONFIRM:

                    // Every row but the last is a folder. For example, with 3 folders sizes[0] is
                    // 4: rows 0–2 load stages and row 3 opens options.
                    if (this.indexY < sizes[0] - 1)
                    {
                        type = STAGE_SELECT;
                        // The row name is the folder name that SetModeSelect copied in. It is
                        // passed to Game1 and the stage files and manifest are read before
                        // InitializeMenu builds stage select from the zone data that Game1
                        // reports.
                        Game1.SetMapFolder(this.Elements[this.indexX][this.indexY].name);
                        Game1.ReadStageFiles();
                        Game1.ReadManifest(this.Elements[this.indexX][this.indexY].name);
                    }
                    else
                    {
                        type = OPTIONS;
                    }
                    // Both branches play the confirm cue and rebuild for the type chosen above.
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                    break;

                case CANCEL:

                    type = TITLE;
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                    break;
            }
        }

        /// <summary>
        /// Builds the control-mapping list for this player. Storing playerIndex in
        /// Game1.mappingIndex makes GetCommand and Update ignore the other player's instance while
        /// mapping is under way.
        /// </summary>
        public void SetMapButtons()
        {
            position = new Vector2(257, 97);
            spacing = new Vector2(0, 45);
            sizes = new int[1];

            // The row count comes from Game1, and UpdateMappingNames labels rows 0–13, so any row
            // beyond 13 keeps the name given by MenuElement.Initialize.
            sizes[0] = Game1.GetMappingSize(this.playerIndex);
            Game1.mappingIndex = this.playerIndex;
            this.InitializeElements();

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    // Elements start 1000 px to the right of their targets, with the position
                    // offset added. Rows stack straight down because spacing.X is 0.
                    this.Elements[i][j].position = new Vector2(1000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(170 + (j * spacing.X), 0 + (j * spacing.Y));
                    if (j == 0)
                    {
                        // Row 0, the "<Set Controls>" entry, sits 30 px above the evenly spaced
                        // key rows.
                        this.Elements[i][j].targetPosition.Y -= 30;
                    }
                    this.UpdateMappingNames(j, i);
                }
            }
        }

        /// <summary>
        /// Sets the label of row _y in column 0. Rows 1–12 join an action name to the key name
        /// Game1 reports for action _y - 1; for example, row 4 reads "Jump" plus the name of key 3.
        /// Rows 0 and 13 are fixed entries, and other values of _y change nothing.
        /// </summary>
        public void UpdateMappingNames(int _y, int _x)
        {
            switch (_y)
            {
                case 0:
                    this.Elements[0][_y].name = "<Set Controls>";
                    break;

                case 1:
                    this.Elements[0][_y].name = "Rapid" + Game1.GetMappingKeyName(this.playerIndex, 0);
                    break;
                case 2:
                    this.Elements[0][_y].name = "Crash" + Game1.GetMappingKeyName(this.playerIndex, 1);
                    break;
                case 3:
                    this.Elements[0][_y].name = "Panic / Cancel" + Game1.GetMappingKeyName(this.playerIndex, 2);
                    break;
                case 4:
                    this.Elements[0][_y].name = "Jump" + Game1.GetMappingKeyName(this.playerIndex, 3);
                    break;
                case 5:
                    this.Elements[0][_y].name = "Dash" + Game1.GetMappingKeyName(this.playerIndex, 4);
                    break;
                case 6:
                    this.Elements[0][_y].name = "Dodge" + Game1.GetMappingKeyName(this.playerIndex, 5);
                    break;
                case 7:
                    this.Elements[0][_y].name = "Pause" + Game1.GetMappingKeyName(this.playerIndex, 6);
                    break;
                case 8:
                    this.Elements[0][_y].name = "Exit" + Game1.GetMappingKeyName(this.playerIndex, 7);
                    break;
                case 9:
                    this.Elements[0][_y].name = "Up" + Game1.GetMappingKeyName(this.playerIndex, 8);
                    break;
                case 10:
                    this.Elements[0][_y].name = "Down" + Game1.GetMappingKeyName(this.playerIndex, 9);
                    break;
                case 11:
                    this.Elements[0][_y].name = "Left" + Game1.GetMappingKeyName(this.playerIndex, 10);
                    break;
                case 12:
                    this.Elements[0][_y].name = "Right" + Game1.GetMappingKeyName(this.playerIndex, 11);
                    break;
                case 13:
                    this.Elements[0][_y].name = "<Return>";
                    break;
            }
        }

        /// <summary>
        /// Moves the cursor to the next mapping row. Once it passes the last row it finishes
        /// mapping: the player's input is reset, mapping mode is cleared, the menu returns to
        /// options and the controls are saved. For example, with 14 rows, stepping from row 13
        /// makes indexY 14, which is more than 13, so mapping ends.
        /// </summary>
        public void MapStep()
        {
            this.indexY++;
            if (this.indexY > sizes[0] - 1)
            {
                Game1.ResetPlayerInput(this.playerIndex);
                // mappingIndex and mapButtons are cleared before the rebuild, so GetCommand and
                // Update stop treating this instance as the mapping one. InitializeMenu then
                // replaces the grid with the 8 options rows.
                Game1.mappingIndex = -1;
                Game1.mapButtons = false;
                type = OPTIONS;
                Audio.PlayCue("cursor1");
                this.InitializeMenu();
                Game1.SaveControls();
            }
            else
            {
                Audio.PlayCue("cursor2");
                this.UpdateIndexes();

                // Every label is rebuilt, so each row shows the key name Game1 now reports after
                // the latest binding.
                for (int i = 0; i < sizes.Length; i++)
                {
                    for (int j = 0; j < sizes[i]; j++)
                    {
                        this.UpdateMappingNames(j, i);
                    }
                }

                // The shift runs on the row that was just reached, after the wrap and the relabel.
                this.Elements[this.indexX][this.indexY].SetShift();
            }
        }

        /// <summary>
        /// Acts only while the cursor is on row 0: CANCEL returns to options, and CONFIRM starts
        /// mapping. From row 1 onward, this method ignores input and the cursor moves only through
        /// MapStep.
        /// </summary>
        public void ProcessMapButtons(int _in)
        {
            if (this.indexY == 0)
            {
                if (_in == CANCEL)
                {
                    type = OPTIONS;
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                }
                else if (_in == CONFIRM)
                {
                    // Mapping mode is switched on and the player's buttons are reset for their
                    // current controller before the cursor moves to the first key row.
                    Game1.mapButtons = true;
                    Game1.ResetPlayerButtons(this.playerIndex, Game1.GetPlayerController(this.playerIndex));
                    Audio.PlayCue("cursor1");
                    this.indexY++;
                    this.UpdateIndexes();
                }
            }
        }

        /// <summary>
        /// Sends an input code to the handler for the current screen. Mapping input is passed on
        /// only for the instance whose playerIndex matches Game1.mappingIndex, and type -1
        /// dispatches nothing.
        /// </summary>
        public void GetCommand(int _in)
        {
            switch (type)
            {
                case TITLE:
                    this.ProcessTitle(_in);
                    break;
                case OPTIONS:
                    this.ProcessOptions(_in);
                    break;
                case MODE_SELECT:
                    this.ProcessModeSelect(_in);
                    break;
                case STAGE_SELECT:
                    this.ProcessStageSelect(_in);
                    break;
                case CHARACTER_SELECT:
                    this.ProcessCharacterSelect(_in);
                    break;
                case START_GAME:
                    this.ProcessStartGame(_in);
                    break;
                case MAP_BUTTONS:
                    if (this.playerIndex == Game1.mappingIndex)
                    {
                        this.ProcessMapButtons(_in);
                    }
                    break;
                case PAUSE_MENU:
                    this.ProcessPauseMenu(_in);
                    break;
                case SCREEN_OPTIONS:
                    this.ProcessScreenOptions(_in);
                    break;
            }
        }

        /// <summary>
        /// Lays out the start-game scene from the current grid, keeping indexX as the chosen
        /// character column. Elements in that column move 100 px right and 40 px down, and their
        /// rectangles fade to transparent white. Every other column goes off screen, to x -1000
        /// (2000 for player 1), and 200 px up.
        /// </summary>
        public void SetStartGame()
        {
            // The name bar leaves to x -100 for player 0 and to x 1166 for player 1.
            this.stageTitle.targetPosition.X = -100f;

            if (this.playerIndex == 1)
            {
                this.stageTitle.targetPosition.X = 1166;
            }

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    if (i == this.indexX)
                    {
                        this.Elements[i][j].targetPosition.X += 100;

                        if (this.playerIndex == 1)
                        {
                            // For player 1 the net shift is 100 - 180 = -80 px, so the chosen
                            // column moves toward the centre from the opposite side.
                            this.Elements[i][j].targetPosition.X -= 180;
                        }

                        this.Elements[i][j].targetPosition.Y += 40;
                        this.Elements[i][j].rectTargetColor = new Color(255, 255, 255, 0);
                    }
                    else
                    {
                        this.Elements[i][j].targetPosition.X = -1000;

                        if (this.playerIndex == 1)
                        {
                            this.Elements[i][j].targetPosition.X = 2000;
                        }

                        this.Elements[i][j].targetPosition.Y -= 200;
                    }
                }
            }
        }

        /// <summary>
        /// Steps are keyed to the shared frame count, not to _in, and each runs only if this method
        /// is reached during that frame. At frame 1 player 1's instance runs SetStartGame, because
        /// InitializeMenu arranges only the instance it is called on. At 26 player 0 triggers a
        /// screen effect. At 126 player 0 starts the game and sets type to -1, which ends dispatch
        /// here.
        /// </summary>
        public void ProcessStartGame(int _in)
        {
            switch (frame)
            {
                case 1:
                    if (this.playerIndex == 1)
                    {
                        this.SetStartGame();
                    }

                    break;
                case 26:
                    if (this.playerIndex == 0)
                    {
                        Game1.CallScreenEffect(197, new Vector2(200, 200), 0);
                    }

                    break;

                case 126:
                    if (this.playerIndex == 0)
                    {
                        Game1.StartGame();
                        type = -1;
                    }

                    break;
            }

            // In game mode 0, each call copies the name of the highlighted character column to
            // this player.
            if(Game1.gameMode == 0)
                Game1.SetPlayerName(this.playerIndex, Game1.GetCharacterName(this.indexX));
        }

        /// <summary>
        /// Columns are zones and rows are that zone's stages. Every move reloads the map for the
        /// highlighted stage, passing false, while SetStageSelect passes true for the first load.
        /// </summary>
        public void ProcessStageSelect(int _in)
        {
            switch (_in)
            {
                case UP:
                    this.indexY--;
                    this.UpdateIndexes();
                    // Rows are counted in the current column, since zones can have different stage
                    // counts.
                    if (sizes[this.indexX] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                        Game1.SetAndReadMapPath(Game1.GetZoneStageName(this.indexX, this.indexY), false);
                    }

                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexes();
                    if (sizes[this.indexX] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                        Game1.SetAndReadMapPath(Game1.GetZoneStageName(this.indexX, this.indexY), false);
                    }

                    break;

                case LEFT:
                    this.indexX--;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                        // The carousel shift runs on the new column. Then the row resets to 0, so
                        // each zone opens on its first stage. The row was already wrapped against
                        // the new column: moving from row 2 of a 3-stage zone into a 1-stage zone
                        // wraps indexY from 2 to 0 before the element lookup.
                        this.ShiftCarousel();
                        this.indexY = 0;
                        Game1.SetAndReadMapPath(Game1.GetZoneStageName(this.indexX, this.indexY), false);
                        // Left passes true and right passes false, which selects the arrow to
                        // flash.
                        Game1.FlashArrow(true);
                    }

                    break;

                case RIGHT:
                    this.indexX++;
                    this.UpdateIndexes();
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                        this.ShiftCarousel();
                        this.indexY = 0;
                        Game1.SetAndReadMapPath(Game1.GetZoneStageName(this.indexX, this.indexY), false);
                        Game1.FlashArrow(false);
                    }

                    break;

                case CONFIRM:
                    type = CHARACTER_SELECT;
                    Audio.PlayCue("cursor1");
                    // The stage and zone are stored before InitializeMenu, because
                    // SetCharacterSelect sets both indexes back to 0.
                    Game1.startingMap = Game1.GetZoneStageName(this.indexX, this.indexY);
                    Game1.currentZone = this.indexX;
                    this.InitializeMenu();

                    break;

                case CANCEL:
                    type = MODE_SELECT;
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                    break;
            }
        }

        /// <summary>
        /// Raises _value to _exponent and maps the result linearly from _min to _max: 0 gives _min
        /// and 1 gives _max. With exponent 0.5 and value 0.25 the result is halfway, because √0.25
        /// = 0.5. The input is not clamped, so values outside 0–1 land outside the range.
        /// </summary>
        public static double ExponentialInterpolation(float _value, float _exponent, float _min, float _max)
        {
            return System.Math.Pow(_value, _exponent) * (_max - _min) + _min;
        }

        /// <summary>
        /// Arranges the character columns as a carousel around indexX. Each column's amount is its
        /// offset from the selected column as computed by Game1.TrueMod. Dividing by count - 1
        /// gives 0 for the selected column and 1 for the farthest.
        /// </summary>
        public void CycleCharacterSelect()
        {
            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    float amount = Game1.TrueMod(i - this.indexX, Game1.characterSelectSize);
                    float den = Game1.characterSelectSize - 1;
                    // The floor of 1 keeps a single-character roster from dividing by zero.
                    if (den < 1) den = 1;

                    // At amount 0 the target is x 0.28 × width, y -0.037 × height, with rectangle
                    // scale 1. At the far end it is x 0.04 × width, y 0.14 × height, with scale
                    // 0.16. The 0.5 exponent makes the near columns spread faster than the far
                    // ones.
                    this.Elements[i][j].targetPosition = new Vector2((float)ExponentialInterpolation(amount / den, 0.5f, Game1.gameWidth * 0.28f, Game1.gameWidth * 0.04f),
                        (float)ExponentialInterpolation((amount / den), 0.5f, Game1.gameHeight * -0.037f, Game1.gameHeight * 0.14f));
                    // X scale is negated here, so player 1's rectangles are drawn mirrored.
                    this.Elements[i][j].targetRectScale = new Vector2(-1, 1) * (float)ExponentialInterpolation((amount / den), 0.5f, 1f, 0.16f);

                    if (this.playerIndex == 0)
                    {
                        // Player 0 negates both x values, which puts its carousel on the other
                        // side of its origin and reverses the mirroring.
                        this.Elements[i][j].targetPosition.X *= -1;
                        this.Elements[i][j].targetRectScale.X *= -1;
                    }

                    if (amount == 0)
                    {
                        // The selected column's rectangle fades to transparent white.
                        this.Elements[i][j].rectTargetColor = new Color(255, 255, 255, 0);
                    }
                    else
                    {
                        // The other columns get a cyan tint with alpha 80 × amount / count. For
                        // example, amount 2 of 5 gives 32. amount stays below the count, so the
                        // value never exceeds 80 and fits a byte.
                        this.Elements[i][j].rectTargetColor = new Color(0, 255, 255, (int)(byte)(80 * amount / Game1.characterSelectSize));
                    }
                }
            }

            // The name bar follows the selected character.
            this.stageTitle.SetCharacterName(this.indexX, this.playerIndex);
        }

        /// <summary>
        /// UP/DOWN choose the palette (row) and flash the column's first element. LEFT/RIGHT choose
        /// the character and re-lay the carousel. CONFIRM starts the game, and CANCEL goes back to
        /// stage select.
        /// </summary>
        public void ProcessCharacterSelect(int _in)
        {
            switch (_in)
            {
                case UP:
                    this.indexY--;
                    // Passing the direction lets UpdateIndexesChara step past a palette the other
                    // player is already using on the same character, in the direction of travel.
                    this.UpdateIndexesChara(_in);
                    Audio.PlayCue("cursor2");
                    this.Elements[this.indexX][0].Flash(new Color(255, 255, 255, 50));
                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexesChara(_in);
                    Audio.PlayCue("cursor2");
                    this.Elements[this.indexX][0].Flash(new Color(255, 255, 255, 50));
                    break;

                case LEFT:
                    this.indexX--;
                    this.UpdateIndexesChara(_in);
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.CycleCharacterSelect();
                    }

                    break;

                case RIGHT:
                    this.indexX++;
                    this.UpdateIndexesChara(_in);
                    if (sizes.Length > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.CycleCharacterSelect();
                    }
                    break;

                case CONFIRM:


                    // InitializeMenu keeps the indexes for START_GAME, and SetStartGame does not
                    // rebuild elements. Because of that, SetModeBar, which InitializeElements
                    // would otherwise call, is called here to change the title bar to a start
                    // message.
                    type = START_GAME;
                    Audio.PlayCue("cursor1");
                    Game1.ClearScreenEffects();
                    this.InitializeMenu();
                    this.SetModeBar();

                    Music.Stop();
                    break;

                case CANCEL:
                    this.stageTitle.targetPosition = new Vector2(-1200, 300);
                    type = STAGE_SELECT;
                    Audio.PlayCue("cursor1");
                    this.InitializeMenu();
                    break;
            }

            // These run after every input, including CONFIRM and CANCEL, so Game1 always has this
            // player's current colour and cursor.
            Game1.SetPlayerColor(this.playerIndex, this.indexX, this.indexY);
            Game1.SetPlayerMenuIndex(this.playerIndex, this.indexX);
            Game1.SetPlayerSelect(this.playerIndex);
        }

        /// <summary>
        /// Returns to the title screen with this instance inactive. active is cleared after
        /// InitializeMenu, because InitializeMenu sets it to true.
        /// </summary>
        public void Reset()
        {
            type = TITLE;
            this.InitializeMenu();
            this.indexX = 0;
            this.indexY = 0;
            this.active = false;
        }

        /// <summary>
        /// Goes back one screen by decrementing type. Settings are saved first when leaving
        /// options.
        /// </summary>
        public void Return()
        {
            Audio.PlayCue("cursor1");
            if (type == OPTIONS)
            {
                Game1.SaveSettings();
            }
            type--;
            this.InitializeMenu();
        }

        /// <summary>
        /// Runs the carousel shift on every stage element in the current zone column, and on the
        /// stage title for that zone.
        /// </summary>
        public void ShiftCarousel()
        {
            for (int i = 0; i < sizes[this.indexX]; i++)
            {
                this.Elements[this.indexX][i].SetCarouselShift();
            }
            this.stageTitle.SetStageCarouselShift(this.indexX);
        }

        /// <summary>
        /// Throws away the old grid and builds a new MenuElement for each cell of sizes, passing
        /// the cell's column and row to Initialize. type and sizes must already hold the new
        /// screen's values, because the title bar is relabelled from type at the end.
        /// </summary>
        public void InitializeElements()
        {
            this.Elements = new MenuElement[sizes.Length][];

            for (int i = 0; i < sizes.Length; i++)
            {
                this.Elements[i] = new MenuElement[sizes[i]];

                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j] = new MenuElement();
                    this.Elements[i][j].Initialize(i, j);
                }
            }

            this.SetModeBar();
        }

        /// <summary>
        /// Relabels the title bar for the current type and slides it from x -700 to x 120, just
        /// below the top edge at 0.5% of the height.
        /// </summary>
        public void SetModeBar()
        {
            this.titleBar.name = GetTypeName();
            this.titleBar.indexX = -1;
            this.titleBar.indexY = -1;
            this.titleBar.position = new Vector2(-700, Game1.gameHeight * 0.005f);
            this.titleBar.targetPosition = new Vector2(120, Game1.gameHeight * 0.005f);
        }

        /// <summary>
        /// In arena mode the bar shows only the zone name. Otherwise the zone number is shown
        /// counting from 1, so indexX 0 reads "Stage 1 : " plus the zone name.
        /// </summary>
        public void SetStageBar()
        {
            this.stageTitle.name = Game1.GetZoneName(this.indexX);
            if (!Game1.arena)
            {
                this.stageTitle.name = "Stage " + (this.indexX + 1).ToString() + " : " + Game1.GetZoneName(this.indexX);
            }
            this.stageTitle.indexX = -1;
            this.stageTitle.indexY = -1;
            this.stageTitle.position = new Vector2(-700, 298);
            this.stageTitle.targetPosition = new Vector2(10, 298);
        }

        /// <summary>
        /// Title layout: a single row labelled "Start!", with both its start and target x offset by
        /// 9000.
        /// </summary>
        public void SetTitle()
        {
            position = new Vector2(597, 433);
            spacing = new Vector2(35, 50);
            sizes = new int[1];
            sizes[0] = 1;
            this.InitializeElements();

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].position = new Vector2(9000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(9000 + (j * spacing.X), 0 + (j * spacing.Y));
                    if (j == 0)
                    {
                        this.Elements[i][j].name = "Start!";
                    }
                    if (j == 1)
                    {
                        this.Elements[i][j].name = "Options";
                    }
                }
            }
        }

        /// <summary>
        /// One row per stage folder, plus a last "Options" row. The -35 px x spacing gives a
        /// diagonal, so row 2 targets (30, 100).
        /// </summary>
        public void SetModeSelect()
        {
            position = new Vector2(Game1.gameWidth * 0.55f, Game1.gameHeight * 0.3f);
            spacing = new Vector2(-35, 50);
            sizes = new int[1];
            // The +1 adds the trailing Options row, which ProcessModeSelect detects as the last
            // index.
            sizes[0] = Game1.GetStageFolderLength() + 1;
            this.InitializeElements();

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].position = new Vector2(1000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(100 + (j * spacing.X), 0 + (j * spacing.Y));
                    if (j < sizes[0] - 1)
                    {
                        this.Elements[i][j].name = Game1.GetStageFolder(j);
                    }
                    else
                    {
                        this.Elements[i][j].name = "Options";
                    }
                }
            }
        }

        /// <summary>
        /// Eight rows, labelled by UpdateOptionNames, whose order matches the row cases in
        /// ProcessOptions.
        /// </summary>
        public void SetOptions()
        {
            position = new Vector2(Game1.gameWidth * 0.45f, Game1.gameHeight * 0.3f);
            spacing = new Vector2(-35, 50);
            sizes = new int[1];
            sizes[0] = 8;

            this.InitializeElements();

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].position = new Vector2(1000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(170 + (j * spacing.X), 0 + (j * spacing.Y));

                    this.UpdateOptionNames(j, i);
                }
            }
        }

        /// <summary>
        /// Labels the value rows from the current audio, difficulty and hitpause settings.
        /// ProcessOptions calls this after each input so a changed value appears right away.
        /// </summary>
        public void UpdateOptionNames(int _y, int _x)
        {
            switch (_y)
            {
                case 0:
                    this.Elements[0][_y].name = "Set Controls";
                    break;

                case 1:
                    this.Elements[0][_y].name = "Music Volume : " + Audio.MUSVolume.ToString();
                    break;

                case 2:
                    this.Elements[0][_y].name = "SFX Volume : " + Audio.SFXVolume.ToString();
                    break;

                case 3:
                    this.Elements[0][_y].name = "Difficulty : " + Game1.GetDifficultyName(Game1.difficulty);
                    break;

                case 4:
                    this.Elements[0][_y].name = "Hitpause : " + GetHitPauseName(Game1.hitpauseStyle);
                    break;

                case 5:
                    this.Elements[0][_y].name = "Set Resolution/FullScreen";
                    break;

                case 6:
                    this.Elements[0][_y].name = "Game Speed : 60fps";
                    break;

                case 7:
                    this.Elements[0][_y].name = "Exit";
                    break;
            }
        }

        /// <summary>
        /// Maps a display-mode index to its label; any value outside 0–3 gives "Windowed".
        /// </summary>
        public static string GetDisplayName(int _x)
        {
            switch (_x)
            {
                case 0:
                    return "Windowed";
                case 1:
                    return "Full Screen";
                case 2:
                    return "Full Stretch";
                case 3:
                    return "Full Extended";
                default:
                    return "Windowed";
            }
        }

        /// <summary>
        /// Maps Game1.hitpauseStyle values 0–5 to labels; any other value gives "Active Only", the
        /// same as 0.
        /// </summary>
        public static string GetHitPauseName(int _x)
        {
            switch (_x)
            {
                case 0:
                    return "Active Only";
                case 1:
                    return "Off";
                case 2:
                    return "Both Players";
                case 3:
                    return "75%";
                case 4:
                    return "50%";
                case 5:
                    return "25%";
                default:
                    return "Active Only";
            }
        }

        /// <summary>
        /// Values 0–3 have their own labels; every other value gives "Single Screen", which differs
        /// from the label for 0.
        /// </summary>
        public static string GetCameraName(int _x)
        {
            switch (_x)
            {
                case 0:
                    return "Follow Active";
                case 1:
                    return "Vertical Split";
                case 2:
                    return "Horizontal Split";
                case 3:
                    return "Zoom";
                default:
                    return "Single Screen";
            }
        }

        /// <summary>
        /// Three-row pause list. InitializeMenu has no PAUSE_MENU case, so this layout is built
        /// only when this method is called directly.
        /// </summary>
        public void SetPauseMenu()
        {
            position = new Vector2(457, 133);
            spacing = new Vector2(-35, 50);
            sizes = new int[1];
            sizes[0] = 3;

            this.InitializeElements();

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].position = new Vector2(1000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(170 + (j * spacing.X), 0 + (j * spacing.Y));

                    this.UpdatePauseMenuNames(j, i);
                }
            }
        }

        public void UpdatePauseMenuNames(int _y, int _x)
        {
            switch (_y)
            {
                case 0:
                    this.Elements[0][_y].name = "Return to game";
                    break;

                case 1:
                    this.Elements[0][_y].name = "Reset Game";
                    break;

                case 2:
                    this.Elements[0][_y].name = "Exit Game";
                    break;
            }
        }

        public void ProcessPauseMenu(int _in)
        {
            // CANCEL closes the menu before any cursor movement, by setting type to -1.
            if (_in == CANCEL)
            {
                type = -1;
                Audio.PlayCue("cursor1");
                return;
            }

            switch (_in)
            {
                case UP:
                    this.indexY--;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

            }

            // Row 0 closes the pause menu and resumes play. Rows 1 and 2 have labels but no action
            // on CONFIRM.
            switch (this.indexY)
            {
                case 0:
                    if (_in == CONFIRM)
                    {
                        Audio.PlayCue("cursor1");
                        // -1 closes the pause menu, as CANCEL does.
                        type = -1;
                        return;
                    }

                    break;
            }
        }

        /// <summary>
        /// CANCEL goes back through Return. Otherwise the cursor moves on UP/DOWN, and the current
        /// row acts on LEFT, RIGHT or CONFIRM; row 6 has no actions.
        /// </summary>
        public void ProcessOptions(int _in)
        {
            if (_in == CANCEL)
            {
                this.Return();
                // Returning here skips the label refresh at the end, which would otherwise rename
                // a row in the mode select grid that Return just built.
                return;
            }

            switch (_in)
            {
                case UP:
                    this.indexY--;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

                case DOWN:
                    this.indexY++;
                    this.UpdateIndexes();
                    if (sizes[0] > 1)
                    {
                        Audio.PlayCue("cursor2");
                        this.Elements[this.indexX][this.indexY].SetShift();
                    }

                    break;

            }

            // This runs after the movement switch, so it acts on the row the cursor is on once any
            // UP/DOWN move is done.
            switch (this.indexY)
            {
                case 0:
                    if (_in == CONFIRM)
                    {
                        Audio.PlayCue("cursor1");
                        type = MAP_BUTTONS;
                        this.InitializeMenu();
                    }

                    break;

                case 1:
                    switch (_in)
                    {
                        case LEFT:
                            // The first flag picks music (false) or sound effects (true), and the
                            // second picks louder (true) or quieter (false).
                            Audio.SetVolume(false, false);
                            Audio.PlayCue("cursor2");
                            break;
                        case RIGHT:
                            Audio.SetVolume(false, true);
                            Audio.PlayCue("cursor2");
                            break;

                        case CONFIRM:
                            Audio.PlayCue("cursor1");
                            // CONFIRM toggles: a volume of 0 goes back to the default level, and
                            // any other level is muted.
                            if (Audio.MUSVolume == 0)
                            {
                                Audio.DefaultMUS();
                            }
                            else
                            {
                                Audio.MuteMUS();
                            }
                            break;
                    }

                    break;

                case 2:

                    switch (_in)
                    {
                        case LEFT:
                            Audio.SetVolume(true, false);
                            Audio.PlayCue("cursor2");
                            break;

                        case RIGHT:
                            Audio.SetVolume(true, true);
                            Audio.PlayCue("cursor2");
                            break;

                        case CONFIRM:
                            Audio.PlayCue("cursor1");
                            if (Audio.SFXVolume == 0)
                            {
                                Audio.DefaultSFX();
                            }
                            else
                            {
                                Audio.MuteSFX();
                            }
                            break;
                    }

                    break;

                case 3:
                    if (_in == LEFT)
                    {
                        // Only the value is changed here; UpdateDifficulty applies it, and the
                        // label refresh below shows the new value.
                        Game1.difficulty--;
                        Game1.UpdateDifficulty();
                        Audio.PlayCue("cursor2");
                    }

                    if (_in == RIGHT)
                    {
                        Game1.difficulty++;
                        Game1.UpdateDifficulty();
                        Audio.PlayCue("cursor2");
                    }

                    break;

                case 4:
                    if (_in == LEFT)
                    {
                        // true steps the hitpause style one way and false the other. The label
                        // refresh below shows the result.
                        Game1.UpdateHitpauseOptions(true);
                        this.UpdateIndexes();
                        Audio.PlayCue("cursor2");
                    }

                    if (_in == RIGHT)
                    {
                        Game1.UpdateHitpauseOptions(false);
                        this.UpdateIndexes();
                        Audio.PlayCue("cursor2");
                    }

                    break;

                case 5:
                    if (_in == CONFIRM)
                    {
                        Audio.PlayCue("cursor1");
                        type = SCREEN_OPTIONS;
                        this.InitializeMenu();
                    }

                    break;

                // Exit works like CANCEL, and the early return again skips the label refresh
                // against the rebuilt grid.
                case 7:
                    if (_in == CONFIRM)
                    {
                        this.Return();
                        return;
                    }

                    break;

            }

            // Relabels only the current row. For example, after RIGHT on row 1 it shows the new
            // music volume.
            this.UpdateOptionNames(this.indexY, this.indexX);
        }

        /// <summary>
        /// Text for the title bar. Stage select adds the chosen folder name, start game draws a new
        /// random message on each call, and -1 or an unknown value gives "Title".
        /// </summary>
        public static string GetTypeName()
        {
            switch (type)
            {
                case TITLE:
                    return "Title";
                case OPTIONS:
                    return "Options";
                case MODE_SELECT:
                    return "Mode Select";
                case STAGE_SELECT:
                    return Game1.GetMapFolder() + "  :  Stage Select";
                case CHARACTER_SELECT:
                    return "Character Select";
                case START_GAME:
                    return GetStartMessage();
                case MAP_BUTTONS:
                    return "Set Controls";
                case PAUSE_MENU:
                    return "Pause Menu";
                case SCREEN_OPTIONS:
                    return "Left/Right : Windowed / Fullscreen";
            }

            return "Title";
        }

        public static string GetStartMessage()
        {
            // The default branch covers any value the generator returns outside 0–36.
            int i = Rand.GetRandomInt(0, 37);

            switch (i)
            {
                case 0:
                    return "Let's Go Crazy!";

                case 1:
                    return "Cross The Line!";

                case 2:
                    return "No Limit!";

                case 3:
                    return "Full Extent Of The Jam!";

                case 4:
                    return "Warning! Warning! Warning!";

                case 5:
                    return "Go Wild!";

                case 6:
                    return "Take Care!";

                case 7:
                    return "Good Luck!";

                case 8:
                    return "Have Fun!";

                case 9:
                    return "Go For A Hi Score!";

                case 10:
                    return "Go For Broke!";

                case 11:
                    return "Go For It!";

                case 12:
                    return "There's No Stopping You!";

                case 13:
                    return "Believe In Yourself!";

                case 14:
                    return "Be The Very Best!";

                case 15:
                    return "Let's Rock!";

                case 16:
                    return "Decide The Destiny!";

                case 17:
                    return "Destiny Awaits!";

                case 18:
                    return "You Can't Escape!";

                case 19:
                    return "Knock 'Em Dead!";

                case 20:
                    return "Fist To Fist!";

                case 21:
                    return "Let's Get Physical!";

                case 22:
                    return "It's Clobberin' Time!";

                case 23:
                    return "Get Hype!";

                case 24:
                    return "Check It Out!";

                case 25:
                    return "Take 'Em For A Ride!";

                case 26:
                    return "Get Ready To Party!";

                case 27:
                    return "Punch Some Ninjas!";

                case 28:
                    return "Maximum Level!";

                case 29:
                    return "To The Max!";

                case 30:
                    return "Turn It Up!";

                case 31:
                    return "Turn This Party Out!";

                case 32:
                    return "Kick Yer Legs In The Air!";

                case 33:
                    return "Shake Like An Earthquake!";

                case 34:
                    return "Let's Dance!";

                case 35:
                    return "Let's Shake!";

                case 36:
                    return "C'mon, Baby!";

                default:
                    return "Go Wild!";
            }
        }

        /// <summary>
        /// Builds the zone × stage grid. Each column has as many rows as its zone has stages, so
        /// the grid can be jagged.
        /// </summary>
        public void SetStageSelect()
        {
            position = new Vector2(300, 390);
            spacing = new Vector2(-35, 40);
            sizes = new int[Game1.GetZoneLength()];

            for (int i = 0; i < sizes.Length; i++)
            {
                sizes[i] = Game1.GetSubZoneLength(i);
            }

            this.InitializeElements();
            // The indexes are zeroed here, before SetStageBar and the map load, because both use
            // them. The reset that InitializeMenu does comes only after this method returns.
            this.indexX = 0;
            this.indexY = 0;

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].position = new Vector2(1000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(0 + (j * spacing.X), 0 + (j * spacing.Y));
                    this.Elements[i][j].name = Game1.GetSubZoneName(i, j);
                }
            }

            this.SetStageBar();

            // Preloads zone 0, stage 0 with the flag set to true; the moves in ProcessStageSelect
            // pass false.
            Game1.SetAndReadMapPath(Game1.GetZoneStageName(this.indexX, this.indexY), true);
        }

        /// <summary>
        /// Builds one column per character, each with one row per palette. Every element starts at
        /// the bottom centre with a zero-size cyan rectangle, and CycleCharacterSelect then sets
        /// the carousel targets.
        /// </summary>
        public void SetCharacterSelect()
        {
            position = new Vector2(Game1.gameWidth * 0.25f, Game1.gameHeight * 0.5f);
            position = new Vector2(0, 0);
            position = new Vector2(Game1.gameWidth * 0.5f, Game1.gameHeight * 0.6f);

            spacing = new Vector2(0, 0);

            sizes = new int[Game1.characterSelectSize];

            for (int i = 0; i < sizes.Length; i++)
            {
                sizes[i] = Game1.paletteSize;
            }

            this.InitializeElements();
            this.indexX = 0;
            this.indexY = 0;

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].position = new Vector2(Game1.gameWidth * 0.5f, Game1.gameHeight * 0.75f);
                    this.Elements[i][j].name = Game1.GetCharacterName(i);
                    this.Elements[i][j].rectColor = new Color(0, 255, 255, 100);
                    this.Elements[i][j].rectTargetColor = Color.White;
                    this.Elements[i][j].rectScale = new Vector2(0, 0);
                    this.Elements[i][j].targetRectScale = new Vector2(0.25f, 0.25f);
                }
            }

            // This replaces the uniform 0.25 target scale set above with each column's carousel
            // scale.
            this.CycleCharacterSelect();

            if (this.playerIndex == 0)
            {
                // Setting up player 0's screen also triggers Game1's setup of the second player's
                // character-select menu.
                Game1.SetSecondPlayerCharacterSelectMenu();
            }

            if (this.playerIndex == 1)
            {
                this.indexY = 1;
                Game1.SetPlayerColor(this.playerIndex, this.indexX, this.indexY);
            }

            this.UpdateIndexes();
        }

        /// <summary>
        /// Activates the menu, resets the frame count and builds the layout for the current type.
        /// Every type except START_GAME then puts the cursor back at (0, 0). START_GAME keeps
        /// indexX because SetStartGame and ProcessStartGame use it as the chosen character.
        /// </summary>
        public void InitializeMenu()
        {
            this.active = true;
            frame = 0;

            switch (type)
            {
                case TITLE:
                    this.SetTitle();
                    break;
                case OPTIONS:
                    this.SetOptions();
                    break;
                case MODE_SELECT:
                    this.SetModeSelect();
                    break;
                case STAGE_SELECT:
                    this.SetStageSelect();
                    break;
                case CHARACTER_SELECT:
                    this.SetCharacterSelect();
                    break;
                case START_GAME:
                    this.SetStartGame();
                    break;
                case MAP_BUTTONS:
                    this.SetMapButtons();
                    break;

                case SCREEN_OPTIONS:
                    this.SetScreenOptions();
                    break;
            }

            if (type != START_GAME)
            {
                this.indexX = 0;
                this.indexY = 0;
            }

            // Player 1 starts on palette 1, or one further when player 0 already holds it, so the
            // two players' default colours differ. This repeats the same assignment made in
            // SetCharacterSelect, because the index reset just above would otherwise undo it.
            if (type == CHARACTER_SELECT && this.playerIndex == 1)
            {
                this.indexY = 1;
                this.UpdateIndexesChara(DOWN);
            }
        }

        /// <summary>
        /// One row per display mode Game1 lists. Row spacing and text scale shrink so the list fits
        /// in 600 px.
        /// </summary>
        public void SetScreenOptions()
        {
            position = new Vector2(Game1.gameWidth * 0.1876f, 85);
            spacing = new Vector2(0, 37);
            sizes = new int[1];

            sizes[0] = Game1.DisplayModes.Count;
            this.InitializeElements();

            Vector2 scale = new Vector2(1, 1);
            // The scale is 600 / (37 × count), capped at 1 below. For example, 20 modes give 600 /
            // 740 ≈ 0.81 and a row spacing of about 30 px; 16 or fewer modes stay at full size.
            scale *= (600 / (spacing.Y * sizes[0]));

            if (scale.X > 1)
                scale.X = 1;
            if (scale.Y > 1)
                scale.Y = 1;

            spacing *= scale;

            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    this.Elements[i][j].scale = scale;

                    this.Elements[i][j].position = new Vector2(1000 + (j * spacing.X), 0 + (j * spacing.Y)) + position;
                    this.Elements[i][j].targetPosition = new Vector2(170 + (j * spacing.X), 0 + (j * spacing.Y));
                    this.UpdateScreenOptionNames(j, i);
                }
            }
        }

        /// <summary>
        /// Each row shows width × height, pixel format and the current screen-type name. The type
        /// name is the same on every row, so all rows are relabelled after a change.
        /// </summary>
        public void UpdateScreenOptionNames(int _y, int _x)
        {
            this.Elements[_x][_y].name = Game1.DisplayModes[_y].Width.ToString() + " x " + Game1.DisplayModes[_y].Height.ToString() + " : " + Game1.DisplayModes[_y].Format.ToString() + " : " + Game1.GetScreenTypeName();
        }

        public void UpdateScreenOptionTypeNames()
        {

        }

        /// <summary>
        /// UP/DOWN pick a display mode, LEFT/RIGHT cycle the screen type, and CONFIRM applies the
        /// highlighted mode. CANCEL goes back to options.
        /// </summary>
        public void ProcessScreenOptions(int _in)
        {
            if (_in == CANCEL)
            {
                Audio.PlayCue("cursor1");
                type = OPTIONS;
                this.indexY = 7;
                this.UpdateIndexes();
                this.InitializeMenu();
                return;
            }
            else
            {
                switch (_in)
                {
                    case UP:
                        this.indexY--;
                        this.UpdateIndexes();
                        if (sizes[0] > 1)
                        {
                            Audio.PlayCue("cursor2");
                            this.Elements[this.indexX][this.indexY].SetShift();
                        }

                        break;

                    case DOWN:
                        this.indexY++;
                        this.UpdateIndexes();
                        if (sizes[0] > 1)
                        {
                            Audio.PlayCue("cursor2");
                            this.Elements[this.indexX][this.indexY].SetShift();
                        }

                        break;

                    case LEFT:
                        Game1.CycleScreenType(true);
                        Audio.PlayCue("cursor2");
                        break;

                    case RIGHT:
                        Game1.CycleScreenType(false);
                        Audio.PlayCue("cursor2");
                        break;

                }

                if (_in == CONFIRM)
                {
                    Audio.PlayCue("cursor1");
                    // indexY is the row and also the index into Game1.DisplayModes, because
                    // SetScreenOptions built one row per mode in list order.
                    Game1.SetScreen(Game1.DisplayModes[this.indexY]);
                }

                for (int i = 0; i < sizes.Length; i++)
                {
                    for (int j = 0; j < sizes[i]; j++)
                    {
                        this.UpdateScreenOptionNames(j, i);
                    }
                }
            }
        }

        /// <summary>
        /// Flags only the element under the cursor as current. Character select and start game use
        /// the carousel update; every other screen uses the normal update. The name bar uses the
        /// matching update for the screen.
        /// </summary>
        public void UpdateElements()
        {
            for (int i = 0; i < sizes.Length; i++)
            {
                for (int j = 0; j < sizes[i]; j++)
                {
                    if (this.indexX == i && this.indexY == j)
                    {
                        this.Elements[i][j].currentIndex = true;
                    }
                    else
                    {
                        this.Elements[i][j].currentIndex = false;
                    }

                    if (type == CHARACTER_SELECT)
                    {
                        this.Elements[i][j].CharacterUpdate();
                    }
                    else if (type == START_GAME)
                    {
                        this.Elements[i][j].CharacterUpdate();
                    }
                    else
                    {
                        this.Elements[i][j].Update();
                    }
                }
            }

            this.titleBar.Update();

            if (type == CHARACTER_SELECT)
            {
                this.stageTitle.CharacterNameUpdate();
            }
            else if (type == START_GAME)
            {
                this.stageTitle.CharacterNameUpdate();
            }
            else
            {
                this.stageTitle.Update();
            }
        }

        /// <summary>
        /// Wraps each index instead of clamping it: past the end goes to 0, and below 0 goes to the
        /// last entry. For example, with 3 rows, indexY -1 becomes 2 and indexY 5 becomes 0. The
        /// column is fixed first because the row limit depends on it.
        /// </summary>
        public void UpdateIndexes()
        {
            if (this.indexX > sizes.Length - 1)
            {
                this.indexX = 0;
            }
            if (this.indexX < 0)
            {
                this.indexX = sizes.Length - 1;
            }

            if (this.indexY > sizes[this.indexX] - 1)
            {
                this.indexY = 0;
            }

            if (this.indexY < 0)
            {
                this.indexY = sizes[this.indexX] - 1;
            }
        }

        /// <summary>
        /// Wraps like UpdateIndexes. Then, with two players in character select, if both cursors
        /// are on the same character and palette, this cursor moves one more row: back for UP or
        /// LEFT, forward otherwise. It then wraps again.
        /// </summary>
        public void UpdateIndexesChara(int _in)
        {
            if (this.indexX > sizes.Length - 1)
            {
                this.indexX = 0;
            }
            if (this.indexX < 0)
            {
                this.indexX = sizes.Length - 1;
            }

            if (this.indexY > sizes[this.indexX] - 1)
            {
                this.indexY = 0;
            }

            if (this.indexY < 0)
            {
                this.indexY = sizes[this.indexX] - 1;
            }

            if (type == CHARACTER_SELECT && Game1.GetPlayerCount() > 1)
            {
                // Compares both players' cursors as Game1 reads them from their menus, so the
                // cursor being moved is compared at its new position.
                if (Game1.GetPlayerMenuIndexX(0) == Game1.GetPlayerMenuIndexX(1) && Game1.GetPlayerMenuIndexY(0) == Game1.GetPlayerMenuIndexY(1))
                {
                    // LEFT counts as moving back, and RIGHT and CONFIRM as moving forward, so a
                    // character change also moves the palette off the other player's.
                    if (_in == UP || _in == LEFT)
                    {
                        this.indexY--;
                    }
                    else if (_in == DOWN || _in == RIGHT)
                    {
                        this.indexY++;
                    }
                    else
                    {
                        this.indexY++;
                    }
                }
            }

            // The second wrap catches a row pushed out of range by the step above. For example,
            // with 4 palettes, 3 + 1 = 4 becomes 0.
            if (this.indexX > sizes.Length - 1)
            {
                this.indexX = 0;
            }
            if (this.indexX < 0)
            {
                this.indexX = sizes.Length - 1;
            }

            if (this.indexY > sizes[this.indexX] - 1)
            {
                this.indexY = 0;
            }

            if (this.indexY < 0)
            {
                this.indexY = sizes[this.indexX] - 1;
            }
        }

        /// <summary>
        /// Per-frame update. Player 1's instance keeps running only in character select and
        /// mapping. In start game it updates its elements and returns, so only player 0 advances
        /// frame in that phase.
        /// </summary>
        public void Update()
        {
            if (this.playerIndex == 1)
            {
                if (type == START_GAME)
                {
                    this.UpdateIndexes();
                    this.UpdateElements();
                }

                if (type != CHARACTER_SELECT && type != MAP_BUTTONS)
                {
                    return;
                }
            }

            // During mapping, only the instance doing the mapping updates and advances frame.
            if (type == MAP_BUTTONS && this.playerIndex != Game1.mappingIndex)
            {
                return;
            }

            this.UpdateIndexes();
            this.UpdateElements();

            // frame is static, so in character select, where both instances reach this line, it
            // rises once for each instance's Update call.
            frame++;
        }
    }
}
