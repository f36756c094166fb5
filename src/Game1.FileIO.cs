/*
 * Game-wide static routines for menu input, the start and end of games and stages, score and grade
 * arithmetic, and the binary files for settings, controls, high scores and animations. A session
 * runs ResetGame, then StartGame, which loads the map through ReadMap; EndStage then merges each
 * surviving player's result with RecordScores and saves the table with WriteScores. ReadManifest
 * builds the Zones array from a folder's manifest text and loads each zone's scores through
 * ReadScores, and the Zone getters and score methods depend on that array. Each binary reader
 * mirrors its writer field for field and absorbs every exception, so values read before a failure
 * stay in place. UpdateMenuInput and the mouse helpers compare current and previous input states
 * so a held press counts once.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpriteSheetRuntime;
using System.IO;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Microsoft.DirectX.DirectInput;
using Aces_Wild_Proto.map;
namespace Aces_Wild_Proto
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    /// 

    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Sends at most one command per call to player 0's menu: 0 to 3 for up, down, left and
        /// right, checked in that order; 4 or 5 for a newly pressed button; -1 when none of these
        /// fire. Player 1's menu is reached only when player 0 produced no command, and only on the
        /// menu types tested below. With ignoreInput set or player 0 inactive, only the arrow flash
        /// update runs.
        /// </summary>
        public void UpdateMenuInput()
        {
            UpdateArrowFlash();
            if (!ignoreInput && Players[0].active)
            {
                if (Players[0].input.up)
                {
                    Players[0].currentMenu.GetCommand(0);
                    return;
                }

                if (Players[0].input.down)
                {
                    Players[0].currentMenu.GetCommand(1);
                    return;
                }
                if (Players[0].input.left)
                {
                    Players[0].currentMenu.GetCommand(2);
                    return;
                }
                if (Players[0].input.right)
                {
                    Players[0].currentMenu.GetCommand(3);
                    return;
                }
                // A button counts only on the frame its code goes from 0 to a positive value, so
                // holding it sends one command. Code 3 maps to command 5 and any other positive
                // code to 4: prevInput.X 0 with input.X 3 gives 5, and with input.X 2 gives 4.
                if (Players[0].input.input.X > 0f && Players[0].input.prevInput.X == 0f)
                {
                    if (Players[0].input.input.X == 3f)
                    {
                        Players[0].currentMenu.GetCommand(5);
                        return;
                    }
                    Players[0].currentMenu.GetCommand(4);
                    return;
                }
                // The -1 tells the menu this frame was idle; only after that does player 1 get a
                // turn.
                Players[0].currentMenu.GetCommand(-1);
                if (Players[1].active)
                {
                    // On character select and start game, player 1 steers its own menu with
                    // directions only; its buttons are not read on these screens.
                    if (Menu.type == Menu.CHARACTER_SELECT || Menu.type == Menu.START_GAME)
                    {

                        if (Players[1].input.up)
                        {
                            Players[1].currentMenu.GetCommand(0);
                            return;
                        }

                        if (Players[1].input.down)
                        {
                            Players[1].currentMenu.GetCommand(1);
                            return;
                        }
                        if (Players[1].input.left)
                        {
                            Players[1].currentMenu.GetCommand(2);
                            return;
                        }
                        if (Players[1].input.right)
                        {
                            Players[1].currentMenu.GetCommand(3);
                            return;
                        }
                        Players[1].currentMenu.GetCommand(-1);
                    }
                    // On the options menu player 1 may press a button only while player 0's cursor
                    // is on row 0, and code 3 is excluded, so command 4 is the only button command
                    // player 1 can send here.
                    if (Menu.type == Menu.OPTIONS && Players[0].currentMenu.indexY == 0)
                    {
                        if (Players[1].input.input.X > 0f && Players[1].input.prevInput.X == 0f && Players[1].input.input.X != 3f)
                        {
                            Players[1].currentMenu.GetCommand(4);
                            return;
                        }
                        Players[1].currentMenu.GetCommand(-1);
                    }
                    // On the map buttons screen player 1 gets the same 4/5 button split as player
                    // 0, without directions.
                    if (Menu.type == Menu.MAP_BUTTONS)
                    {
                        if (Players[1].input.input.X > 0f && Players[1].input.prevInput.X == 0f)
                        {
                            if (Players[1].input.input.X == 3f)
                            {
                                Players[1].currentMenu.GetCommand(5);
                                return;
                            }
                            Players[1].currentMenu.GetCommand(4);
                            return;
                        }
                        Players[1].currentMenu.GetCommand(-1);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the stage folder and file lists; ResetGame ends with a ReadStageFolders call.
        /// </summary>
        static public void ReleaseStageStrings()
        {
            StageFolders = null;
            StageFiles = null;
        }

        static public bool GetActorProjectile(int _index)
        {
            return actors[_index].projectile;
        }

        static public void StartStage()
        {

        }



        /// <summary>
        /// The map path is set before ReadMap loads it, and the character, difficulty and starting
        /// positions are set before the map runs five updates and the scroll transition. Name and
        /// threshold defaults are applied last, to active living players only.
        /// </summary>
        static public void StartGame()
        {

            theMap.path = startingMap;
            targetMap = startingMap;
            ReadMap();
            ignoreInput = false;
            ClearScreenEffects();

            

            ClearHitSparks();

            // gameMode 1 marks a game in progress; EndGame and ResetGame set it back to 0.
            gameMode = 1;
            SelectCharacter();
            UpdateDifficulty();
            SetPlayersPositions(startingPosition);

            for (int i = 0; i < 5; i++)
            {

                theMap.Update();
            }

            Player.TransitionScroll();


            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive)
                {
                    Players[i].SetCharacterName();
                    Players[i].DefaultThreshold();
                }
            }

        }

        /// <summary>
        /// The title screen handles the end first, then gameMode drops to 0, the value ResetGame
        /// also uses.
        /// </summary>
        static public void EndGame()
        {

            titleScreen.EndGame();

            gameMode = 0;
        }



        /// <summary>
        /// Turns on the score display, then for each active player outside arena mode restores
        /// health, clears Wild and KOTimer, eases Bonus and resets PanicThreshold. Living players
        /// then finish the stage and have their result recorded. In arena mode health and bonuses
        /// carry over unchanged.
        /// </summary>
        static public void EndStage()
        {

            displayScore = true;

            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active == true)
                {
                    if (arena == false)
                    {
                        if (Players[i].alive == false)
                        {
                            // A dead player goes through GetPlayerControllerPosition with -2
                            // before the restore below.
                            GetPlayerControllerPosition(-2, i);
                        }

                        actors[Players[i].index].health = actors[Players[i].index].maxHealth;
                        actors[Players[i].index].Wild = 0;

                        Players[i].KOTimer = 0;

                        // Moves Bonus a quarter of the way back toward 1: a Bonus of 5 drops by (5
                        // - 1) * 0.25 = 1 to 4, and a Bonus of 1 stays at 1.
                        Players[i].Bonus -= (Players[i].Bonus - 1) * 0.25f;

                        Players[i].PanicThreshold = Player.PanicDefault;
                    }

                    if (Players[i].alive)
                    {
                        Players[i].FinishStage();
                        
                        // The result goes into zone 0's table, with currentZone + 1 stored as the
                        // stage number and the clock string as the time.
                        RecordScores(
                     Players[i].score,
                    timeKeeper.currentTime,
                    0,
                    Players[i].character,
                    Players[i].GetTotalKOs(),
                    Players[i].GetTotalDefeats(),
                    Players[i].grade,
                    currentZone + 1
                    );
                    }
                    // ScoreBase and prevScoreBase are cleared once per active player;
                    // ConvertGradeFromScore divides by ScoreBase, so it gives usable grades only
                    // before this point.
                    ScoreBase = 0f;
                    prevScoreBase = 0f;
                }

                // WriteScores(0) runs once per player slot, active or not, each time rewriting the
                // same file from the in-memory table.
                WriteScores(0);

            }
        }

        /// <summary>
        /// The grade is score divided by the difficulty-scaled ScoreBase, times GradeCoefficient,
        /// less a quarter point per defeat in the current zone, truncated toward zero. Example:
        /// score 5000, ScoreBase 1000, difficultyScoreMod 1, GradeCoefficient 10 and 2 defeats give
        /// 50 - 0.5 = 49.5, returned as 49.
        /// </summary>
        static public int ConvertGradeFromScore(float _score, int p)
        {
            return (int)(_score / ((ScoreBase) * GameObject.difficultyScoreMod) * GradeCoefficient - (Players[p].stageDefeats[currentZone] * 0.25f));
        }

        /// <summary>
        /// Overwrites the global clock minutes and the player's stage minutes, and adds _value to
        /// the score rather than replacing it.
        /// </summary>
        static public void SetPlayerScoreDebug(int _value, int _time, int _p)
        {
            timeKeeper.currentMinutes = _time;
            Players[_p].stageTimes[currentZone].currentMinutes = _time;
            Players[_p].score += _value;
        }

        static public void ScoreUp(int _value, int _player)
        {
            if (arena == false)
            {
                // Outside arena mode the value is divided by a whole-number factor built from the
                // zone's defeats: 30 defeats give (int)(1.2 + 1) = 2, so 1000 becomes 500; with
                // fewer than about 25 defeats the factor is 1 and nothing changes.
                _value /= (int)((Players[_player].stageDefeats[currentZone] * 0.04f) + 1);
            }

            // Each Bonus point adds 10%, then difficultyScoreMod scales the total: Bonus 2 and mod
            // 1 turn 500 into (int)(500 * 1.2) = 600 before SetScores.
            _value = (int)((_value * (1 + (Players[_player].Bonus * 0.1f))) * GameObject.difficultyScoreMod);

            Players[_player].SetScores(_value);
        }

        /// <summary>
        /// Grades 0 to 29 map onto ten tiers of three steps each, minus, plain and plus, from F up
        /// to MAX; 13 is "A" and 17 is "S+". Any grade above 29 gives "MAX++" and any negative
        /// grade "F--".
        /// </summary>
        static public string GetGradeMark(int _grade)
        {
            switch (_grade)
            {


                case 0:
                    return "F-";
                case 1:
                    return "F";
                case 2:
                    return "F+";



                case 3:
                    return "D-";
                case 4:
                    return "D";
                case 5:
                    return "D+";





                case 6:
                    return "C-";
                case 7:
                    return "C";
                case 8:
                    return "C+";


                case 9:
                    return "B-";
                case 10:
                    return "B";
                case 11:
                    return "B+";


                case 12:
                    return "A-";
                case 13:
                    return "A";
                case 14:
                    return "A+";

                case 15:
                    return "S-";
                case 16:
                    return "S";
                case 17:
                    return "S+";


                case 18:
                    return "SS-";
                case 19:
                    return "SS";
                case 20:
                    return "SS+";


                case 21:
                    return "SSS-";
                case 22:
                    return "SSS";
                case 23:
                    return "SSS+";


                case 24:
                    return "ACE-";
                case 25:
                    return "ACE";
                case 26:
                    return "ACE+";


                case 27:
                    return "MAX-";
                case 28:
                    return "MAX";
                case 29:
                    return "MAX+";



                default:

                    if (_grade > 29)
                    {
                        return "MAX++";
                    }

                    return "F--";


            }

        }

        /// <summary>
        /// Every actor slot up to actors.Capacity gets timeStop set to _length, except the slot
        /// numbered _user.
        /// </summary>
        static public void StopTime(int _user, int _length)
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (i != _user)
                {
                    actors[i].timeStop = _length;
                }
            }
        }



        /// <summary>
        /// Reloads the map at stage 0, snapshots scores, and restarts music only when currentMusic
        /// is positive. When targetArea is -1, the value ResetGame sets, the exit target falls back
        /// to startingPosition.
        /// </summary>
        static public void ReadMap()
        {
            theMap.stage = 0;
            theMap.Read();

            if (targetArea == -1)
            {
                exitTarget = startingPosition;
            }

            SaveScore();

            if (currentMusic > 0)
            {
                Music.Play(GetMusicName());
            }

            // makePinata returns to -1 after every map load, the same value ResetGame sets.
            makePinata = -1;

        }


        /// <summary>
        /// Copies ScoreBase into prevScoreBase and has each active player save its own score, so
        /// ReadMap takes this snapshot at every map load.
        /// </summary>
        static public void SaveScore()
        {
            prevScoreBase = ScoreBase;


            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active == true)
                {
                    Players[i].SaveScore();
                }
            }
        }


        /// <summary>
        /// Writes stageWriter to Content/stages.txt, one space-separated token per line, replacing
        /// any existing file; two spaces in a row give an empty line.
        /// </summary>
        static public void WriteStageNames()
        {

            StreamWriter sw;

            sw = new StreamWriter(File.Open("Content/stages.txt", FileMode.Create));



            string[] strList = stageWriter.Split(' ');

            for (int i = 0; i < strList.Length; i++)
            {
                sw.WriteLine(strList[i]);
            }




            sw.Close();

        }

        /// <summary>
        /// Writes frame counts to a text file, then the binary animation file that ReadAnimations
        /// reads. Per frame: the frame index, then parts up to and including the first part whose
        /// index is -1, then every hitbox. After each animation an Int32 -1 is written. The reader
        /// takes it as a frame index, which ends that animation and sets maxFrames; after an
        /// animation that uses every frame slot it reads the marker past the last slot.
        /// </summary>
        static public void WriteAnimations()
        {

            // anilength.txt is a readable list with one "index: frameSize" line per animation;
            // ReadAnimations reads only the binary file.
            StreamWriter sw = new StreamWriter(File.Open("Content/Data/anilength.txt", FileMode.Create));

            for (int i = 0; i < GameObject.animations.Length; i++)
            {
                sw.WriteLine(i + ": " + GameObject.animations[i].frameSize());

            }

            sw.Close();

            BinaryWriter binaryWriter =
   new BinaryWriter(File.Open("Content/Data/" + animationPath + ".zmx", FileMode.Create));

            for (int i = 0; i < GameObject.animations.Length; i++)
            {
                // Only the first frameSize() frames of each animation are written; unused frame
                // slots are not stored.
                for (int j = 0; j < GameObject.animations[i].frameSize(); j++)
                {
                    binaryWriter.Write(GameObject.animations[i].frames[j].index);
                    for (int k = 0; k < GameObject.animations[i].frames[j].parts.Length; k++)
                    {
                        // The part index is written before the check, so a -1 part is stored
                        // without fields and tells the reader to stop reading parts for this
                        // frame.
                        binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].index);
                        if (GameObject.animations[i].frames[j].parts[k].index != -1)
                        {
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].charaIndex);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].color.R);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].color.G);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].color.B);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].color.A);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].flip);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].location.X);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].location.Y);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].rotation);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].scale.X);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].scale.Y);
                            binaryWriter.Write(GameObject.animations[i].frames[j].parts[k].spriteIndex);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Every hitbox slot is written, used or not, and the reader reads all
                    // hitBoxes.Length entries per frame with no marker, so the hitbox array length
                    // must be the same when reading as when writing.
                    for (int l = 0; l < GameObject.animations[i].frames[j].hitBoxes.Length; l++)
                    {
                        binaryWriter.Write(GameObject.animations[i].frames[j].hitBoxes[l].index);
                        binaryWriter.Write(GameObject.animations[i].frames[j].hitBoxes[l].attack);
                        binaryWriter.Write(GameObject.animations[i].frames[j].hitBoxes[l].hitBox.X);
                        binaryWriter.Write(GameObject.animations[i].frames[j].hitBoxes[l].hitBox.Y);
                        binaryWriter.Write(GameObject.animations[i].frames[j].hitBoxes[l].hitBox.Width);
                        binaryWriter.Write(GameObject.animations[i].frames[j].hitBoxes[l].hitBox.Height); ;
                    }
                }
                binaryWriter.Write(-1);
            }
            binaryWriter.Close();
            // The cursor2 cue plays once the file is closed.
            Audio.PlayCue("cursor2");
        }




        /// <summary>
        /// Clears the camera type and hard bounds and sets bounds to a rectangle from (-30000,
        /// -30000) spanning 1000000 each way, out to 970000.
        /// </summary>
        static public void ResetMap()
        {
            cameraType = 0;
            hardBounds = false;
            currentBounds = new Rectangle(-30000, -30000, 1000000, 1000000);
        }

        /// <summary>
        /// Hides the score display and resets the score keepers of every player slot, active or
        /// not.
        /// </summary>
        static public void ResetScoreKeepers()
        {
            displayScore = false;
            for (int i = 0; i < Players.Length; i++)
            {
                Players[i].ResetScoreKeepers();
            }

        }

        /// <summary>
        /// Only living bosses, health above 0 and actorType not -1, give a win quip; each slot up
        /// to actors.Capacity is checked.
        /// </summary>
        static public void GetWinQuip()
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i].boss == true)
                {
                    if (actors[i].health > 0 && actors[i].actorType != -1)
                    {
                        actors[i].WinQuip();
                    }
                }
            }
        }

        static public int GetWildThreshold(int _player)
        {
            return Players[_player].PanicThreshold;
        }

        static public void PenalizePlayerThreshold(int _player)
        {
            Players[_player].PenalizeThreshold();
        }



        /// <summary>
        /// Returns game-wide state to title-screen defaults. Settings are reloaded after the audio
        /// defaults, so saved volumes override them; timeKeeper is initialized before active
        /// players reset; stage folders are read last.
        /// </summary>
        static public void ResetGame()
        {
            ScoreBase = 0f;
            prevScoreBase = 0f;
            Game1.resetSwitch = false;
            textBox.DeActivate();
            map.Map.ResetSegments();
            Game1.targetArea = -1;
            Game1.makePinata = -1;
            currentZone = 0;
            Game1.displayScore = false;
            Game1.mapButtons = false;
            Game1.mappingIndex = -1;
            Game1.newLife = false;
            Game1.arena = false;
            Game1.finishMode = 0;
            Game1.arenaRounds = 0;
            Game1.timeAttack = -1;
            Game1.hardcore = false;
            GameObject.PinataRank = 0;
            gameType = 0;

            Game1.hitPause = 0;
            Game1.specialKO = false;

            Game1.quitScreen = false;
            Game1.paused = false;
            titleScreen.frame = -10;
            titleScreen.stage = 0;
            titleScreen.storyStage = 0;
            titleScreen.storyFrame = 0;

            gameMode = 0;

            ClearHitSparks();
            ClearScreenEffects();

            // Each controller spot is cleared to false.
            for (int i = 0; i < Input.controllerSpots.Length; i++)
            {

                bool sloth = Input.controllerSpots[i];

                Input.controllerSpots[i] = (sloth = false);

            }

            theMap.ResetScriptFrame();

            theMap.checkpoint.active = false;
            Map.spawnRankMax = 10;
            titleIndex = 0;

            zoom = 1.0f;
            ignoreInput = false;
            // The map path goes back to startingMap, the same value StartGame uses.
            theMap.path = startingMap;
            ResetMapPreview();
            UpdateDifficulty();
            zoneIndex = 0;

            Audio.DefaultMUS();
            Audio.DefaultSFX();
            Music.Clear();
            Audio.Clear();
            LoadSettings();
            Audio.Stop("titlesplash");
            timeKeeper.Initialize();
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active == true)
                {
                    Players[i].ResetGame();
                }
            }
            ResetObjects();

            ReadStageFolders();
        }

        static public string GetMapFolder()
        {
            return theMap.folder;
        }

        /// <summary>
        /// These getters index Zones straight away, so they assume ReadManifest has built it; an
        /// index outside the arrays throws IndexOutOfRangeException.
        /// </summary>
        static public int GetZoneLength()
        {
            return Zones.Length;
        }
        static public string GetZoneStageName(int _zone, int _sub)
        {
            return Zones[_zone].subZones[_sub].fileName;
        }
        static public int GetSubZoneLength(int _zone)
        {
            return Zones[_zone].subZones.Length;
        }
        static public string GetZoneName(int _zone)
        {
            return Zones[_zone].name;
        }
        static public string GetSubZoneName(int _zone, int _sub)
        {
            return Zones[_zone].subZones[_sub].name;
        }


        /// <summary>
        /// A line starting with "#" opens a zone named by that line with "#" trimmed, a line
        /// starting with "*" marks the folder as arena and hardcore, and any other line names a
        /// stage file in the current zone. Example: "#Forest", "a", ".b", "#Cave", "c" gives Forest
        /// with a (Area 1) and b (Boss), and Cave with c (Area 1).
        /// </summary>
        static public void ReadManifest(string _folder)
        {
            string path = "Content/Data/" + _folder + "//manifest.txt";

            int intLength = 0;

            // The file is read twice, once to count lines and once to fill an array of exactly
            // that size; a missing file leaves a zero-length array.
            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    while (sr.ReadLine() != null)
                    {
                        intLength++;
                    }
                }
            }

            string[] strLength = new string[intLength];

            intLength = 0;

            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path))
                {

                    string srr;

                    while ((srr = sr.ReadLine()) != null)
                    {
                        strLength[intLength] = srr;
                        intLength++;
                    }
                }
            }

            int intZone = 0;
            int intStage = 0;

            // Both flags start false and turn true only when a "*" line is found further down.
            arena = false;
            hardcore = false;

            for (int i = 0; i < strLength.Length; i++)
            {
                // First pass: each "#" line is one zone.
                if (strLength[i].StartsWith("#"))
                {
                    intZone++;
                }
            }



            Zones = new Zone[intZone];

            for (int i = 0; i < Zones.Length; i++)
            {
                Zones[i] = new Zone();
            }



            intZone = 0;

            // Second pass sizes the sub-zone arrays. A zone's stage count is known only when the
            // next "#" arrives, so zone n's array is made at zone n+1's header and the last zone's
            // after the loop. Stage lines before the first "#" are counted but dropped when that
            // header resets the count.
            for (int i = 0; i < strLength.Length; i++)
            {
                if (strLength[i].StartsWith("#"))
                {

                    Zones[intZone].name = strLength[i].Trim('#');
                    if (intZone > 0)
                    {
                        Zones[intZone - 1].subZones = new SubZone[intStage];
                    }
                    intZone++;
                    intStage = 0;
                }
                else if (strLength[i].StartsWith("*"))
                {

                }
                else
                {
                    intStage++;
                }



            }

            Zones[intZone - 1].subZones = new SubZone[intStage];

            for (int i = 0; i < Zones.Length; i++)
            {
                for (int j = 0; j < Zones[i].subZones.Length; j++)
                {
                    Zones[i].subZones[j] = new SubZone();
                }
            }

            intZone = 0;
            intStage = 0;

            int readCycle = 0;

            // Third pass stores file names in order; the intZone > 0 check skips stage lines
            // before the first header.
            for (int i = 0; i < strLength.Length; i++)
            {
                readCycle++;
                if (strLength[i].StartsWith("#"))
                {
                    intZone++;
                    intStage = 0;
                }
                else if (strLength[i].StartsWith("*"))
                {


                }
                else
                {
                    if (intZone > 0)
                    {
                        Zones[intZone - 1].subZones[intStage].fileName = strLength[i];
                    }

                    intStage++;
                }


            }

            Zones[intZone - 1].subZones[intStage - 1].name = strLength[readCycle - 1];


            // Grade base, grade step and time bonus limit restart from their base values and grow
            // once per sub-zone in the manifest, so three sub-zones give GradeBase = GradeBaseBase
            // + 3 * GradeBasePower.
            GradeBase = GradeBaseBase;
            GradeStep = GradeStepBase;
            timeBonusLimit = timeBonusBase;

            int cycleA, cycleB, cycleC, cycleD, cycleE;

            for (int i = 0; i < Zones.Length; i++)
            {
                for (int j = 0; j < Zones[i].subZones.Length; j++)
                {

                    // A leading "." marks a boss stage, and Trim('.') strips dots from both ends
                    // of the file name; other stages are named "Area" plus their 1-based position
                    // in the zone.
                    if (Zones[i].subZones[j].fileName.StartsWith("."))
                    {
                        Zones[i].subZones[j].name = "Boss";
                        Zones[i].subZones[j].fileName = Zones[i].subZones[j].fileName.Trim('.');
                    }
                    else
                    {
                        Zones[i].subZones[j].name = "Area " + (j + 1);
                    }

                    GradeBase += GradeBasePower;
                    GradeStep += GradeStepPower;
                    timeBonusLimit += timeBonusStep;
                }
            }

            for (cycleA = 0; cycleA < Zones.Length; cycleA++)
            {

                // Each zone gets a fresh table of Zone.scoreSize entries before any file is read.
                for (cycleB = 0; cycleB < Zone.scoreSize; cycleB++)
                {
                    Zones[cycleA].scores[cycleB] = new ScoreElement();
                }



                if (!File.Exists("Content/Data/" + theMap.folder + "//" + Zones[cycleA].name + "_Scores" + difficulty.ToString() + ".awx") && arena == true)
                {
                    WriteScores(0);
                }

            }

            // When the folder-wide score file is missing, zone 0's fresh table is written to
            // create it; WriteScores returns early if ignoreScoring is set.
            if (!File.Exists("Content/Data/" + theMap.folder + "//" + theMap.folder + "_Scores" + difficulty.ToString() + ".awx") && arena == false)
            {
                WriteScores(0);
            }

            // A "*" line anywhere in the manifest turns on arena and hardcore, which also decides
            // which score files ReadScores opens below.
            for (cycleC = 0; cycleC < strLength.Length; cycleC++)
            {

                if (strLength[cycleC].StartsWith("*"))
                {
                    arena = true;
                    hardcore = true;
                }

            }



            // Outside arena mode every zone reads the same folder-wide file, so all zones hold the
            // same table.
            for (cycleD = 0; cycleD < Zones.Length; cycleD++)
            {

                ReadScores(cycleD);

            }


            // stageMax is the number of zones.
            stageMax = Zones.Length;




            // Score keepers are set for every player slot, active or not.
            for (cycleE = 0; cycleE < Players.Length; cycleE++)
            {
                Players[cycleE].SetScoreKeepers();
            }



        }


        /// <summary>
        /// Loads zone i's table from a per-zone file in arena mode or the folder-wide file
        /// otherwise; both names end in the difficulty number. Each entry is six Int32 fields, a
        /// string and an Int32, in WriteScores order.
        /// </summary>
        static public void ReadScores(int i)
        {
            if (arena == true)
            {
                try
                {
                    // OpenOrCreate makes an empty file when none exists; the first read then
                    // throws EndOfStreamException, which the empty catch absorbs, leaving entry 0
                    // blank and later entries as they were.
                    BinaryReader binaryReader2 =
              new BinaryReader(File.Open("Content/Data/" + theMap.folder + "//" + Zones[i].name + "_Scores" + difficulty.ToString() + ".awx",
              FileMode.OpenOrCreate));

                    for (int j = 0; j < Zone.scoreSize; j++)
                    {
                        Zones[i].scores[j] = new ScoreElement();

                        Zones[i].scores[j].character = binaryReader2.ReadInt32();
                        Zones[i].scores[j].score = binaryReader2.ReadInt32();
                        Zones[i].scores[j].KOs = binaryReader2.ReadInt32();
                        Zones[i].scores[j].fails = binaryReader2.ReadInt32();
                        Zones[i].scores[j].stage = binaryReader2.ReadInt32();
                        Zones[i].scores[j].grade = binaryReader2.ReadInt32();
                        Zones[i].scores[j].time.currentTime = binaryReader2.ReadString();
                        Zones[i].scores[j].difficulty = binaryReader2.ReadInt32();
                    }



                    binaryReader2.Close();
                }
                catch
                {


                }
            }
            else
            {


                try
                {
                    BinaryReader binaryReader2 =
             new BinaryReader(File.Open("Content/Data/" + theMap.folder + "//" + theMap.folder + "_Scores" + difficulty.ToString() + ".awx",
             FileMode.OpenOrCreate));

                    for (int j = 0; j < Zone.scoreSize; j++)
                    {
                        Zones[i].scores[j] = new ScoreElement();

                        Zones[i].scores[j].character = binaryReader2.ReadInt32();
                        Zones[i].scores[j].score = binaryReader2.ReadInt32();
                        Zones[i].scores[j].KOs = binaryReader2.ReadInt32();
                        Zones[i].scores[j].fails = binaryReader2.ReadInt32();
                        Zones[i].scores[j].stage = binaryReader2.ReadInt32();
                        Zones[i].scores[j].grade = binaryReader2.ReadInt32();
                        Zones[i].scores[j].time.currentTime = binaryReader2.ReadString();
                        Zones[i].scores[j].difficulty = binaryReader2.ReadInt32();
                    }


                    binaryReader2.Close();
                }
                catch
                {


                }
            }
        }

        /// <summary>
        /// Merges one result into zone _zone's in-memory table and writes nothing to disk;
        /// WriteScores saves it. Returns at once when ignoreScoring is set.
        /// </summary>
        static public void RecordScores(int _score, string _time, int _zone, int _chara, int _ko, int _fail, int _grade, int _stage)
        {
            if (ignoreScoring == true) { return; }

            // One extra slot holds the new result next to copies of the current entries, so the
            // table can be sorted without losing old values.
            ScoreElement[] tempScores = new ScoreElement[(Zone.scoreSize + 1)];


            for (int i = 0; i < tempScores.Length; i++)
            {
                tempScores[i] = new ScoreElement();
                tempScores[i].time = new TimeKeeper();


                if (i < tempScores.Length - 1)
                {
                    tempScores[i].score = Zones[_zone].scores[i].score;
                    tempScores[i].time.currentTime = Zones[_zone].scores[i].time.currentTime;
                    tempScores[i].character = Zones[_zone].scores[i].character;
                    tempScores[i].KOs = Zones[_zone].scores[i].KOs;
                    tempScores[i].fails = Zones[_zone].scores[i].fails;
                    tempScores[i].stage = Zones[_zone].scores[i].stage;
                    tempScores[i].grade = Zones[_zone].scores[i].grade;
                    tempScores[i].difficulty = Zones[_zone].scores[i].difficulty;
                }


            }


            tempScores[Zone.scoreSize].time.currentTime = _time;
            tempScores[Zone.scoreSize].score = _score;
            tempScores[Zone.scoreSize].character = _chara;
            tempScores[Zone.scoreSize].KOs = _ko;
            tempScores[Zone.scoreSize].fails = _fail;
            tempScores[Zone.scoreSize].stage = _stage;
            tempScores[Zone.scoreSize].grade = _grade;
            tempScores[Zone.scoreSize].difficulty = difficulty;



            // The comparer's parameters are swapped, x compared to y, which sorts by score from
            // highest to lowest; Array.Sort is not stable, so equal scores may land in any order.
            Array.Sort(tempScores, delegate (ScoreElement y, ScoreElement x)
            { return x.score.CompareTo(y.score); });



            // Only the top scoreSize entries are copied back, field by field into the existing
            // objects; with a 10-entry table, a new score below all ten sorts to index 10 and is
            // discarded.
            for (int i = 0; i < Zone.scoreSize; i++)
            {


                Zones[_zone].scores[i].character = tempScores[i].character;
                Zones[_zone].scores[i].score = tempScores[i].score;
                Zones[_zone].scores[i].KOs = tempScores[i].KOs;
                Zones[_zone].scores[i].fails = tempScores[i].fails;
                Zones[_zone].scores[i].stage = tempScores[i].stage;
                Zones[_zone].scores[i].grade = tempScores[i].grade;
                Zones[_zone].scores[i].time.currentTime = tempScores[i].time.currentTime;
                Zones[_zone].scores[i].difficulty = tempScores[i].difficulty;


            }

        }

        /// <summary>
        /// Reads the file SaveSettings writes, in the same field order. A missing file or short
        /// read is absorbed by the catch: fields read before the failure keep their new values and
        /// SetViewports is skipped.
        /// </summary>
        static public void LoadSettings()
        {
            try
            {
                BinaryReader binaryReader2 =
           new BinaryReader(File.Open("Content/Data/settings.awx",
           FileMode.Open,
           FileAccess.Read));




                difficulty = binaryReader2.ReadInt32();
                screenType = binaryReader2.ReadInt32();
                windowSize.X = binaryReader2.ReadSingle();
                windowSize.Y = binaryReader2.ReadSingle();
                // The stored viewport size becomes the preferred back buffer size.
                graphics.PreferredBackBufferWidth = binaryReader2.ReadInt32();
                graphics.PreferredBackBufferHeight = binaryReader2.ReadInt32();


                Audio.MUSVolume = binaryReader2.ReadInt32();
                Audio.SFXVolume = binaryReader2.ReadInt32();
                // Volumes are applied, and difficulty updated, before hitpauseStyle, the last
                // field, is read.
                Audio.SetSettings();

                UpdateDifficulty();
                hitpauseStyle = binaryReader2.ReadInt32();

                binaryReader2.Close();
                SetViewports();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Field order is difficulty, screen type, the two window size floats, viewport width and
        /// height, music volume, effects volume, hitpause style; LoadSettings reads them in this
        /// order. Create replaces the old file.
        /// </summary>
        static public void SaveSettings()
        {
            BinaryWriter binaryWriter =
new BinaryWriter(File.Open("Content/Data/settings.awx",
FileMode.Create, FileAccess.Write));


            binaryWriter.Write(difficulty);
            binaryWriter.Write(screenType);
            binaryWriter.Write(windowSize.X);
            binaryWriter.Write(windowSize.Y);
            binaryWriter.Write(defaultViewport.Width);
            binaryWriter.Write(defaultViewport.Height);
            binaryWriter.Write(Audio.MUSVolume);
            binaryWriter.Write(Audio.SFXVolume);
            binaryWriter.Write(hitpauseStyle);
            binaryWriter.Close();
        }

        /// <summary>
        /// Reads the file SaveControls writes: the controller spot count, then for each player
        /// twelve Int32 button bindings and the whole two-row key table as key names. A name
        /// Enum.Parse cannot match throws and ends the read through the catch.
        /// </summary>
        static public void LoadControls()
        {
            try
            {
                BinaryReader binaryReader2 =
           new BinaryReader(File.Open("Content/Data/controls.awx",
           FileMode.Open,
           FileAccess.Read));

                int arrayMax = 0;

                arrayMax = binaryReader2.ReadInt32();

                if (arrayMax != Input.controllerSpots.Length)
                {
                    binaryReader2.Close();
                    File.Delete("Content/Data/controls.awx");
                }

                for (int i = 0; i < Players.Length; i++)
                {

                    Players[i].input.X = binaryReader2.ReadInt32();
                    Players[i].input.Y = binaryReader2.ReadInt32();
                    Players[i].input.A = binaryReader2.ReadInt32();
                    Players[i].input.B = binaryReader2.ReadInt32();
                    Players[i].input.RTrigger = binaryReader2.ReadInt32();
                    Players[i].input.LTrigger = binaryReader2.ReadInt32();
                    Players[i].input.RBumper = binaryReader2.ReadInt32();
                    Players[i].input.LBumper = binaryReader2.ReadInt32();
                    Players[i].input.R3 = binaryReader2.ReadInt32();
                    Players[i].input.L3 = binaryReader2.ReadInt32();
                    Players[i].input.start = binaryReader2.ReadInt32();
                    Players[i].input.select = binaryReader2.ReadInt32();

                    // The key table is shared rather than per player, so it is read once per
                    // player slot and the last copy read is kept.
                    for (int j = 0; j < 2; j++)
                    {
                        for (int k = 0; k < Input.keySize; k++)
                        {
                            Input.inputKeys[j, k] = (Keys)Enum.Parse(typeof(Keys), binaryReader2.ReadString());
                        }
                    }

                }
                binaryReader2.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The leading controller spot count is compared on load with the current count. Then for
        /// each player come the twelve button fields and the full key table, stored as Keys names
        /// so it is read back by name rather than by number.
        /// </summary>
        static public void SaveControls()
        {
            BinaryWriter binaryWriter =
new BinaryWriter(File.Open("Content/Data/controls.awx",
FileMode.Create,FileAccess.Write));

            binaryWriter.Write(Input.controllerSpots.Length);
            for (int i = 0; i < Players.Length; i++)
            {


                binaryWriter.Write(Players[i].input.X);
                binaryWriter.Write(Players[i].input.Y);
                binaryWriter.Write(Players[i].input.A);
                binaryWriter.Write(Players[i].input.B);
                binaryWriter.Write(Players[i].input.RTrigger);
                binaryWriter.Write(Players[i].input.LTrigger);
                binaryWriter.Write(Players[i].input.RBumper);
                binaryWriter.Write(Players[i].input.LBumper);
                binaryWriter.Write(Players[i].input.R3);
                binaryWriter.Write(Players[i].input.L3);
                binaryWriter.Write(Players[i].input.start);
                binaryWriter.Write(Players[i].input.select);



                for (int j = 0; j < 2; j++)
                {
                    for (int k = 0; k < Input.keySize; k++)
                    {
                        binaryWriter.Write(Input.inputKeys[j, k].ToString());
                    }
                }
            }
            binaryWriter.Close();
        }

        /// <summary>
        /// Saves zone i's in-memory table, replacing the file: a per-zone file in arena mode,
        /// otherwise the folder-wide file whatever i is. Does nothing when ignoreScoring is set;
        /// the field order matches ReadScores.
        /// </summary>
        static public void WriteScores(int i)
        {

            if (ignoreScoring == true) { return; }

            if (arena == true)
            {
                BinaryWriter binaryWriter =
new BinaryWriter(File.Open("Content/Data/" + theMap.folder + "//" + Zones[i].name + "_Scores" + difficulty.ToString() + ".awx",
FileMode.Create, FileAccess.Write));


                for (int j = 0; j < Zone.scoreSize; j++)
                {
                    binaryWriter.Write(Zones[i].scores[j].character);
                    binaryWriter.Write(Zones[i].scores[j].score);
                    binaryWriter.Write(Zones[i].scores[j].KOs);
                    binaryWriter.Write(Zones[i].scores[j].fails);
                    binaryWriter.Write(Zones[i].scores[j].stage);
                    binaryWriter.Write(Zones[i].scores[j].grade);
                    binaryWriter.Write(Zones[i].scores[j].time.currentTime);
                    binaryWriter.Write(Zones[i].scores[j].difficulty);

                }
                binaryWriter.Close();
            }
            else
            {
                BinaryWriter binaryWriter =
new BinaryWriter(File.Open("Content/Data/" + theMap.folder + "//" + theMap.folder + "_Scores" + difficulty.ToString() + ".awx",
FileMode.Create, FileAccess.Write));



                for (int j = 0; j < Zone.scoreSize; j++)
                {
                    binaryWriter.Write(Zones[i].scores[j].character);
                    binaryWriter.Write(Zones[i].scores[j].score);
                    binaryWriter.Write(Zones[i].scores[j].KOs);
                    binaryWriter.Write(Zones[i].scores[j].fails);
                    binaryWriter.Write(Zones[i].scores[j].stage);
                    binaryWriter.Write(Zones[i].scores[j].grade);
                    binaryWriter.Write(Zones[i].scores[j].time.currentTime);
                    binaryWriter.Write(Zones[i].scores[j].difficulty);

                }
                binaryWriter.Close();
            }
        }

        /// <summary>
        /// Reads the file written by WriteAnimations, field for field. A -1 frame index marks the
        /// end of an animation, and its position becomes maxFrames (the slot count where every
        /// slot is used). Any error ends the read silently, and animations already read keep
        /// their new data.
        /// </summary>
        static public void ReadAnimations()
        {
            try
            {
                BinaryReader binaryReader2 =
                   new BinaryReader(File.Open("Content/Data/" + animationPath + ".zmx",
                   FileMode.Open,
                   FileAccess.Read));



                for (int i = 0; i < GameObject.animations.Length; i++)
                {
                    // maxFrames starts at the slot count and is lowered only when a -1 frame index
                    // is met.
                    GameObject.animations[i].maxFrames = GameObject.animations[i].frames.Length;
                    for (int j = 0; j < GameObject.animations[i].frames.Length; j++)
                    {
                        GameObject.animations[i].frames[j].index = binaryReader2.ReadInt32();
                        if (GameObject.animations[i].frames[j].index != -1)
                        {
                            for (int k = 0; k < GameObject.animations[i].frames[j].parts.Length; k++)
                            {
                                GameObject.animations[i].frames[j].parts[k].index = binaryReader2.ReadInt32();
                                // A -1 part index ends this frame's part list, as the writer
                                // stores nothing after it.
                                if (GameObject.animations[i].frames[j].parts[k].index != -1)
                                {

                                    GameObject.animations[i].frames[j].parts[k].charaIndex = binaryReader2.ReadInt32();
                                    GameObject.animations[i].frames[j].parts[k].color.R = binaryReader2.ReadByte();
                                    GameObject.animations[i].frames[j].parts[k].color.G = binaryReader2.ReadByte();
                                    GameObject.animations[i].frames[j].parts[k].color.B = binaryReader2.ReadByte();
                                    GameObject.animations[i].frames[j].parts[k].color.A = binaryReader2.ReadByte();
                                    GameObject.animations[i].frames[j].parts[k].flip = binaryReader2.ReadBoolean();
                                    GameObject.animations[i].frames[j].parts[k].location.X = binaryReader2.ReadSingle();
                                    GameObject.animations[i].frames[j].parts[k].location.Y = binaryReader2.ReadSingle();
                                    GameObject.animations[i].frames[j].parts[k].rotation = binaryReader2.ReadSingle();
                                    GameObject.animations[i].frames[j].parts[k].scale.X = binaryReader2.ReadSingle();
                                    GameObject.animations[i].frames[j].parts[k].scale.Y = binaryReader2.ReadSingle();
                                    GameObject.animations[i].frames[j].parts[k].spriteIndex = binaryReader2.ReadInt32();

                                }
                                else
                                {
                                    break;
                                }
                            }
                            // All hitbox slots are read for each used frame, matching the writer.
                            for (int l = 0; l < GameObject.animations[i].frames[j].hitBoxes.Length; l++)
                            {
                                GameObject.animations[i].frames[j].hitBoxes[l].index = binaryReader2.ReadInt32();
                                GameObject.animations[i].frames[j].hitBoxes[l].attack = binaryReader2.ReadBoolean();
                                GameObject.animations[i].frames[j].hitBoxes[l].hitBox.X = binaryReader2.ReadInt32();
                                GameObject.animations[i].frames[j].hitBoxes[l].hitBox.Y = binaryReader2.ReadInt32();
                                GameObject.animations[i].frames[j].hitBoxes[l].hitBox.Width = binaryReader2.ReadInt32();
                                GameObject.animations[i].frames[j].hitBoxes[l].hitBox.Height = binaryReader2.ReadInt32();
                            }
                        }
                        else
                        {
                            // The marker's position is the frame count: a -1 read at slot 6 leaves
                            // frames 0 to 5 in use and maxFrames 6.
                            GameObject.animations[i].maxFrames = j;
                            break;
                        }
                    }
                    // An animation that uses every frame slot meets no -1 in the loop above: its
                    // end marker follows the last slot.
                    if (GameObject.animations[i].maxFrames == GameObject.animations[i].frames.Length)
                    {
                        binaryReader2.ReadInt32();
                    }
                }

                binaryReader2.Close();
            }
            catch
            {

            }
        }


        static public void ActivateHazard()
        {

        }






        //HighlightButton
        public bool HighlightButton(Rectangle _button)
        {
            // True when the cursor lies inside _button; X and Y come from two separate GetState
            // calls.
            Microsoft.Xna.Framework.Input.MouseState currentMouse = Mouse.GetState();

            if (_button.Contains(currentMouse.X, Mouse.GetState().Y))
            {
                return true;
            }
            return false;
        }

        //MouseWheelUp
        public bool MouseWheelUp()
        {
            // True when the scroll value has fallen since prevMouse was taken.
            if (Mouse.GetState().ScrollWheelValue < prevMouse.ScrollWheelValue)
            {
                return true;
            }
            return false;
        }

        //MouseWheelDown
        public bool MouseWheelDown()
        {
            // True when the scroll value has risen since prevMouse was taken.
            if (Mouse.GetState().ScrollWheelValue > prevMouse.ScrollWheelValue)
            {
                return true;
            }
            return false;
        }

        //LeftClick
        public bool LeftClick()
        {
            // True only when the left button is down now and was up in prevMouse, so a held button
            // counts once.
            if (Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                if (prevMouse.LeftButton == ButtonState.Released)
                {
                    return true;
                }
            }

            return false;
        }

        //RightClick
        public bool RightClick()
        {
            // Same press check as LeftClick, for the right button.
            if (Mouse.GetState().RightButton == ButtonState.Pressed)
            {
                if (prevMouse.RightButton == ButtonState.Released)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
