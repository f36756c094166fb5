/*
 * Holds the game's shared static state and the helpers other code calls to read and change it:
 * stage folder and map file lists from Content/Data, the actors slot pool, the Players array,
 * screen effects, display settings, and the bonus and assault meters. In the actors pool,
 * actorType -1 marks a free slot, and GetNewObject fills the first free slot it finds. Each
 * Players entry reaches its actor through its index field, and most lookups here read
 * actors[Players[i].index] directly, so that index must be set. ReadStageFiles reads
 * theMap.folder, so the map must be set first, and GetStageFile depends on that read. Display
 * changes go through SetScreen, which sets the back buffer size and then lets SetViewports apply
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Aces_Wild_Proto.map;
using System.IO;

namespace Aces_Wild_Proto
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region variables
        /// <summary>
        /// Returns the number of folder names stored by ReadStageFolders; until that method has run
        /// the array is null and reading Length throws.
        /// </summary>
        public static int GetStageFolderLength()
        {
            return StageFolders.Length;
        }

        /// <summary>
        /// Unlike GetStageFile, the index is not wrapped, so it must lie from 0 to
        /// GetStageFolderLength() - 1 or the array access throws.
        /// </summary>
        public static String GetStageFolder(int _index)
        {
            return StageFolders[_index];
        }
        /// <summary>
        /// Modulo whose result always lies in 0..m-1 for positive m, even when x is negative. For x
        /// = -1 and m = 3, C# gives -1 % 3 = -1; adding 3 gives 2, and 2 % 3 = 2, where a plain %
        /// would return -1. An m of 0 throws DivideByZeroException.
        /// </summary>
        public static int TrueMod(int x, int m) 
        {
            return(x%m + m)%m;
        }
        
        static Texture2D arrow, selectArrow, selectArrowFlash;
        public static Texture2D gradient;

        public static Color arrowFlash;

        public static float arrowBumpLeft, arrowBumpRight;

        /// <summary>
        /// Subdirectory names of Content/Data, in the order the directory listing returned them;
        /// filled by ReadStageFolders.
        /// </summary>
        static private String[] StageFolders;
        /// <summary>
        /// Map names without their .zmx extension from the current map's folder, kept in the
        /// shuffled order ShuffleOrder leaves them in.
        /// </summary>
        static private String[] StageFiles;
        /// <summary>
        /// Allocated by ReadStageFiles with one entry per stage file.
        /// </summary>
        static private int[] ArenaOrder;

        static Zone[] Zones;
        #endregion
        #region Shaders
        Effect HSL;
        
        #endregion
        #region misc vars
        public bool koExtend;

        //camera
        public static Vector2 startingPosition;
        public static Color colorMaster;
        
        //general counter
        public static int counter;
        //transistor animation damnit
        Rectangle[,] transistors;
        int transFrame, subTransFrame;
        public static float highest, lowest, leftest, rightest;
        #endregion
        #region Editor
        KeyboardState prevKey;
        public static Rectangle cameraBounds, arenaBounds, stageBounds;
        
        public static Vector2 mosPos, prevMosPos;

        public static int editorZoom;
        public static int animationScroll, spriteScroll, frameScroll;

        /// <summary>
        /// Number of map names read by the last ReadStageFiles call; GetStageFile wraps its index
        /// by this count.
        /// </summary>
        public static int GetStageFileLength()
        {
            return StageFiles.Length;
        }

        /// <summary>
        /// Reorders StageFiles randomly. Each name is paired with a key from Rand.Random.Next(),
        /// the pairs are sorted by key, and the names are copied out in that order. For example,
        /// names [a, b, c] with keys [50, 10, 30] come out as [b, c, a]. If two keys are equal, the
        /// stable LINQ sort keeps those names in their previous relative order. An empty StageFiles
        /// yields an empty array.
        /// </summary>
        public static void ShuffleOrder()
        {
            List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>();
            
            foreach (var item in StageFiles)
            {
                pairs.Add(new KeyValuePair<int, string>(Rand.Random.Next(), item));
            }
            // Deferred query: the sort runs when the foreach below enumerates it.
            var result = from item in pairs orderby item.Key select item;

            string[] copy = new string[StageFiles.Length];

            int i = 0;
            foreach (var item in result)
            {
                copy[i] = item.Value;
                i++;
            }

            // Swaps in the new array as a whole, so GetStageFile reads the new order from its next
            // call.
            StageFiles = copy;
        }

        /// <summary>
        /// Fills StageFolders with the name of every subdirectory of Content/Data/. The path is
        /// relative, so it resolves against the process's current working directory. The first loop
        /// counts up to subs.Length, so the array gets exactly one entry per subdirectory. Each
        /// entry holds only the folder's own name, not its full path.
        /// </summary>
        static void ReadStageFolders()
        {
            DirectoryInfo directory = new DirectoryInfo("Content/Data/");
            DirectoryInfo[] subs = directory.GetDirectories();

            int i = 0;

            for (int k = 0; k < subs.Length; k++ )
            {
                i++;
            }

            StageFolders = new string[i];

            for (int j = 0; j < i; j++)
            {
                DirectoryInfo thisSub = new DirectoryInfo(subs[j].Name);
                StageFolders[j] = thisSub.Name;
            }
            
        }

        /// <summary>
        /// Straight-line distance from player 0's actor to the given actor. A difference of (3, 4)
        /// gives sqrt(9 + 16) = 5. Players[0].index must point at a real slot.
        /// </summary>
        public static float GetListenDistance(int _index)
        {
            
            Vector2 difference = actors[Players[0].index].position - actors[_index].position;
            
            return (float)Math.Sqrt(difference.X * difference.X + difference.Y * difference.Y);
        }

        /// <summary>
        /// The index must be non-negative, because C# % keeps the sign of the left operand. With 5
        /// files, index 7 gives 7 % 5 = 2. With no files loaded, the modulo throws
        /// DivideByZeroException.
        /// </summary>
        public static String GetStageFile(int _index)
        {
            // Arena rounds go on past the last file, so they cycle through the set's maps.
            return StageFiles[_index % StageFiles.Length];
        }

        /// <summary>
        /// Reads every .zmx file in Content/Data/&lt;theMap.folder&gt;/ and stores the names
        /// without their extension. It sizes ArenaOrder to match, then shuffles. Because
        /// ShuffleOrder runs last, callers never see the directory's own order. theMap must already
        /// be loaded, since its folder picks the directory.
        /// </summary>
        public static void ReadStageFiles()
        {
            DirectoryInfo directory = new DirectoryInfo("Content/Data/" + theMap.folder + "//");
            FileInfo[] Files = directory.GetFiles("*.zmx");

            int i = 0;

            for (int k = 0; k < Files.Length; k++)
            {
                i++;
            }

            StageFiles = new string[i];
            ArenaOrder = new int[i];

            for (int j = 0; j < i; j++)
            {
                StageFiles[j] = Path.GetFileNameWithoutExtension(Files[j].Name);
            }

            ShuffleOrder();
        }

        /// <summary>
        /// Maps screenType 0, 1 and 2 to a label; any other value is shown as "Windowed".
        /// </summary>
        public static string GetScreenTypeName()
        {
            switch (screenType)
            {
                case 0:
                    return "Windowed";
                case 1:
                    return "Fullscreen";
                case 2:
                    return "Letterbox";
                default:
                    return "Windowed";
            }
        }

        /// <summary>
        /// Steps screenType one way and wraps it within 0..1. From 1 going right it reaches 2 and
        /// wraps to 0; from 0 going left it reaches -1 and wraps to 1. Value 2 is therefore never
        /// produced here.
        /// </summary>
        public static void CycleScreenType(bool _left)
        {
            if (_left)
            {
                screenType--;
            }
            else
            {
                screenType++;
            }

            if (screenType > 1)
            {
                screenType = 0;
            }
            if (screenType < 0)
            {
                screenType = 1;
            }

        }
        #endregion
        #region Menu
        /// <summary>
        /// Shared device manager; SetScreen and SetViewports change its back buffer size and
        /// fullscreen flag through it.
        /// </summary>
        public static GraphicsDeviceManager graphics;
        static Texture2D titleCredits, castTitle, storyBoard2, studioLogo,
            backgroundTexture, backgroundTexture2, backgroundTexture3, backgroundTexture4, blankTitle;
        public static Texture2D titleCursor, titleCursorFlash, blankTex;
        static Texture2D statusBar, healthBar, subHealthBar, frameBack, frameBackFlash, dodgeMeter, wildBar, wildSubBar, wildThreshold,
            icons;
        #endregion




        #region matrices
        public static Matrix camera2D;
        public static Matrix UICamera;
        #endregion
        #region map and zone refernce
        /// <summary>
        /// Currently loaded map. It supplies the folder for ReadStageFiles, the areas for
        /// PlayerInArea and SetAreaScriptFrame, the stage check in GetNewObject, and the path that
        /// NewLife reloads.
        /// </summary>
        static Map theMap;
        public static int hitPause;
        #endregion
        #region character
        /// <summary>
        /// Swaps a player's character. It retypes the actor and calls Rebirth, then stores the
        /// character and color on the player. If that makes players 0 and 1 identical in both
        /// character and color, the changing player (only players 0 or 1) gets the palette
        /// GetCharaArtPallete returns for its character and current menu row. The actor's palette
        /// is set last, after Rebirth, so the resolved color is the one that sticks.
        /// </summary>
        public static void ChangeCharacter(int newType, int actorIndex, int player, int color)
        {
                actors[actorIndex].actorType = newType;
                actors[actorIndex].player = player;
                actors[actorIndex].Rebirth();
                Players[player].character = newType;
                Players[player].color = color;
                if (Players[0].character == Players[1].character && Players[0].color == Players[1].color)
                {
                    if (player == 0)
                    {
                        Players[0].color = GetCharaArtPallete(Players[player].character, Players[player].currentMenu.indexY);
                    }
                    else if (player == 1)
                    {
                        Players[1].color = GetCharaArtPallete(Players[player].character, Players[player].currentMenu.indexY);
                    }
                }
                actors[actorIndex].colorPal = Players[player].color;
        }
        #endregion

        #region interaction
        
        /// <summary>
        /// Hitbox of the player's actor; the player must have a valid actor index.
        /// </summary>
        public static Rectangle GetPlayerHitbox(int _player)
        {
            return actors[Players[_player].index].hitBox;
        }

        public void SortDrawOrder()
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                for (int j = 0; j < actors.Capacity; j++)
                {
                    if (i != j)
                    {
                        float z1 = actors[i].zLayer;
                        float z2 = actors[j].zLayer;
                        
                    }
                }
            }
        }

        public static string GetPlayerName(int _player)
        {
            return Players[_player].name;
        }

        public static int GetPlayerCharacter(int _player)
        {
            return Players[_player].character;
        }
        
        /// <summary>
        /// Counts active players whether alive or not. The result is written to the shared
        /// playerNumber field as well as returned.
        /// </summary>
        public static int GetPlayerNumber()
        {
            playerNumber = 0;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    playerNumber++;
                }
            }
            return playerNumber;
        }

        public static Vector2 GetPlayerInput(int _playa)
        {
            return Players[_playa].input.input;
        }

        /// <summary>
        /// True when any one of the six action buttons is held; directional input is not
        /// considered.
        /// </summary>
        public static bool GetPlayerInputHold(int _playa)
        {
            if (Players[_playa].input.holdPanic || Players[_playa].input.holdRapid || Players[_playa].input.holdDash || 
                Players[_playa].input.holdDodge || Players[_playa].input.holdJump || Players[_playa].input.holdCrash)
            {
                return true;
            }
            return false;
        }

        public static int GetPlayerActorIndex(int playerNumber)
        {
            return Players[playerNumber].index;
        }
        /// <summary>
        /// Angle measured from straight up (negative Y), turning clockwise on a Y-down screen. (0,
        /// -1) gives Atan2(0, 1) = 0, (1, 0) gives pi/2, and (0, 1) gives pi. The arguments are
        /// swapped and Y negated compared with the usual Atan2(y, x).
        /// </summary>
        public static float VectorToAngle(Vector2 vector)
        {
            return (float)Math.Atan2(vector.X, -vector.Y);
        }

        /// <summary>
        /// Sums each active, living player's Wild times WildChargeInfluence plus Bonus times
        /// BonusChargeInfluence. When more than one player contributes, the sum is halved, which
        /// averages two players. Two players contributing 4 each give 8 * 0.5 = 4. With no
        /// contributors the result is 0.
        /// </summary>
        public static float GetPlayerChargeInfluence()
        {
            float adder = 0;
            int charges = 0;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive)
                {
                    charges++;
                    adder += GetPlayerWild(i) * WildChargeInfluence + GetPlayerBonus(i) * BonusChargeInfluence;
                    
                }
            }
            if (charges > 1)
            {
                adder *= .5f;
            }
            return adder;
        }

        public static bool GetPlayerActive(int playerNumber)
        {
            return Players[playerNumber].active;
        }
        public static bool GetPlayerAlive(int playerNumber)
        {
            return Players[playerNumber].alive;
        }
        public static int GetPlayerMenuIndexY(int _player)
        {
            return Players[_player].currentMenu.indexY;
        }
        public static int GetPlayerMenuIndexX(int _player)
        {
            return Players[_player].currentMenu.indexX;
        }
        public static int GetPlayerKOTimer(int _player)
        {
            return Players[_player].KOTimer;
        }

        /// <summary>
        /// Stricter than AnyPlayersAlive: a player counts only if active, alive, and its actor's
        /// health is above 0.
        /// </summary>
        public static int GetPlayersAlive()
        {
            int totalAlive = 0;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive && actors[Players[i].index].health > 0)
                {
                    totalAlive++;
                }
            }
            return totalAlive;
        }

        /// <summary>
        /// First active, living player. It falls back to 0 when no player qualifies, so the result
        /// can point at an inactive player.
        /// </summary>
        public static int GetMainPlayer()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive)
                {
                    return i;
                }
            }

            return 0;
        }

        public static int GetPlayersActive()
        {
            int totalActive = 0;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    totalActive++;
                }
            }
            return totalActive;
        }
        /// <summary>
        /// Ignores actor health; AnyPlayersHealthy below also requires health above 0.
        /// </summary>
        public static bool AnyPlayersAlive()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive)
                {
                    return true;
                }
            }
            return false;
        }
        public static bool AnyPlayersHealthy()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive && actors[Players[i].index].health > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shakes the view by adding pow to the scroll shared by all players, so repeated calls add
        /// up.
        /// </summary>
        public static void ScreenShake(Vector2 pow, int _actor)
        {
            
                Player.scroll += pow;
        }

        /// <summary>
        /// Passes ai 5, which falls outside the 1..4 player range, so GetNewObject takes its enemy
        /// branch; the enemy is on team 1 with entry 98.
        /// </summary>
        public static void SpawnEnemy(int _type, int _sub, int _job, Vector2 _pos, int _event)
        {
            GetNewObject(_type, _sub, _pos, 1, 0, 98, _job, 5, _event);
        }

        public static void JoinFriend()
        {
            for (int i = 0; i < Players.Length; i++)
            {
            }
        }
        #endregion
        #region events
        /// <summary>
        /// Tests only player 0's hitbox against the area's rectangle.
        /// </summary>
        public static bool PlayerInArea(int _area)
        {
            if (theMap.areas[_area].area.Intersects(actors[Players[0].index].hitBox))
            {
                return true;
            }
            return false;
        }

        public static void SetAreaScriptFrame(int _area, int _frame)
        {
            theMap.areas[_area].scriptFrame = _frame;
        }
        #endregion
        #region object management
        /// <summary>
        /// Tests the actor against a view rectangle centred on scroll, half a game width and half a
        /// game height each way, divided by zoom. With scroll.X = 1000, gameWidth = 800 and zoom 1,
        /// X must lie within 600..1400; at zoom 2 the range becomes 300..700. Points exactly on an
        /// edge count as on screen.
        /// </summary>
        public static bool OnScreen(int _index)
        {

            if (actors[_index].position.X < (scroll.X - (gameWidth * .5f)) / zoom)
            {
                return false;
            }
            if (actors[_index].position.X > (scroll.X + (gameWidth * .5f)) / zoom)
            {
                return false;
            }
            if (actors[_index].position.Y < (scroll.Y - (gameHeight * .5f)) / zoom)
            {
                return false;
            }
            if (actors[_index].position.Y > (scroll.Y + (gameHeight * .5f)) / zoom)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the first free slot for the after-image. When every slot is in use, nothing is
        /// created and nothing signals it.
        /// </summary>
        public static void GetAfterImage(int _owner, int _sub, int _colorPal, float _zLayer, float _rot)
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i].actorType == -1)
                {
                    actors[i].SetAfterImage(_owner, _sub, _colorPal, _zLayer, _rot, i);
                    return;
                }
            }
        }
        
        public static bool GetActorHydra(int _index)
        {
            if (actors[_index].hydra)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Loops throughout use this Capacity value as the number of actor slots.
        /// </summary>
        public static int GetActorsLength()
        {
            return actors.Capacity;
        }

        public static Vector2 GetActorScale(int _index)
        {
            return actors[_index].scale;
        }
        /// <summary>
        /// Puts a new object in the first free slot and returns that slot, or -1 if none is free.
        /// Type 26 takes the map-object branch, ai 1..4 takes the player branch tied to Players[ai
        /// - 1], and anything else takes the enemy branch. A player spawn records its slot only if
        /// the player had none. It stores the type as character, or as character2 when a character
        /// is already set.
        /// </summary>
        public static int GetNewObject(int newType, int subType, Vector2 position, int team, int ownerIndex, int entry = 0, int job = 0, int ai = 0, int _event = -1)
        {
            if (newType == 26)
            {
                for (int i = 0; i < actors.Capacity; i++)
                {
                    if (actors[i].actorType == -1)
                    {
                        // With no stage loaded (stage -1), the slot is still returned but
                        // SetMapType is skipped, so the slot stays marked free.
                        if (theMap.stage != -1)
                        {
                            actors[i].SetMapType(subType, team, newType, position, entry, job, i);
                        }
                        
                        return i;
                    }
                }
            }
            else
            {
                // ai 2, for example, binds to Players[1]; the Players array needs at least ai
                // entries.
                if (ai < 5 && ai > 0)
                {
                    for (int i = 0; i < actors.Capacity; i++)
                    {
                        
                        if (actors[i].actorType == -1)
                        {
                            actors[i].SetPlayerType(subType, newType, ai, position, team, ownerIndex, i, job, entry);
                            if (Players[ai - 1].index == -1)
                            {
                                Players[ai - 1].index = i;
                            }
                            if (Players[ai - 1].character == -1)
                            {
                                Players[ai - 1].character = newType;
                            }
                            else
                            {
                                Players[ai - 1].character2 = newType;
                            }
                            actors[i].SetPlayerColor();
                            return i;
                        }
                    }
                }
                else
                {
                    // The bound is Capacity - 1, so enemies are never placed in the last slot.
                    for (int i = 0; i < actors.Capacity - 1; i++)
                    {
                        if (actors[i].actorType == -1)
                        {
                            actors[i].SetEnemyType(subType, newType, ai, _event, position, i, ownerIndex, job, entry, team);
                            // The type is tested after SetEnemyType, because that call is what
                            // sets it. Type 80 is then given a hazard box from the map area whose
                            // number was passed as _event.
                            if (actors[i].actorType == 80)
                            {
                                actors[i].SetHazardBox(theMap.GetArea(_event));
                            }
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        #endregion
        #region shaders
        /// <summary>
        /// Sets both entries of each shader array: ranger, sachmo and luminaire to 1, and hueBlitz
        /// to 0.
        /// </summary>
        public static void ResetShader()
        {
            for (int i = 0; i < 2; i++)
            {
                ranger[i] = 1;
                hueBlitz[i] = 0;
                sachmo[i] = 1;
                luminaire[i] = 1;
            }
        }
        #endregion
        #region creation Kill and Edit shennanighans

        /// <summary>
        /// Calls Reset on every slot, free or not.
        /// </summary>
        public static void ResetObjects()
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                actors[i].Reset();
            }
        }
        #endregion
        #region clean ups

        
        /// <summary>
        /// Clears every slot except the actors of players 0 and 1, including map objects.
        /// </summary>
        public static void ClearEnemies()
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (i != Players[0].index && i != Players[1].index)
                {
                    actors[i].Clear();
                }
            }
        }

        public static void KOHealth(int _player)
        {
            
        }

        /// <summary>
        /// Knocks out every slot except map objects (26), type 44, actors in action 99, hazards and
        /// the two player actors.
        /// </summary>
        public static void KOEnemies()
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i].actorType != 26 && actors[i].actorType != 44 && actors[i].currentAction != 99 &&
                    i != Players[0].index && i != Players[1].index && !actors[i].hazard)
                {
                    actors[i].KOEnemy();
                }
            }
        }

        /// <summary>
        /// Skips player 0's actor, map objects and free slots; every other occupied slot gets
        /// PoofClear.
        /// </summary>
        public static void PoofClear()
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i] != actors[Players[0].index] && actors[i].actorType != 26 && actors[i].actorType != -1)
                {
                    actors[i].PoofClear();
                }
            }
        }

        

        /// <summary>
        /// Resets every effect except those of spark type 197, which survive the clear.
        /// </summary>
        public static void ClearScreenEffects()
        {
            for (int i = 0; i < screenEffects.Length; i++)
            {
                if (screenEffects[i].sparkType != 197)
                {
                    screenEffects[i].Reset();
                }
            }
        }

        /// <summary>
        /// Resets every effect of the given type, not just the first match.
        /// </summary>
        public static void ClearSingleEffect(int effectType)
        {
            for (int i = 0; i < screenEffects.Length; i++)
            {
                if (screenEffects[i].sparkType == effectType)
                {
                   screenEffects[i].Reset();
                }
            }
        }
        #endregion
        #region Options Changes
        
        #endregion
        #region Controller Shit

        /// <summary>
        /// Activates every player and points player i at actor slot i, so those slots must hold the
        /// players' actors.
        /// </summary>
        public static void MaxOutPlayers()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                Players[i].active = true;
                Players[i].index = i;
            }
        }

        /// <summary>
        /// Wraps hitpauseStyle within 0..5: 5 going right becomes 0, and 0 going left becomes 5.
        /// </summary>
        public static void UpdateHitpauseOptions(bool _left)
        {
            if (_left)
            {
                hitpauseStyle--;
            }
            else
            {
                hitpauseStyle++;
            }
            if (hitpauseStyle > 5)
            {
                hitpauseStyle = 0;
            }
            if (hitpauseStyle < 0)
            {
                hitpauseStyle = 5;
            }
        }
        #endregion

        public static int GetDisplayModeSize()
        {
            return DisplayModes.Count;
        }

        /// <summary>
        /// Only stores the preferred size; SetViewports is what calls ApplyChanges so the size
        /// takes effect.
        /// </summary>
        public static void SetScreen(DisplayMode mode)
        {
            graphics.PreferredBackBufferWidth = mode.Width;
            graphics.PreferredBackBufferHeight = mode.Height;
            SetViewports();
        }


        /// <summary>
        /// Any screenType other than 0 turns fullscreen on. After ApplyChanges, windowSize becomes
        /// the scale from the logical game size to the back buffer, and the preview viewport is a
        /// fixed logical rectangle multiplied by that scale. With a 1920-wide back buffer and a
        /// 960-wide game, windowSize.X is 2 and the preview is 1172 pixels wide.
        /// </summary>
        public static void SetViewports()
        {
            if (screenType == 0)
            {
                graphics.IsFullScreen = false;
            }
            else
            {
                graphics.IsFullScreen = true;
            }
            graphics.ApplyChanges();
            defaultViewport.Width = graphics.PreferredBackBufferWidth;
            defaultViewport.Height = graphics.PreferredBackBufferHeight;

            windowSize.X = (float)defaultViewport.Width / gameWidth;
            windowSize.Y = (float)defaultViewport.Height / gameHeight;

            previewWindow = new Viewport(new Rectangle(
                0, (int)(windowSize.Y * 77), (int)(windowSize.X * 586), (int)(windowSize.Y * 280)));
        }

        /// <summary>
        /// Polls all devices once, then feeds each player's controller into that player's input. A
        /// player is skipped only when all three hold: it has no actor (index -1), hardcore is on,
        /// and gameMode is 1.
        /// </summary>
        public void UpdateInput()
        {
            Input.UpdateDevices();

            
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].index != -1 || !hardcore || gameMode != 1)
                {
                    Players[i].input.Update(Players[i].controller);
                }
            }
        }

        public static int GetPlayerColor(int _player)
        {
            return Players[_player].color;
        }

        public static int GetPlayerController(int _player)
        {
            return Players[_player].controller;
        }

        /// <summary>
        /// Position of the first active, living, healthy player, or (500, 500) if there is none.
        /// </summary>
        public static Vector2 GetPlayerSpawnPoint()
        {
            Vector2 defaultSpawn = new Vector2(500, 500);

            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive && actors[Players[i].index].health > 0)
                {
                    return actors[Players[i].index].position;
                }
            }

            return defaultSpawn;
        }


        /// <summary>
        /// Counts by the same rule as GetPlayersAlive: active, alive, and actor health above 0.
        /// </summary>
        public static int GetPlayerCount()
        {
            int totalPlayers = 0;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive && actors[Players[i].index].health > 0)
                {
                    totalPlayers++;
                }
            }
            return totalPlayers;
        }

        /// <summary>
        /// Zeroes the horizontal input after activating, so a direction held before joining does
        /// not carry over.
        /// </summary>
        public static void ActivatePlayer(int _player)
        {
            Players[_player].Activate();
            Players[_player].input.input.X = 0;
        }

        /// <summary>
        /// Joins a player. A real controller id claims the first player that has no controller, but
        /// only while that controller's spot is free; claiming it takes the palette, resolves
        /// clashes and marks the spot used. Passing -2 targets player _player without changing
        /// controllers. In gameMode 1 an inactive player is only activated. Otherwise a new actor
        /// is spawned at the spawn point and set up, and if the title is at stage 0 it advances. It
        /// stops after the first match, and does nothing when no player matches.
        /// </summary>
        public static void GetPlayerControllerPosition(int _type, int _player)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (((_type != -2 && Players[i].controller == -1 && !Input.controllerSpots[_type]) || (_type == -2 && _player == i)))
                {
                    if (_type != -2)
                    {
                        Players[i].controller = _type;
                        Players[i].color = GetCharaArtPallete(Players[i].character, Players[i].colorIndex);

                        FixSamePalette(i, false);

                        Input.controllerSpots[_type] = true;
                    }
                    

                    if (gameMode == 1 && !Players[i].active)
                    {
                        ActivatePlayer(i);
                    }
                    else
                    {
                        // ai i + 1 ties the new actor to Players[i]; that player's index is only
                        // written if it was -1.
                        GetNewObject(Players[i].character, 0, GetPlayerSpawnPoint(), 0, -1, 0, 0, i + 1, -1);
                        Players[i].alive = true;
                        Players[i].active = true;

                        Players[i].currentMenu.InitializeMenu();
                     
                        FixSamePalette(_player, false);

                        actors[Players[i].index].colorPal = Players[i].color;
                        // Cycling the character select forward then back lands on the same choice
                        // while running the selection's update.
                        Players[i].CycleCharacterSelect(true);
                        Players[i].CycleCharacterSelect(false);
                        Players[i].ResetIcon();
                        if (titleScreen.stage == 0)
                        {
                            titleScreen.stage = 1;
                            titleScreen.frame = 159;
                            textBox.DeActivate();
                        }
                    }
                    
                    return;
                }
            }
        }

        

        /// <summary>
        /// Adds to a player's Bonus. It returns early for player -1 or a player without an actor,
        /// then refills bonusBuffer. The gain is Wild * 0.0012 plus POW^1.1 * 0.0045 / ((hitCount +
        /// 1) * 2), tripled on wild damage. It is then divided by (Bonus + gain) * 0.25, so it
        /// shrinks as Bonus grows. With Wild 100, POW 10, hitCount 0, the gain is about 0.148; at
        /// Bonus 1 about 0.52 is added, at Bonus 3 about 0.19. The result is capped at BonusMax.
        /// </summary>
        public static void BuildBonus(int _player, float _value)
        {
            if (_player == -1)
            {
                return;
            }
            if (Players[_player].index == -1)
            {
                return;
            }
            Players[_player].bonusBuffer = Player.bonusBufferMax;

            _value = actors[Players[_player].index].Wild * .0012f + 
                ((float)Math.Pow(actors[Players[_player].index].POW, 1.1f) * .0045f) / ((actors[Players[_player].index].hitCount + 1) * 2);
            
            if (actors[Players[_player].index].wildDamage)
            {
                _value *= 3;
            }
            _value /= ((Players[_player].Bonus + _value) * .25f);
            Players[_player].Bonus += _value;

            if (Players[_player].Bonus > BonusMax)
            {
                Players[_player].Bonus = BonusMax;
            }
        }

        public static void PenalizeBonus(int _player, float _damage)
        {
            Players[_player].PenalizeBonus(_damage);
            
        }

        /// <summary>
        /// Moves Bonus toward 1 by the fraction DriveBonusPenalty. With Bonus 3 and a penalty of
        /// 0.5, 3 - (2 * 0.5) = 2; a Bonus below 1 rises toward 1 instead.
        /// </summary>
        public static void BonusDrivePenalty(int _player)
        {
            Players[_player].Bonus -= (Players[_player].Bonus - 1) * DriveBonusPenalty;
        }

        /// <summary>
        /// Subtracts with no lower bound, so Bonus can go below zero.
        /// </summary>
        public static void ReduceBonus(int _player, float _value)
        {
            Players[_player].Bonus -= _value;
        }

        public static void SetPlayerLoss(int _player)
        {
            Players[_player].SetLoss();
        }

        public static void SetPlayerInactive(int _player)
        {
            Players[_player].SetInactive();
        }

        public static void SetPlayerSelect(int _player)
        {
            Players[_player].SetCharacterSelect();
        }

        public static void SetPlayerMenuIndex(int _player, int _value)
        {
            Players[_player].menuIndex = _value;
        }

        /// <summary>
        /// Starts a reload of the current map: Transition begins, triggers are blocked, the target
        /// is the map's own path with no target area, and newLife marks it as a respawn.
        /// </summary>
        public static void NewLife()
        {
            Transition = true;
            blockTriggers = true;
            targetMap = theMap.path;
            targetArea = -1;
            newLife = true;
        }

        /// <summary>
        /// Restores ScoreBase from prevScoreBase and rebuilds each active player's actor at the
        /// origin. It resets the action, attributes and threshold, then reapplies type, AI, owner,
        /// Rebirth, palette and name. The actor lines below use whatever slot Players[i].index
        /// holds after GetNewObject, which writes the index only if it was -1.
        /// </summary>
        public void FinishNewLife()
        {
            newLife = false;
            ScoreBase = prevScoreBase;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    Players[i].FinishNewLife();
                    GetNewObject(Players[i].character, 0, new Vector2(0, 0), 0, -1, 0, 0, i + 1, -1);
                    actors[Players[i].index].curActionFrame = -1;
                    actors[Players[i].index].currentAction = 0;
                    actors[Players[i].index].ResetAttributes();
                    Players[i].DefaultThreshold();
                    actors[Players[i].index].actorType = Players[i].character;
                    actors[Players[i].index].AI = i + 1;
                    actors[Players[i].index].player = i;
                    actors[Players[i].index].Rebirth();
                    actors[Players[i].index].colorPal = Players[i].color;
                    Players[i].SetCharacterName();
                }
            }
        }


        /// <summary>
        /// Counts occupied slots that are not map objects, not on team 0 and not projectiles;
        /// hazards are included.
        /// </summary>
        public static int GetEnemyTotal()
        {
            int enemiesFound = 0;

            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i].actorType != -1 && actors[i].actorType != 26 && actors[i].team != 0 && !actors[i].projectile)
                {
                    enemiesFound++;
                }
            }

            return enemiesFound;
        }

        /// <summary>
        /// Stores the checkpoint on player 0 only.
        /// </summary>
        public static void SetCheckPointOLD(string _map, Vector2 _loc)
        {
            Players[0].checkPointMap = _map;
            Players[0].checkPoint = _loc;
        }

        public static void SetSecondPlayerCharacterSelectMenu()
        {
            if (Players[1].active)
            {
                    Players[1].currentMenu.SetCharacterSelect();
            }
        }

        /// <summary>
        /// Sets prevPosition and position together so the two agree after the move. A player with
        /// no actor is ignored.
        /// </summary>
        public static void SetPlayerPosition(int playerNumber, Vector2 newPos)
        {
            if (Players[playerNumber].index != -1)
            {
                actors[Players[playerNumber].index].prevPosition = newPos;
                actors[Players[playerNumber].index].position = newPos;
            }
        }

        /// <summary>
        /// Clamps each enemy (AI above 4, alive, not a projectile, not type 26 or 78) whose
        /// position lies outside currentBounds back to the nearest edge on each axis, and sets its
        /// forcedEthereal to 70. Positions are truncated to int for the Contains test.
        /// </summary>
        public static void SetEnemiesInBounds(int _mainPlayer)
        {

            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i].actorType != -1 && actors[i].health > 0 && actors[i].actorType != 78 && actors[i].AI > 4 && 
                    !actors[i].projectile && actors[i].actorType != 26)
                {
                    if (!currentBounds.Contains((int)actors[i].position.X, (int)actors[i].position.Y))
                    {
                        if (actors[i].position.X < currentBounds.Left)
                        {
                            actors[i].position.X = currentBounds.Left;

                        }
                        if (actors[i].position.X > currentBounds.Right)
                        {
                            actors[i].position.X = currentBounds.Right;
                        }
                        if (actors[i].position.Y < currentBounds.Top)
                        {
                            actors[i].position.Y = currentBounds.Top;
                        }
                        if (actors[i].position.Y > currentBounds.Bottom)
                        {
                            actors[i].position.Y = currentBounds.Bottom;
                        }
                        actors[i].forcedEthereal = 70;
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when more than one player is healthy. Player 0 or 1, if not the main player
        /// and outside currentBounds, is moved to the other player's position as returned by
        /// GetPlayerPosition.
        /// </summary>
        public static void SetPlayersInBounds(int _mainPlayer)
        {
            if (GetPlayersAlive() > 1)
            {
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].active && Players[i].alive)
                    {
                        if (i == 0 && i != _mainPlayer)
                        {
                            if (!currentBounds.Contains((int)actors[Players[i].index].position.X, (int)actors[Players[i].index].position.Y))
                            {
                                SetPlayerPosition(i, GetPlayerPosition(1));
                            }

                        }
                        else if (i == 1 && i != _mainPlayer)
                        {
                            if (!currentBounds.Contains((int)actors[Players[i].index].position.X, (int)actors[Players[i].index].position.Y))
                            {
                                SetPlayerPosition(i, GetPlayerPosition(0));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places every active, living player at the same point and updates its hitbox there. It
        /// then rebuilds the transition box, scroll offset, scroll and icon from that spot. The
        /// shared scroll is updated once after the loop.
        /// </summary>
        public static void SetPlayersPositions(Vector2 _newPos)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive)
                {
                    actors[Players[i].index].prevPosition = _newPos;
                    actors[Players[i].index].position = _newPos;
                    actors[Players[i].index].UpdateHitbox();
                    SetPlayerTransitionBox(i);
                    Players[i].SetScrollOffset(startingPosition);
                    Players[i].SetScroll(Player.scrollTarget);
                    Players[i].ResetIcon();
                }
            }
            Player.UpdateScroll();
        }
        /// <summary>
        /// Affects player 0's actor only, as does SetPlayerPower below.
        /// </summary>
        public static void SetPlayerVelocity(Vector2 _vel)
        {
            actors[Players[0].index].velocity = _vel;
        }

        public static void SetPlayerPower(Vector2 _pow)
        {
            actors[Players[0].index].attackPower = _pow;
        }

        /// <summary>
        /// Shake is the actor's chaos scaled by _pow, so an actor with zero chaos never shakes.
        /// </summary>
        public static void SetShake(int _pow, int _actorIndex)
        {
            actors[_actorIndex].shake = actors[_actorIndex].chaos * _pow;
        }

        public static void SetTransition(Vector2 _pos)
        {
            
        }

        #region assault stuffs
        /// <summary>
        /// Adds 180 to each active player's assaultTimer and sets influenceCharge to 2 when any
        /// player is active.
        /// </summary>
        public static void SpawnIncreaseAssault()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    Players[i].assaultTimer += 180;
                    influenceCharge = 2;
                }
            }
        }

        /// <summary>
        /// Same as SpawnIncreaseAssault, but adds KOAssaultInfluence per active player.
        /// </summary>
        public static void KOIncreaseAssault()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    Players[i].assaultTimer += KOAssaultInfluence;
                    influenceCharge = 2;
                }
            }
        }

        /// <summary>
        /// Adds a fifth of the damage, truncated: 12 damage adds 2, and 4 damage adds 0.
        /// </summary>
        public static void HitAssaultIncrease(float _damage)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active)
                {
                    Players[i].assaultTimer += (int)(_damage * .2f);
                }
            }
        }


        /// <summary>
        /// Decides whether _selfIndex may target _index, in this order. -1 is never valid. A map
        /// object (26) as self accepts anything, even itself. Otherwise self and types 78/79 are
        /// rejected. A same-team target counts only if it is projectiled, and then self's attack
        /// target is redirected to that actor's owner's target as a side effect. Other-team targets
        /// are rejected if dead, free, a hazard, a map object or a projectile.
        /// </summary>
        public static bool ValidTarget(int _index, int _team, int _selfIndex)
        {
            if (_index == -1)
            {
                return false;
            }
            if (_selfIndex != -1)
            {
                if (actors[_selfIndex].actorType == 26)
                {
                    return true;
                }
            }
            if (_selfIndex == _index)
            {
                return false;
            }
            if (actors[_index].actorType == 78 || actors[_index].actorType == 79)
            {
                return false;
            }
            if (actors[_index].projectiled && actors[_index].team == _team)
            {
                actors[_selfIndex].SetAttackTarget(GetOwnerTarget(_index));
                return true;
            }
            else if (!actors[_index].projectiled && actors[_index].team == _team)
            {
                return false;
            }

            if (actors[_index].health < 1 || actors[_index].actorType == -1 || actors[_index].hazard ||
                actors[_index].actorType == 26 || actors[_index].projectile ||
                actors[_index].actorType == 78 || actors[_index].actorType == 79)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the lowest-numbered slot that is occupied, not self, not a map object, hazard or
        /// projectile, alive, and not either player's actor. This is the first match, not the
        /// nearest; it returns -1 when none qualifies.
        /// </summary>
        public static int GetHomingTarget(int _selfIndex)
        {
            for (int i = 0; i < actors.Capacity; i++)
            {
                if (actors[i].actorType != -1 && actors[i].index != _selfIndex && actors[i].actorType != 26 && !actors[i].hazard &&
                    !actors[i].projectile && actors[i].health > 0 && Players[0].index != actors[i].index && Players[1].index != actors[i].index)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// With more than one healthy player, picks one of players 0 and 1 at random through
        /// Rand.GetRandomInt(0, 2). Otherwise it returns the first healthy player's actor, or 0
        /// when none is healthy. The returned value is the index the actor stores on itself.
        /// </summary>
        public static int GetAttackTarget()
        {
            int playersHealthy = 0;
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive && actors[Players[i].index].health > 0)
                {
                    playersHealthy++;
                }
            }
            if (playersHealthy > 1)
            {
                return actors[Players[Rand.GetRandomInt(0, 2)].index].index;
                
            }
            else
            {
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].active && Players[i].alive && Players[i].index != -1 && actors[Players[i].index].health > 0)
                    {
                        return actors[Players[i].index].index;
                    }
                }
            }
                return 0;
            
        }

        public static int GetActorTarget(int _index)
        {
            return actors[_index].attackTarget;
        }

        /// <summary>
        /// Target of this actor's target; both links must point at real slots.
        /// </summary>
        public static int GetActorAttackTarget(int _index)
        {
            return actors[actors[_index].attackTarget].attackTarget;
        }

        public static Vector2 GetActorAttackTargetPos(int _index)
        {
            return actors[actors[_index].attackTarget].position;
        }

        public static Vector2 GetActorAttackTargetVel(int _index)
        {
            return actors[actors[_index].attackTarget].velocity;
        }

        

        public static int GetActorAI(int _index)
        {
            return actors[_index].AI;
        }

        /// <summary>
        /// Returns 0 when no player has the controller, which looks the same as a match on player
        /// 0.
        /// </summary>
        public static int GetPlayerFromController(int _controller)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].controller == _controller)
                {
                    return i;
                }
            }
            return 0;//shouldn't happen
        }
        #endregion

        public static SpriteFont font, flatFont, blankFont, bonusFont, bonusFont2;

        #region data
        public float gradientTimer, aniTimer;
        #endregion
    }
}
