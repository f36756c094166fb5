/*
 * Keeps one player's match state: score, KO and defeat counts, per-stage records, the KO chain,
 * the bonus multiplier, character and palette selection, and a 5×3 results table revealed cell by
 * cell. Camera position and zoom are static, so every Player shares them. UpdateMeters runs per
 * player per frame: it eases the camera through UpdateScroll when the player is active, animates
 * the meters, advances the results reveal while scores are shown, and decays the chain timers
 * outside hit pauses and pause. SaveScore snapshots score and KO counts and FinishNewLife restores
 * them, so gains made after the last save are dropped on respawn. SetScoreKeepers allocates the
 * per-stage arrays and fills the results table and stage timers that the display methods read.
 */
using System;

using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    class Player
    {
        public static float DodgeDamageBonus = 1;
        /// <summary>
        /// Value SetDodgeMax loads. UpdateKOChain counts it down one per frame and clears
        /// dodgeTarget once it sits at zero.
        /// </summary>
        public static float dodgeCounterTimerMax = 60;
        public float dodgeCounterTimer = 0;

        public string name = "Ace";

        /// <summary>
        /// Frames that ResetIcon holds iconFade at full before UpdateMeters starts shrinking it by
        /// 5% per frame.
        /// </summary>
        public static int iconFadeMax = 120;
        public int KOString = 0;
        public int KOChain = 0;
        public int KOChainTimer = 0;
        public int dodgeTarget = -1;

        public float iconFade = 1;
        public float iconFlashFade = 1f;
        public int iconFadeTimer = 0;

        /// <summary>
        /// Lowered by WildChainDecay on every unpaused, non-hit-pause frame through
        /// UpdateWildChain, and floored at 0.
        /// </summary>
        public float WildChain = 0;
        public static float WildChainDecay = 0.01f;
        public static float WildChainPenalty = 0.5f;
        public static float WildChainBuild = 0.01f;

        /// <summary>
        /// Starts at 1 and grows harmonically in BuildKOChain: after three KOs it is 1 + 0.1 + 0.05
        /// + 0.0333 ≈ 1.183. It falls back to 1 when KOChainTimer runs out.
        /// </summary>
        public float KOChainBonus = 1;
        public int KOChainTimerMax = 90;

        public static int PanicDefault = 20;
        public static int PanicPenalty = 20;
        /// <summary>
        /// PenalizeThreshold raises this by PanicPenalty up to a cap of 99; DefaultThreshold puts
        /// it back to PanicDefault.
        /// </summary>
        public int PanicThreshold = PanicDefault;

        public int playerIndex;

        /// <summary>
        /// Results-reveal timing in frames: one new cell every displayInterval frames,
        /// stageInterval frames before each new row, flashDelay frames between flashed cells, and
        /// flashReset frames between flash sweeps.
        /// </summary>
        public static int displayInterval = 6;
        public static int stageInterval = 10;
        public static int flashDelay = 1;
        public int flashDelayCount = flashDelay;
        public static int flashReset = 80;

        public int intervalCount = 0;
        public int rowInterval = 0;
        public int columnInterval = 0;
        public int flashIntervalRow = 0;
        public int flashIntervalCol = 0;
        public int flashResetCount = 0;

        /// <summary>
        /// The results table is columnMax columns (Score, Time, Fail, KO's, Grade) by keeperSize
        /// rows. Row 0 holds headers, row 1 stage values and row 2 running totals.
        /// </summary>
        public static int columnMax = 5;
        public static int keeperSize = 3;

        /// <summary>
        /// Indexed [column, row]. SetScoreKeepers replaces it with a freshly filled array.
        /// </summary>
        public ScoreKeeper[,] scoreKeepers = new ScoreKeeper[columnMax, keeperSize];

        public int KOs = 0;
        public int prevKO = 0;
        public int prevStageKOs = 0;
        public int stageKO = 0;

        public int defeats = 0;
        public int stageDefeat = 0;

        /// <summary>
        /// Sized from Game1.stageMax when the Player is built. SetScoreKeepers reallocates these
        /// per-stage arrays, dropping any values they held.
        /// </summary>
        public int[] stageScores = new int[Game1.stageMax];
        public int prevStageScore = 0;
        public int stageScore = 0;

        public TimeKeeper[] stageTimes = new TimeKeeper[Game1.stageMax];

        public int[] stageRanks = new int[Game1.stageMax];

        public float[] stageDamage = new float[Game1.stageMax];

        public int[] stageKOs = new int[Game1.stageMax];

        public int[] stageDefeats = new int[Game1.stageMax];

        public int lives = 2;

        public int assaultTimer = 0;

        public int index = -1;

        public int color = -1;

        public int KOTimer = 0;
        /// <summary>
        /// 480 frames. SetLoss adds 120 more for each earlier defeat in the current zone.
        /// </summary>
        public static int KOTimerMax = 120 * 4;

        public int colorIndex = 0;

        public int character;
        public int character2;

        public bool alive = false;
        public bool active = false;

        public bool mainChara = true;

        public static int pauseMenu = 0;

        public int prevSelectionIndex;
        public int menuIndex;

        public Menu currentMenu = new Menu();

        public int prevScore;
        public int score;

        public int rank = 3;

        public string checkPointMap = Game1.startingMap;
        public Vector2 checkPoint = new Vector2(0f, 0f);

        /// <summary>
        /// Added to the half-screen size when clamping the camera. Left, right and top use
        /// cameraHalf + offset, while the bottom edge uses cameraHalf - offset.
        /// </summary>
        public static Vector2 cameraOffset = new Vector2(0f, 0f);

        public int grade = 0;
        public int gradeAverage = 0;

        public int palette = 0;

        /// <summary>
        /// Shared camera position. Every Player's SetScroll, UpdateScroll and TransitionScroll
        /// write the same value.
        /// </summary>
        public static Vector2 scroll = new Vector2();
        public static Vector2 scrollTarget = new Vector2();

        public static Vector2 userScrollOffset = new Vector2();

        public static float zoom = 1;
        /// <summary>
        /// Kept at 1 / zoom whenever UpdateScroll or TransitionScroll changes zoom. It scales the
        /// half-screen margin so the view edge stays inside cameraBounds.
        /// </summary>
        public static float zoomInverse;
        public static float userZoom = 0;
        public static int userZoomType = 0;
        public static float targetZoom = 0.95f;
        public static float zoomMin = 0.8f;
        public static float zoomMax = 1.0f;
        /// <summary>
        /// Each UpdateScroll moves zoom by 1/zoomSpeed of the remaining gap; with zoom 1 and target
        /// 0.5 the first step gives 0.98.
        /// </summary>
        public static float zoomSpeed = 25f;

        public Input input = new Input();

        public static int sparkleTimer = 0;
        public static int sparkleTimerMax = 30;

        public int controller = -1;

        public float healthSizer = 0f;
        public float healthSubSizer = 0;

        public float wildSizer = 0;
        public float wildSubSizer = 0;

        public float wildAniTimer = 0;
        public float wildColor = 0f;
        public float criticalTimer = 0f;
        public float criticalColor = 49f;

        public static Rectangle playerWindow = new Rectangle(0, 0, 533, 333);

        /// <summary>
        /// Cleared at the start of every UpdateScroll through ResetBreakScroll.
        /// </summary>
        public static bool breakScrollLeft = false;
        public static bool breakScrollRight = false;
        public static bool breakScrollTop = false;
        public static bool breakScrollBottom = false;

        /// <summary>
        /// UpdateMeters clamps this to between 1 and Game1.BonusMax at the end of each call.
        /// </summary>
        public float Bonus = 1f;
        /// <summary>
        /// Static initializers run before instance ones, so this starts at bonusBufferMax's value
        /// of 500 even though that field is declared below.
        /// </summary>
        public float bonusBuffer = bonusBufferMax;

        public static float wildAniInterval = 0.031415924f;

        public int inputPass = 0;

        public static int bonusBufferMax = 500;

        public Player()
        {
            index = -1;
            controller = -1;
        }

        /// <summary>
        /// Each KO extends the chain and refills its timer to KOChainTimerMax (90 frames). The
        /// bonus step shrinks as the chain grows: the 1st KO adds 0.1 and the 10th adds 0.01.
        /// </summary>
        public void BuildKOChain()
        {
            KOChain++;
            KOChainBonus += 0.1f / KOChain;
            KOChainTimer = KOChainTimerMax;
        }

        /// <summary>
        /// Adds one to each timer, cancelling one UpdateKOChain decrement for that frame.
        /// </summary>
        public void HoldCharge()
        {
            KOChainTimer++;
            dodgeCounterTimer++;
        }

        public void SetDodgeMax()
        {
            dodgeCounterTimer = dodgeCounterTimerMax;
        }

        public void SetDodgeTarget(int _index)
        {
            dodgeTarget = _index;
        }

        /// <summary>
        /// Each timer is checked before it is decremented, so the reset happens one frame after it
        /// reaches 0. A refill of 90 clears the chain on the 91st call.
        /// </summary>
        public void UpdateKOChain()
        {
            if (dodgeCounterTimer > 0)
                dodgeCounterTimer--;
            else
                dodgeTarget = -1;

            if (KOChainTimer > 0)
                KOChainTimer--;
            else
            {
                KOChain = 0;
                KOChainBonus = 1;
            }
        }

        /// <summary>
        /// Shows the bonus icon at full, then subtracts damage scaled by difficulty and by (1 +
        /// Bonus·0.0005). A high bonus loses proportionally more: at Bonus 1000 the factor is 1.5.
        /// The result never drops below 1.
        /// </summary>
        public void PenalizeBonus(float _damage)
        {
            ResetIcon();

            Bonus -= _damage * Game1.DifficultyBonusPenalty * (1 + Bonus * 0.0005f);

            if (Bonus < 1)
                Bonus = 1;
        }

        public void ResetIcon()
        {
            iconFade = 1;
            iconFlashFade = 1f;
            iconFadeTimer = iconFadeMax;
        }

        public void PenalizeThreshold()
        {
            PanicThreshold += PanicPenalty;

            // Sets Bonus to 0.5. UpdateMeters clamps it back up to 1 on its next call.
            Bonus -= (Bonus - 0.5f);

            // Starting from the default 20, the threshold goes 40, 60, 80, then the fifth
            // penalty's 100 is capped to 99.
            if (PanicThreshold > 99)
            {
                PanicThreshold = 99;
            }
        }

        public void DefaultThreshold()
        {
            PanicThreshold = PanicDefault;
        }

        public int GetTotalDefeats()
        {
            int defeats = 0;

            for (int d = 0; d < stageDefeats.Length; d++)
            {
                defeats += stageDefeats[d];
            }

            return (defeats);
        }


        public int GetTotalKOs()
        {
            int totalKOs = 0;

            for (int k = 0; k < stageKOs.Length; k++)
            {
                totalKOs += stageKOs[k];
            }

            return (totalKOs);
        }

        /// <summary>
        /// Divides the sum by every stage slot, so stages still at rank 0 pull the average down.
        /// Float division means an empty array yields NaN instead of throwing.
        /// </summary>
        public float GetGPA()
        {
            float GPA = 0;

            for (int r = 0; r < stageRanks.Length; r++)
            {
                GPA += stageRanks[r];
            }

            GPA /= stageRanks.Length;

            return (GPA);
        }

        /// <summary>
        /// Adds to the run total, the current stage and the per-zone record. Arena mode skips the
        /// per-zone array, so Game1.currentZone must be a valid stage index otherwise.
        /// </summary>
        public void SetScores(int _value)
        {
            score += _value;
            stageScore += _value;

            if (!Game1.arena)
                stageScores[Game1.currentZone] += _value;
        }

        /// <summary>
        /// Run this before ResetScoreKeepers, NewScoreDisplay, NewFlash or UpdateDisplay. They all
        /// index into scoreKeepers and stageTimes as filled here.
        /// </summary>
        public void SetScoreKeepers()
        {
            stageScores = new int[Game1.stageMax];
            stageTimes = new TimeKeeper[Game1.stageMax];
            stageDefeats = new int[Game1.stageMax];
            stageRanks = new int[Game1.stageMax];

            scoreKeepers = new ScoreKeeper[columnMax, keeperSize];

            stageKOs = new int[Game1.stageMax];

            for (int i = 0; i < Game1.stageMax; i++)
            {
                stageTimes[i] = new TimeKeeper();
            }

            for (int row = 0; row < keeperSize; row++)
            {
                for (int col = 0; col < columnMax; col++)
                {
                    scoreKeepers[col, row] = new ScoreKeeper();
                }
            }
        }

        public void NewFlash()
        {
            // Starts a flash on the cell under the flash cursor (flashIntervalCol,
            // flashIntervalRow) with white at zero alpha.
            scoreKeepers[flashIntervalCol, flashIntervalRow].flash = new Color(255, 255, 255, 0);
        }

        /// <summary>
        /// Fills the table cell under the reveal cursor (columnInterval, rowInterval).
        /// UpdateDisplay keeps rowInterval below keeperSize, so the final indexing stays in range.
        /// In arena mode row 1 cells get no new data, and the Fail column shows arena rounds in
        /// place of defeats.
        /// </summary>
        public void NewScoreDisplay()
        {
            if (rowInterval > 0 && rowInterval < keeperSize)
            {
                switch (columnInterval)
                {
                    case 0: //Score
                        // With scoring ignored, the score cells read "N/A" instead of numbers.
                        if (Game1.ignoreScoring)
                        {
                            if (rowInterval == 1 && !Game1.arena)
                                scoreKeepers[columnInterval, rowInterval].Initialize("N/A", rowInterval, columnInterval, playerIndex);
                            
                            if (rowInterval == 2)
                                scoreKeepers[columnInterval, rowInterval].Initialize("N/A", rowInterval, columnInterval, playerIndex);

                        }
                        else
                        {
                            if (rowInterval == 1 && !Game1.arena)
                                scoreKeepers[columnInterval, rowInterval].Initialize(stageScore.ToString("#,##0"), rowInterval, columnInterval, playerIndex);

                            if (rowInterval == 2)
                                scoreKeepers[columnInterval, rowInterval].Initialize(score.ToString("#,##0"), rowInterval, columnInterval, playerIndex);
                        }
                        break;
                    case 1: //Time
                        if (rowInterval == 1 && !Game1.arena)
                            scoreKeepers[columnInterval, rowInterval].Initialize(stageTimes[Game1.currentZone].currentTime, rowInterval, columnInterval, playerIndex);

                        if (rowInterval == 2)
                            scoreKeepers[columnInterval, rowInterval].Initialize(Game1.GetCurrentTime(), rowInterval, columnInterval, playerIndex);
                        break;
                    case 2: //Fail
                        if (!Game1.arena)
                        {
                            if (rowInterval == 1)
                                scoreKeepers[columnInterval, rowInterval].Initialize(stageDefeat.ToString(), rowInterval, columnInterval, playerIndex);

                            if (rowInterval == 2)
                                scoreKeepers[columnInterval, rowInterval].Initialize(defeats.ToString(), rowInterval, columnInterval, playerIndex);
                        }
                        else
                        {
                            if (rowInterval == 2)
                                scoreKeepers[columnInterval, rowInterval].Initialize(Game1.arenaRounds.ToString(), rowInterval, columnInterval, playerIndex);
                        }
                        break;
                    case 3: //KO
                        if (rowInterval == 1 && !Game1.arena)
                            scoreKeepers[columnInterval, rowInterval].Initialize(stageKO.ToString(), rowInterval, columnInterval, playerIndex);

                        if (rowInterval == 2)
                            scoreKeepers[columnInterval, rowInterval].Initialize(KOs.ToString(), rowInterval, columnInterval, playerIndex);
                        break;
                    case 4: //Rank
                        if (rowInterval == 1 && !Game1.arena)
                            scoreKeepers[columnInterval, rowInterval].Initialize("----", rowInterval, columnInterval, playerIndex);

                        if (rowInterval == 2)
                        {
                            // Grade size and colour grow with the grade: grade 5 gives scale 0.65
                            // × 1.225 ≈ 0.80 and colour (205, 40, 50).
                            scoreKeepers[columnInterval, rowInterval].Initialize(Game1.GetGradeMark(grade), rowInterval, columnInterval, playerIndex);
                            scoreKeepers[columnInterval, rowInterval].scale = new Vector2(0.65f, 0.65f) * (1 + grade * 0.045f);
                            scoreKeepers[columnInterval, rowInterval].color = new Color(200 + (byte)grade, (byte)(grade * 8), (byte)(grade * 10), 255);
                        }
                        break;
                }
            }
            else if (rowInterval == 0)
            {
                switch (columnInterval)
                {
                    case 0:
                        scoreKeepers[columnInterval, rowInterval].Initialize("Score", rowInterval, columnInterval, playerIndex);
                        break;
                    case 1:
                        scoreKeepers[columnInterval, rowInterval].Initialize("Time", rowInterval, columnInterval, playerIndex);
                        break;
                    case 2:
                        scoreKeepers[columnInterval, rowInterval].Initialize("Fail", rowInterval, columnInterval, playerIndex);
                        // In arena mode the header is set twice, so "Screens" replaces "Fail".
                        if (Game1.arena)
                            scoreKeepers[columnInterval, rowInterval].Initialize("Screens", rowInterval, columnInterval, playerIndex);
                        break;
                    case 3:
                        scoreKeepers[columnInterval, rowInterval].Initialize("KO's", rowInterval, columnInterval, playerIndex);
                        break;
                    case 4:
                        scoreKeepers[columnInterval, rowInterval].Initialize("Grade", rowInterval, columnInterval, playerIndex);
                        break;
                }
            }

            // Runs for every cell the cursor visits, including arena cells whose data was not
            // refreshed. It offsets the origin by the measured text height minus 24.
            scoreKeepers[columnInterval, rowInterval].origin = new Vector2(0, Game1.flatFont.MeasureString(scoreKeepers[columnInterval, rowInterval].data).Y - 24);
        }

        /// <summary>
        /// Marks the player dead and frees its actor index. Bonus resets and the name is reloaded
        /// from the current character.
        /// </summary>
        public void SetLoss()
        {
            alive = false;
            index = -1;
            // Computed before the defeat counter is increased: the first defeat in a zone waits
            // 480 frames, the second 600, the third 720.
            KOTimer = KOTimerMax + (120 * stageDefeats[Game1.currentZone]);

            stageDefeats[Game1.currentZone]++;
            defeats++;

            stageDefeat++;

            Bonus = 1;

            SetCharacterName();
        }

        public void KOUp()
        {
            // Arena KOs count toward the run and stage totals but not the per-zone record.
            if (!Game1.arena)
                stageKOs[Game1.currentZone]++;

            KOs++;
            stageKO++;

            KOString++;
        }

        /// <summary>
        /// These setters write static camera fields, so a call through any Player moves the camera
        /// for all of them.
        /// </summary>
        public void SetScroll(Vector2 _scroll)
        {
            scroll = _scroll;
        }

        public void SetScrollOffset(Vector2 _scroll)
        {
            scrollTarget = _scroll;
        }

        public void SetUserOffset(Vector2 _offset)
        {
            userScrollOffset = _offset;
        }

        public void ExitPause()
        {

        }

        public static void ResetBreakScroll()
        {
            breakScrollLeft = false;
            breakScrollRight = false;
            breakScrollTop = false;
            breakScrollBottom = false;
        }

        /// <summary>
        /// Returns the player to an unjoined state: controller -1, inactive, dead, first character
        /// and palette, all counts and per-stage records zeroed. Stage timers are reinitialised
        /// only where they exist. Lives are left as they are.
        /// </summary>
        public void ResetGame()
        {
            character = 0;
            KOTimer = 0;
            index = -1;
            menuIndex = 0;
            colorIndex = 0;

            ResetScoreKeepers();

            Bonus = 1;

            controller = -1;

            active = false;
            alive = false;

            for (int i = 0; i < stageScores.Length; i++)
            {
                stageScores[i] = 0;
            }

            for (int d = 0; d < stageDefeats.Length; d++)
            {
                stageDefeats[d] = 0;
            }

            for (int r = 0; r < stageRanks.Length; r++)
            {
                stageRanks[r] = 0;
            }

            for (int k = 0; k < stageKOs.Length; k++)
            {
                stageKOs[k] = 0;
            }

            for (int t = 0; t < stageTimes.Length; t++)
            {
                if (stageTimes[t] != null)
                    stageTimes[t].Initialize();
            }

            DefaultThreshold();
            currentMenu.Reset();

            score = 0;
            prevScore = 0;

            stageScore = 0;
            prevStageScore = 0;

            prevKO = 0;
            KOs = 0;
            KOString = 0;

            stageDefeat = 0;
            defeats = 0;
            // The second stageDefeat = 0 repeats the earlier one and changes nothing.
            stageDefeat = 0;
            stageKO = 0;
        }

        /// <summary>
        /// Snaps the camera straight onto the live player's position, clamped so the view fits
        /// cameraBounds at targetZoom. Zoom is then set to 1.5, and UpdateScroll eases it back
        /// toward its target. zoomInverse keeps the clamped zoom's value until the next
        /// UpdateScroll recomputes it.
        /// </summary>
        public static void TransitionScroll()
        {
            scrollTarget = Game1.GetAlivePlayerPosition();
            zoom = targetZoom;

            if (zoom > zoomMax)
                zoom = zoomMax;
            if (zoom < zoomMin)
                zoom = zoomMin;

            if (zoom != 0)
                zoomInverse = 1 / zoom;

            // Example: cameraBounds.Left 0, cameraHalf.X 266, no offset and zoom 0.8 (inverse
            // 1.25) give a minimum X of 332.5.
            if (scrollTarget.X < Game1.cameraBounds.Left + (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse)
            {
                scrollTarget.X = Game1.cameraBounds.Left + (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse;
            }

            if (scrollTarget.X > Game1.cameraBounds.Right - (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse)
            {
                scrollTarget.X = Game1.cameraBounds.Right - (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse;
            }

            if (scrollTarget.Y < Game1.cameraBounds.Top + (Game1.cameraHalf.Y + cameraOffset.Y) * zoomInverse)
            {
                scrollTarget.Y = Game1.cameraBounds.Top + (Game1.cameraHalf.Y + cameraOffset.Y) * zoomInverse;
            }

            if (scrollTarget.Y > Game1.cameraBounds.Bottom - (Game1.cameraHalf.Y - cameraOffset.Y) * zoomInverse)
            {
                scrollTarget.Y = Game1.cameraBounds.Bottom - (Game1.cameraHalf.Y - cameraOffset.Y) * zoomInverse;
            }

            scroll = scrollTarget;
            zoom = 1.5f;
        }

        public void FinishStage()
        {
            // The grade comes from this stage's score alone, converted by Game1 for this player.
            grade = Game1.ConvertGradeFromScore(stageScore, playerIndex);
        }

        public void NewStage()
        {
            // The previous-stage snapshot is zeroed as well, so a respawn in the new stage
            // restores zero stage score and KOs.
            stageScore = 0;
            prevStageScore = 0;
            stageKO = 0;
            prevStageKOs = 0;
        }

        /// <summary>
        /// Brings the player back with fresh chain, dodge and bonus state. Score and KO counts roll
        /// back to the last SaveScore snapshot. The health and wild sub-bars restart at 0 and grow
        /// back toward their sizers.
        /// </summary>
        public void FinishNewLife()
        {
            alive = true;

            dodgeTarget = -1;
            dodgeCounterTimer = 0;

            KOChain = 0;
            KOChainTimer = 0;
            Bonus = 1;
            
            healthSubSizer = 0;
            wildSubSizer = 0;

            score = prevScore;
            stageScore = prevStageScore;

            KOs = prevKO;
            stageKO = prevStageKOs;

            KOTimer = 0;
        }

        /// <summary>
        /// Frames all players: the target is the midpoint of the players' bounding box, and zoom
        /// comes from the box's weighted diagonal. Both values then ease toward their targets.
        /// </summary>
        public static void UpdateScroll()
        {
            // Holds the box width and height for the zoom calculation before it becomes a
            // position.
            scrollTarget.X = Game1.rightest - Game1.leftest;
            scrollTarget.Y = Game1.lowest - Game1.highest;

            targetZoom = 1f / (((float)Math.Sqrt(Math.Pow(scrollTarget.X, 2) * (Game1.gameHeight / Game1.gameWidth) + Math.Pow(scrollTarget.Y, 2) * (Game1.gameWidth / Game1.gameHeight))) / 550f);
            // This line overwrites the one above, so this is the zoom used. Example: a 1000×600
            // box gives sqrt(1000²·0.25 + 600²·1.1) = sqrt(646000) ≈ 803.7, and 550 / 803.7 ≈
            // 0.684. A 0×0 box gives +Infinity, which the clamp below caps at zoomMax.
            targetZoom = 1f / (((float)Math.Sqrt(Math.Pow(scrollTarget.X, 2) * (0.5 * 0.5) + Math.Pow(scrollTarget.Y, 2) * 1.1f)) / 550f);
            
            // Halving the extents and adding the top-left corner gives the box centre.
            scrollTarget /= 2;

            scrollTarget.X += Game1.leftest;
            scrollTarget.Y += Game1.highest;

            zoomMin = 0.25f;
            zoomMax = 1.0f;

            switch (Game1.cameraType)
            {
                case 0:
                    // With only one player left alive, camera type 0 follows that player and
                    // limits zoom to 0.8–1.0.
                    if (Game1.GetPlayersAlive() < 2)
                    {
                        scrollTarget = Game1.GetAlivePlayerPosition();
                        zoomMin = 0.8f;
                        zoomMax = 1.0f;
                    }
                    break;
                case 1:
                    zoomMin = 0.25f;
                    zoomMax = 1.0f;
                    break;
            }

            if (targetZoom > zoomMax)
                targetZoom = zoomMax;
            if (targetZoom < zoomMin)
                targetZoom = zoomMin;

            zoom += (targetZoom - zoom) / zoomSpeed;
            if (zoom != 0)
                zoomInverse = 1 / zoom;

            ResetBreakScroll();

            if (!Game1.specialKO)
            {

                // Keeps the left view edge inside the bounds. If the bounds are narrower than the
                // view, the result would pass the centre, so the camera is pinned to the bounds
                // centre.
                if (scrollTarget.X < Game1.cameraBounds.Center.X - (Game1.cameraBounds.Width * 0.5f) + (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse)
                {
                    scrollTarget.X = Game1.cameraBounds.Center.X - ((float)Game1.cameraBounds.Width * 0.5f) + (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse;

                    if (scrollTarget.X > Game1.cameraBounds.Center.X)
                    {
                        scrollTarget.X = Game1.cameraBounds.Center.X;
                    }
                }

                if (scrollTarget.X > Game1.cameraBounds.Center.X + (Game1.cameraBounds.Width * 0.5f) - (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse)
                {
                    scrollTarget.X = Game1.cameraBounds.Center.X + ((float)Game1.cameraBounds.Width * 0.5f) - (Game1.cameraHalf.X + cameraOffset.X) * zoomInverse;

                    if (scrollTarget.X < Game1.cameraBounds.Center.X)
                    {
                        scrollTarget.X = Game1.cameraBounds.Center.X;
                    }
                }

                if (scrollTarget.Y > Game1.cameraBounds.Center.Y + (Game1.cameraBounds.Height * 0.5f) - (Game1.cameraHalf.Y - cameraOffset.Y) * zoomInverse)
                {
                    // Adding (limit - Y) sets Y to the limit. The bottom limit uses cameraHalf.Y -
                    // cameraOffset.Y, unlike the top.
                    scrollTarget.Y += ((float)Game1.cameraBounds.Center.Y + ((float)Game1.cameraBounds.Height * 0.5f) - (Game1.cameraHalf.Y - cameraOffset.Y) * zoomInverse) - scrollTarget.Y;

                    if (scrollTarget.Y < Game1.cameraBounds.Center.Y)
                    {
                        scrollTarget.Y = Game1.cameraBounds.Center.Y;
                    }
                }
                else if (scrollTarget.Y < Game1.cameraBounds.Center.Y - (Game1.cameraBounds.Height * 0.5f) + (Game1.cameraHalf.Y + cameraOffset.Y) * zoomInverse)
                {
                    scrollTarget.Y += ((float)Game1.cameraBounds.Center.Y - ((float)Game1.cameraBounds.Height * 0.5f) + (Game1.cameraHalf.Y + cameraOffset.Y) * zoomInverse) - scrollTarget.Y;

                    if (scrollTarget.Y > Game1.cameraBounds.Center.Y)
                    {
                        scrollTarget.Y = Game1.cameraBounds.Center.Y;
                    }
                }
            }

            // Moves 1/camSpeed of the remaining distance per call, so the camera slows as it nears
            // the target.
            scroll += (scrollTarget - scroll) / Game1.camSpeed;
        }

        /// <summary>
        /// Runs in two phases. First the reveal cursor fills cells left to right across each row,
        /// one every 6 frames, with a 10-frame gap before each new row. Once all 3 rows are filled,
        /// the flash phase starts.
        /// </summary>
        public void UpdateDisplay()
        {
            for (int col = 0; col < columnMax; col++)
            {
                for (int row = 0; row < keeperSize; row++)
                {
                    // Only cells whose frame is not -1 are animated.
                    if (scoreKeepers[col, row].frame != -1)
                        scoreKeepers[col, row].Update();
                }
            }

            // intervalCount starts at 0 after ResetScoreKeepers, so the first cell appears on the
            // first call.
            if (rowInterval < keeperSize)
            {
                intervalCount--;

                if (intervalCount <= 0)
                {
                    intervalCount = displayInterval;
                    NewScoreDisplay();

                    columnInterval++;

                    if (columnInterval == columnMax)
                    {
                        columnInterval = 0;
                        rowInterval++;

                        intervalCount = stageInterval;
                    }
                }
            }
            else
            {
                // flashResetCount starts at 0, so the first sweep begins right away. Each sweep
                // flashes one cell per flashDelay frame, going down a column before moving right:
                // 15 cells. Then it waits flashReset (80) frames before the next sweep.
                flashResetCount--;

                if (flashResetCount <= 0)
                {
                    flashDelayCount--;
                    if (flashDelayCount <= 0)
                    {
                        NewFlash();
                        flashDelayCount = flashDelay;

                        flashIntervalRow++;

                        if (flashIntervalRow == keeperSize)
                        {
                            flashIntervalRow = 0;
                            flashIntervalCol++;

                            if (flashIntervalCol == columnMax)
                            {
                                flashResetCount = flashReset;
                                flashIntervalCol = 0;
                                flashIntervalRow = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewinds both cursors so the reveal replays from the top-left cell. flashResetCount and
        /// flashDelayCount keep their current values.
        /// </summary>
        public void ResetScoreKeepers()
        {
            intervalCount = 0;
            columnInterval = 0;
            rowInterval = 0;

            flashIntervalCol = 0;
            flashIntervalRow = 0;

            for (int col = 0; col < columnMax; col++)
            {
                for (int row = 0; row < keeperSize; row++)
                {
                    scoreKeepers[col, row].Reset(col, row);
                }
            }
        }

        public void Activate()
        {
            active = true;
        }

        /// <summary>
        /// Wraps at both ends: with four entries, index 3 moves to 0 and index 0 moves back to 3.
        /// Character, name and palette colour are then reloaded for the new entry.
        /// </summary>
        public void CycleCharacterSelect(bool _left)
        {
            if (_left)
                menuIndex++;
            else
                menuIndex--;

            if (menuIndex > Game1.characterSelectSize - 1)
                menuIndex = 0;
            if (menuIndex < 0)
                menuIndex = Game1.characterSelectSize - 1;

            character = Game1.GetCharacterSelect(playerIndex, menuIndex);
            name = Game1.GetCharacterName(character);

            color = Game1.GetCharaArtPallete(menuIndex, colorIndex);
        }


        public void SetInactive()
        {
            index = -1;
            alive = false;
        }

        public void SetCharacterSelect()
        {
            character = Game1.GetCharacterSelect(playerIndex, menuIndex);
            name = Game1.GetCharacterName(character);

            color = Game1.GetCharaArtPallete(menuIndex, colorIndex);
        }

        public void SaveScore()
        {
            prevScore = score;
            prevKO = KOs;

            prevStageScore = stageScore;
            prevStageKOs = stageKO;
        }

        public void SetCharacterName()
        {
            name = Game1.GetCharacterName(character);
        }

        public void CyclePaletteSelect(bool _up)
        {
            if (_up)
                colorIndex++;
            else
                colorIndex--;

            // Wraps across Game1.paletteSize entries, then reloads the colour for the current
            // character entry.
            if (colorIndex > Game1.paletteSize - 1)
                colorIndex = 0;
            if (colorIndex < 0)
                colorIndex = Game1.paletteSize - 1;

            color = Game1.GetCharaArtPallete(menuIndex, colorIndex);
        }

        /// <summary>
        /// Three entries, 0 to 2. Up moves toward 0 and wraps from 0 to 2; down wraps from 2 to 0.
        /// </summary>
        public void CyclePauseMenu(bool _up)
        {
            if (_up)
            {
                menuIndex--;
            }
            else
            {
                menuIndex++;
            }

            if (menuIndex > 2)
            {
                menuIndex = 0;
            }
            if (menuIndex < 0)
            {
                menuIndex = 2;
            }
        }

        public void UpdateWildChain()
        {
            WildChain -= WildChainDecay;
            if (WildChain < 0)
                WildChain = 0;
        }

        /// <summary>
        /// Per-frame update. Only an active player drives the shared camera, and every active
        /// player calls UpdateScroll, so the camera eases once per active player each frame.
        /// </summary>
        public void UpdateMeters()
        {
            if (active)
                UpdateScroll();

            // Counts down only outside hit pause and while someone is alive. It stops at -1.
            if (KOTimer > -1 && Game1.hitPause < 1 && Game1.GetPlayersAlive() > 0)
                KOTimer--;

            if (index != -1)
            {
                // The wild animation phase speeds up with the cube of POW: POW 100 adds 1 radian
                // per frame. The colour swings between 255 - 2·POW and 255, so POW 100 gives 55 to
                // 255.
                wildAniTimer += Game1.GetActorWildPlusPOW(index) * Game1.GetActorWildPlusPOW(index) * Game1.GetActorWildPlusPOW(index) * 0.000001f;
                wildColor = (Game1.GetActorWildPlusPOW(index) * (float)Math.Sin(wildAniTimer) - Game1.GetActorWildPlusPOW(index) + 255);

                // The critical phase grows with the square of the value times 0.00005, so 100 adds
                // 0.5 per frame. The colour ranges from 49 to 49 + 1.38·value: 49 to 187 at 100.
                criticalTimer += Game1.GetActorCritical(index) * Game1.GetActorCritical(index) * 0.0001f * 0.5f;
                criticalColor = ((0.69f) * (Game1.GetActorCritical(index) * (float)Math.Sin(criticalTimer) + Game1.GetActorCritical(index)) + 49);
            }

            if (iconFadeTimer > 0)
                iconFadeTimer--;
            else
                iconFade *= 0.95f;

            iconFlashFade *= 0.99f;

            if (Game1.displayScore)
                UpdateDisplay();


            // Each sub-bar closes 3% of the gap per frame toward one unit below its sizer: sizer
            // 100 from 0 gives 2.97 on the first frame.
            healthSubSizer += ((healthSizer - healthSubSizer - 1f) * 0.03f);
            wildSubSizer += ((wildSizer - wildSubSizer - 1f) * 0.03f);

            // Above a bonus of 8, sparkles come faster as the bonus rises: Bonus 10 spawns one
            // every 26 frames, and Bonus 60 or more spawns one every frame. sparkleTimer is
            // static, so all players share it.
            if (Bonus > 8f)
            {
                sparkleTimer++;
                if (sparkleTimer > sparkleTimerMax - (Bonus * 0.5f))
                {
                    sparkleTimer = 0;
                    Game1.GetNewSparkle(232, index, false, 0);
                }
            }

            if (Game1.hitPause < 1 && !Game1.paused && !Game1.displayScore)
            {
                UpdateKOChain();
                UpdateWildChain();
            }
            
            if (Bonus < 1)
                Bonus = 1;

            if (Bonus > Game1.BonusMax)
                Bonus = Game1.BonusMax;
        }
    }
}
