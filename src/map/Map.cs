using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Aces_Wild_Proto.map
{
    /// <summary>
    /// Segment grid, placement index, textures, event triggers and bounds are static, while areas,
    /// prefabs, scroll counters and the checkpoint belong to the instance; because the constructor
    /// reassigns the static mapSeg, building a second Map replaces the grid that the first one
    /// draws.
    /// </summary>
    class Map
    {
        //ARCADE GAME VARIABLES----
        public const int TERRAIN = 3;
        public static int indieQuotient = 15;
        /// <summary>
        /// Running total of squad costs while a Generate*Spawn loop fills an area; the loop stops
        /// once it reaches spawnRankMax, and the method then sets it back to 0.
        /// </summary>
        public static int spawnRank = 0;
        public static int spawnRankMin = 0;
        /// <summary>
        /// Target total for the next generated wave and the source of the squad-type ceiling
        /// (spawnRankMax / 2 + 2); each flying wave raises it by 3 and each ground wave by 2, so
        /// later waves are larger and can draw higher squad types. With the start value 10 the
        /// ceiling is 7.
        /// </summary>
        public static int spawnRankMax = 10;
        /// <summary>
        /// Amount added to each of the three scroll counters per UpdateAutoScroll call;
        /// autoScrollMax is where autoScroll wraps and, times 16 and 32, where autoScroll2 and
        /// autoScroll3 wrap.
        /// </summary>
        public int autoScrollSpeed = 20;
        public int autoScrollMax = 640;
        /// <summary>
        /// Horizontal offsets subtracted in Draw for repeating segments: autoScroll for flag -2,
        /// autoScroll3 for flag -7 and autoScroll2 for the other repeating flags, where flag -9
        /// adds it vertically instead.
        /// </summary>
        public int autoScroll = 0;
        public int autoScroll2 = 0;
        public int autoScroll3 = 0;
        /// <summary>
        /// Gap in world units between the stage bounds and the black frame drawn on layer 3; Draw
        /// rewrites it on every call to 0 when Menu.type is 3 and 16 otherwise, so a value set
        /// elsewhere does not last.
        /// </summary>
        public static int frameBuffer = 16;

        /// <summary>
        /// Layer used for prefab segments whose own layer is -1. AddPrefab overwrites it with the
        /// layer of any segment that carries one, so the value carries into the next call; builders
        /// therefore set it right before placing pieces.
        /// </summary>
        public static int curLayer = 0;        
        /// <summary>
        /// Sized from the static preFabSize; static initializers finish before any instance
        /// initializer runs, so this array has 256 entries even though preFabSize is declared below
        /// it.
        /// </summary>
        public Prefab[] preFabs = new Prefab[preFabSize];
        /// <summary>
        /// Holds the number given by the last 'kotrigger' script line; starts at -1.
        /// </summary>
        public static int nextSummon = -1;
        public static int preFabSize = 256;
        /// <summary>
        /// While positive, Update only counts it down and runs no script line for any area.
        /// </summary>
        public static int scriptWait = 0;

        public int stage = -1;

        //MAP VARIABLES
        //SCENERY LAYER DRAW ORDER
        //3=Platforms-Foreground
        //2=Midground
        //1=Mid-background
        //0=background
        public static bool[] eventTriggers = new bool[32];
        /// <summary>
        /// Total number of map segments 
        /// </summary>
        public static int segmentSize = 128;
        /// <summary>
        /// Static field initializers run in declaration order, so layerSize and segmentSize must
        /// stay above segIndexes; declared below it, they would still be 0 when the array is sized.
        /// </summary>
        public static int layerSize = 4;

        /// <summary>
        /// Per layer, marks which slots the latest AddPrefab call filled: slot j holds j if that
        /// call used it and -1 otherwise, because AddPrefab clears the whole table first.
        /// WareBackground reads it to find the pieces it just placed.
        /// </summary>
        public static int[,] segIndexes = new int[layerSize, segmentSize];
        /// <summary>
        /// Rectangle the procedural builders lay pieces out in and that SetupBounds copies into
        /// area 0; the generation commands in Update set it before calling them.
        /// </summary>
        public static Rectangle bounds;

        /// <summary>
        /// Indexed by a segment's tile set; LoadTextures fills it from the content pipeline and
        /// leaves some slots null.
        /// </summary>
        public static Texture2D[] sourceTex = new Texture2D[20];        

        //MAP SEGMENTS
        public static MapSegment[,] mapSeg;


        /// <summary>
        /// Script regions of the map; the count must match eventTriggers (32), because flag-2 areas
        /// test eventTriggers at their own index and checkpoints copy both arrays in one loop.
        /// </summary>
        public Area[] areas = new Area[32];

        /// <summary>
        /// Together these name the file Read opens, Content/Data/&lt;folder&gt;//&lt;path&gt;.zmx,
        /// which is Content/Data/Arcade//ship1.zmx with these defaults.
        /// </summary>
        public string path = "ship1";
        public string folder = "Arcade";
        public bool exitsActive = true;

        /// <summary>
        /// Snapshot written by SetCheckpoint and read back by RestoreCheckpoint; a successful
        /// 'exit' script line clears its active flag.
        /// </summary>
        public Checkpoint checkpoint = new Checkpoint();

        /// <summary>
        /// The constructor calls the initialization methods to establish
        /// Segment arrays and initialize them without assignments
        /// </summary>
        public Map()
        {
            // Every layer and slot gets a segment object up front, so the rest of the class
            // indexes mapSeg without null checks and uses the active flag, not null, to mark an
            // empty slot.
            mapSeg = new MapSegment[layerSize, segmentSize];
            for (int i = 0; i < layerSize; i++)
            {
                for (int j = 0; j < segmentSize; j++)
                {
                    mapSeg[i, j] = new MapSegment();
                }
            }

            // Areas likewise all exist from the start; Read and the script commands only change
            // their fields.
            for (int i = 0; i < areas.Length; i++)
            {
                areas[i] = new Area();
            }

            // Loads the prefab table from disk; ReadPreFabs has no try block, so a missing or
            // short prefab file throws out of the constructor.
            ReadPreFabs();
            ResetIndexes();
        }

        /// <summary>
        /// Returns the rectangle of one area; the index must lie in 0 to 31.
        /// </summary>
        public Rectangle GetArea(int _index)
        {
            return areas[_index].area;
        }
        /// <summary>
        /// Lays floating platforms (prefab 66) across the hall, one per 1024 units of width plus
        /// one extra: bounds width 4500 gives 4500 / 1024 + 1 = 5 platforms centred at x 512, 1536,
        /// 2560, 3584 and 4608, each raised above the bottom edge by a random multiple of 40.
        /// </summary>
        public void WareSplitHallPlatform()
        {
            int platformWidth = 1024;
            for (int i = 0; i < bounds.Width / platformWidth + 1; i++)
            {
                Vector2 location = new Vector2(bounds.Left + platformWidth / 2 +
                    (i * platformWidth), bounds.Bottom
                    -Rand.GetRandomInt(1, 6)*40);
                AddPrefab(66, location);
                
            }
           
        }
        
        /// <summary>
        /// Builds the hall shell from three rows of 448-unit pieces: prefab 14 below the bottom
        /// edge, prefab 58 hanging from the top, and prefab 61 above the top edge.
        /// </summary>
        public void WareGround()
        {
            int groundWidth = 448;
            // Row length comes from integer division, so the extra pieces in each loop cover the
            // remainder: width 2500 gives 5, hence 7 floor pieces placed at x 0 through 2688 from
            // the left edge.
            int numGround = bounds.Width / groundWidth;
            for (int i = 0; i < numGround + 2; i++)
            {
                // Reset inside the loop because AddPrefab may leave curLayer at a segment's own
                // layer.
                curLayer = 3;
                Vector2 location = new Vector2(bounds.Left + i * groundWidth, bounds.Bottom + 135);
                AddPrefab(14, location);
            }
            for (int i = 0; i < numGround + 1; i++)
            {
                // Shifted by half a piece (224) against the other two rows; there is one fewer of
                // these than of the floor pieces.
                Vector2 location = new Vector2(bounds.Left + i * groundWidth + groundWidth / 2, bounds.Top + 66);
                AddPrefab(58, location);
            }
            for (int i = 0; i < numGround + 2; i++)
            {
                curLayer = 3;
                Vector2 location = new Vector2(bounds.Left + i * groundWidth, bounds.Top - 165);
                AddPrefab(61, location);
            }
        }
        /// <summary>
        /// Stacks three randomly chosen platform prefabs in one column, then places prefab 83 near
        /// the bottom-right corner.
        /// </summary>
        public void WarePlatforms()
        {
            curLayer = 3;
            int numPlats = 1;
            for (int i = 0; i < numPlats; i++)
            {
                int height = Rand.GetRandomInt(2, 4);
                height = 3;
                for (int j = 0; j < height; j++)
                {
                    // The switch maps 0 to 5 onto six platform prefabs; any other value would
                    // leave index as the raw number and place that prefab instead.
                    int index = Rand.GetRandomInt(0, 6);
                    switch (index)
                    {
                        case 0:
                            index = 66;
                            break;
                        case 1:
                            index = 80;
                            break;
                        case 2:
                            index = 79;
                            break;
                        case 3:
                            index = 82;
                            break;
                        case 4:
                            index = 41;
                            break;
                        case 5:
                            index = 43;
                            break;

                    }
                    // With numPlats 1 and i 0 the x term reduces to left + (width - 800) / 2, and
                    // each level j adds height/6 - 32 to y. For bounds (0, -2000, 2400, 1850): x =
                    // 800 and y = -2000 + 600 + 616 + 276j, giving -784, -508 and -232.
                    Vector2 location = new Vector2(bounds.Left + (bounds.Width-800)/(numPlats)* i +
                        (bounds.Width - 800) / (numPlats + 1 ),
                        bounds.Top+600 + (bounds.Height /height) + ((bounds.Height/(height+3))-32)* j);
                    
                    AddPrefab(index, location);
                }
            }
            // Fixed at 100 in from the right edge and 200 up from the bottom edge.
            Vector2 trainLoc = new Vector2(bounds.Right - 100, bounds.Bottom - 200);        
            AddPrefab(83, trainLoc);
        }
        /// <summary>
        /// Builds the pit stage: a column of prefab 68 down the left edge, then two rows of pieces
        /// starting two pit widths in, all moved by one random x and y offset shared by the whole
        /// block, and finally sets the player start.
        /// </summary>
        public void WarePit()
        {
            int pitWidth = 448;
            int pitHeight = 448;
            // numPit pieces per row and pitLevel + 2 pieces in the left column: bounds 2400 × 1850
            // give 5 per row (2400 / 448) and 6 in the column (1850 / 448 = 4, plus 2).
            int numPit = bounds.Width / pitWidth;
            int pitLevel = bounds.Height / pitHeight;
            // Chosen once, so both rows and the pieces hanging under them move together.
            int offSetX = Rand.GetRandomInt(-100, 100);
            int offSetY = -100 + Rand.GetRandomInt(-50, 0);
            for (int i = 0; i < pitLevel+2; i++)
            {
                curLayer = 3;
                Vector2 groundPos = new Vector2(bounds.Left, bounds.Top + i * pitHeight);
                AddPrefab(68, groundPos);
                // Only the first two steps of the column loop also lay a row.
                if (i < 2)
                {
                    for (int j = 0; j < numPit; j++)
                    {
                        curLayer = 3;
                        int index = 61;
                        // Row 0 uses prefab 73 with 67 as its leftmost piece; row 1 uses 61 with
                        // 70 as its leftmost piece.
                        if (i == 0)
                        {
                            index = 73;
                            if (j == 0)
                                index = 67;
                        }
                        else
                        {
                            if (j == 0)
                                index = 70;
                            // Row 1 also hangs prefab 58 under each of its pieces, 160 above the
                            // bottom of that 448-tall row.
                            Vector2 wallBottom = new Vector2(offSetX + bounds.Left + pitWidth * 2 + j * pitWidth, offSetY + bounds.Top + i * pitHeight + pitHeight - 160);
                            AddPrefab(58, wallBottom);
                        }
                        Vector2 location = new Vector2(offSetX + bounds.Left + pitWidth * 2 + j * pitWidth, offSetY + bounds.Top + i * pitHeight); ;
                        AddPrefab(index, location);

                    }
                }
            }
            // Start point is one pit width in from the left edge and 30 below the top, left of the
            // rows, which begin two widths in.
            Game1.startingPosition = new Vector2(bounds.Left + pitWidth, bounds.Top + 30);
        }
        /// <summary>
        /// Marks every slot of every layer as not placed by the latest prefab; AddPrefab calls this
        /// at its start.
        /// </summary>
        public static void ResetIndexes()
        {
            for (int i = 0; i < layerSize; i++)
            {
                for (int j = 0; j < segmentSize; j++)
                {
                    segIndexes[i, j] = -1;
                }
            }
        }
        /// <summary>
        /// Fills bounds with a grid of prefab 52 tiles, 1024 wide and 480 tall, adds prefab 62 at
        /// the centre and stretches that centre piece. For 2400 × 1850 the grid is (2 + 2) × (3 +
        /// 2) = 20 tiles.
        /// </summary>
        public void WareBackground()
        {
            int backWidth = 1024;
            int backHeight = 480;
            int numBack = bounds.Width / backWidth;
            int numBackNum = bounds.Height / backHeight;
            for (int i = 0; i < numBack + 2; i++)
            {
                for (int j = 0; j < numBackNum + 2; j++)
                {
                    AddPrefab(52, new Vector2(bounds.Left + i * backWidth, bounds.Top + backHeight * j));
                }
            }
            // Placed last, so afterwards segIndexes lists only this piece's slots.
            AddPrefab(62, new Vector2(bounds.Center.X, bounds.Center.Y));



            // Only the layer now in curLayer is scanned: the layer of the last segment of prefab
            // 62 that named one, or the earlier value if none did. segIndexes holds the slot
            // number itself, so idx equals i.
            for (int i = 0; i < segmentSize; i++)
            {
                int idx = segIndexes[curLayer, i];
                if (idx != -1)
                {
                    // Scale is bounds / 24 per axis, computed in integer math before conversion:
                    // 2400 × 1850 gives (100, 77).
                    mapSeg[curLayer, idx].SetScale(new Vector2(bounds.Width / 24, bounds.Height / 24));

                }
            }

        }
        /// <summary>
        /// Area 0 becomes an immediately running scene script covering the whole bounds, and area 2
        /// a 20-wide strip centred on the right edge that sends a touching player to a new 'boxra'
        /// stage at area 1.
        /// </summary>
        public void SetupBounds()
        {
            curLayer = 3;

            // Slots 1 and 2 get the commands; slot 0 keeps whatever string it already had.
            areas[0].SetArea(bounds);
            areas[0].SetFlag(0);
            areas[0].script[1] = ("setbounds");
            areas[0].script[2] = ("hardboundson");

            // Flag 1 runs only while a player is inside; 'exit boxra 1' has three tokens, so
            // outside arena mode Update takes its last branch and reads 'boxra' as the target map
            // and 1 as the target area.
            areas[2].SetArea(new Rectangle(bounds.Right - 10, bounds.Top, 20, bounds.Height));
            areas[2].SetFlag(1);
            areas[2].SetScript(0, ("exit boxra 1"));
        }
        /// <summary>
        /// Writes a flying enemy wave into area _area's script from slot 5 on: random squads, each
        /// costing its GetFlyingSquad value, until the total reaches spawnRankMax, each placed at a
        /// random point inside _bounds shrunk by the four buffers. Then it appends 'enemyloop'
        /// (hold until the field is clear), 'restorebounds' and, for pits, 'pitbounds', resets
        /// spawnRank and raises spawnRankMax by 3.
        /// </summary>
        public void GenerateFlyingSpawn(Rectangle _bounds, int _area, int _bufferLeft, int _bufferRight, int _bufferTop, int _bufferBottom, bool _pit)
        {
            // Incremented before each write, so the first squad lands in slot 5 and slots 0 to 4
            // stay free for setup commands such as setbounds.
            int scriptIdx = 4;


            while (spawnRank < spawnRankMax)
            {
                // The highest squad type drawn grows with the wave target and is capped at 8:
                // spawnRankMax 10 gives 7, and 12 gives 8.
                int selecta = spawnRankMax / 2 + 2;
                if (selecta > 8)
                    selecta = 8;
                int type = Rand.GetRandomInt(2, selecta);
                // Only types 0 to 6 have a cost in GetFlyingSquad; any other type adds 0 toward
                // spawnRankMax.
                spawnRank += GetFlyingSquad(type);
                scriptIdx++;
                int x = Rand.GetRandomInt(_bounds.Left + _bufferLeft, _bounds.Right - _bufferRight);
                int y = Rand.GetRandomInt(_bounds.Top + _bufferTop, _bounds.Bottom - _bufferBottom);
                // Builds a whole 'spawn' line: the prefix from GetEnemySpawnScript ends with a
                // space, so appending 'x y' gives six tokens. Type 2 maps to script index 1, so a
                // point (640, -900) gives 'spawn 1 0 0 640 -900'.
                areas[_area].script[scriptIdx] = (GetEnemySpawnScript(GetFlyingSquadScriptIndex(type)) + x.ToString() + " " + y.ToString());

            }

            // The closing commands follow directly after the last squad, so their slots depend on
            // how many squads were drawn.
            scriptIdx++;
            areas[_area].script[scriptIdx] = ("enemyloop");
            scriptIdx++;
            areas[_area].script[scriptIdx] = ("restorebounds");
            if (_pit)
            {
                scriptIdx++;
                areas[_area].script[scriptIdx] = ("pitbounds");
            }


            // Reset so the next wave starts counting from zero against the larger target.
            spawnRank = 0;
            spawnRankMax += 3;




        }
        /// <summary>
        /// Ground version of GenerateFlyingSpawn with its own squad tables, a type ceiling of 10
        /// and a +2 growth of spawnRankMax. When slot 28 is passed it continues at slot 0 of the
        /// next area, which it turns into a flag-0 terrain-layer area with the same rectangle; the
        /// closing commands go to slots 29 to 31 of the first area.
        /// </summary>
        public void GenerateGroundSpawn(Rectangle _bounds, int _area, int _bufferLeft, int _bufferRight, int _bufferTop, int _bufferBottom, bool _pit)
        {
            int scriptIdx = 4;
            // Area currently receiving squad lines; it moves past _area only when the slots run
            // out.
            int scriptArea = _area;


            while (spawnRank < spawnRankMax)
            {
                int selecta = spawnRankMax / 2 + 2;
                if (selecta > 10)
                    selecta = 10;
                int type = Rand.GetRandomInt(2, selecta);
                spawnRank += GetGroundSquad(type);
                scriptIdx++;
                // Slots 29 to 31 are kept for the closing commands of the first area, so squad
                // lines stop at 28. The next area is set to flag 0, so Update runs its lines on
                // every call without any trigger.
                if (scriptIdx > 28)
                {
                    scriptIdx = 0;
                    scriptArea++;
                    // Past area 31 there is nowhere left to write; the method returns without
                    // adding the closing commands and without resetting spawnRank or raising
                    // spawnRankMax.
                    if (scriptArea > 31)
                    { return; }
                    areas[scriptArea].SetFlag(0);
                    areas[scriptArea].SetLayer(TERRAIN);
                    areas[scriptArea].SetArea(areas[_area].GetArea());



                }

                int x;
                int y;

                x = Rand.GetRandomInt(_bounds.Left + _bufferLeft, _bounds.Right - _bufferRight);
                y = Rand.GetRandomInt(_bounds.Top + _bufferTop, _bounds.Bottom - _bufferBottom);
                // The point is drawn inside _bounds shrunk by the buffers, as in the flying
                // version.
                areas[scriptArea].script[scriptIdx] = (GetEnemySpawnScript(GetGroundSquadScriptIndex(type)) + x.ToString() + " " + y.ToString());

            }
            // Written to fixed slots of the first area, so a wave shorter than 24 squads leaves
            // the slots between its last squad and slot 29 as they were.
            areas[_area].script[29] = ("enemyloop");
            areas[_area].script[30] = ("restorebounds");
            if (_pit)
            {
                areas[_area].script[31] = ("pitbounds");
            }
            // Ground waves raise the target by 2, one less than flying waves.
            spawnRank = 0;
            spawnRankMax += 2;
        }
        /// <summary>
        /// Maps 0, 1 and 2 to 10, 15 and 20; any other value gives 0.
        /// </summary>
        public static int GetFlyingIndie(int _selecta)
        {
            switch (_selecta)
            {
                case 0:
                    return 10;
                case 1:
                    return 15;
                case 2:
                    return 20;
            }
            return 0;
        }


        /// <summary>
        /// Cost of a flying squad type, added to spawnRank; types 0 to 6 cost between 2 and 7, and
        /// any other type costs 0.
        /// </summary>
        public static int GetFlyingSquad(int _selecta)
        {
            switch (_selecta)
            {
                //2-Jake's
                case 0:
                    return 2;
                //2-Crosbow
                case 1:
                    return 3;
                //1-Gunner 1-Bott
                case 2:
                    return 3;
                //2-Slider
                case 3:
                    return 4;
                //1-Gunner 2-Bott
                case 4:
                    return 5;
                //1-Sail 1-Gunner
                case 5:
                    return 5;
                //2-Sail 5-bott
                case 6:
                    return 7;
            }
            return 0;
        }
        /// <summary>
        /// Cost of a ground squad type; it extends the flying table with types 7 to 9 at cost 6
        /// each and returns 0 for anything else.
        /// </summary>
        public static int GetGroundSquad(int _selecta)
        {
            switch (_selecta)
            {
                //2-Jake's
                case 0:
                    return 2;
                //2-Crosbow
                case 1:
                    return 3;
                //1-Gunner 1-Bott
                case 2:
                    return 3;
                //2-Slider
                case 3:
                    return 4;
                //1-Gunner 2-Bott
                case 4:
                    return 5;
                //1-Sail 1-Gunner
                case 5:
                    return 5;
                case 6:
                    return 7;
                case 7:
                    return 6;
                case 8:
                    return 6;
                case 9:
                    return 6;
            }
            return 0;
        }
        /// <summary>
        /// Turns a ground squad type into the case number passed to GetEnemySpawnScript; types
        /// outside 0 to 9 give 0.
        /// </summary>
        public static int GetGroundSquadScriptIndex(int _selecta)
        {
            switch (_selecta)
            {
                case 0:
                    return 36;
                case 1:
                    return 37;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 4;
                case 5:
                    return 22;
                case 6:
                    return 10;
                case 7:
                    return 15;
                case 8:
                    return 9;
                case 9:
                    return 39;
            }
            return 0;
        }
        /// <summary>
        /// Flying counterpart of GetGroundSquadScriptIndex covering types 0 to 7; any other type
        /// gives 0.
        /// </summary>
        public static int GetFlyingSquadScriptIndex(int _selecta)
        {
            switch (_selecta)
            {
                case 0:
                    return 36;
                case 1:
                    return 37;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 4;
                case 5:
                    return 22;
                case 6:
                    return 10;
                case 7:
                    return 39;
            }
            return 0;
        }
        public static int GetFlyingSpawn()
        {
            switch (spawnRank)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Returns the first four tokens of a 'spawn' script line, ending with a space so the
        /// caller can append 'x y'; Update passes tokens 1 to 3 straight to Game1.SpawnEnemy. Any
        /// number without a case, including negatives, falls back to the same text as case 0.
        /// </summary>
        public static string GetEnemySpawnScript(int _type)
        {
            switch (_type)
            {
                case 0:
                    return "spawn 1 0 0 ";
                case 1:
                    return "spawn 1 0 0 ";
                case 2:
                    return "spawn 1 1 0 ";
                case 3:
                    return "spawn 1 4 0 ";
                //up
                case 4:
                    return "spawn 1 0 83 ";
                case 5:
                    return "spawn 1 1 83 ";
                case 6:
                    return "spawn 1 5 0 ";
                //up
                case 7:
                    return "spawn 25 0 97 ";
                //side
                case 8:
                    return "spawn 25 4 96 ";
                case 9:
                    return "spawn 25 5 96 ";
                //Jake's
                case 10:
                    return "spawn 7 0 0 ";
                //crossbow
                case 11:
                    return "spawn 7 1 0 ";
                case 12:
                    return "spawn 7 2 0 ";
                //slider
                case 13:
                    return "spawn 28 0 0 ";
                case 14:
                    return "spawn 28 1 0 ";
                case 15:
                    return "spawn 28 3 0 ";
                //gunner
                case 16:
                    return "spawn 30 0 61 ";
                case 17:
                    return "spawn 30 1 0 ";
                case 18:
                    return "spawn 30 2 0 ";
                //sail
                case 19:
                    return "spawn 59 0 0 ";
                case 20:
                    return "spawn 59 1 0 ";
                case 21:
                    return "spawn 1 0 0 ";
                case 22:
                    return "spawn 6 0 0 ";
                //jake's
                case 23:
                    return "spawn 6 1 0 ";
                case 24:
                    return "spawn 29 0 0 ";
                case 25:
                    return "spawn 40 0 0 ";
                case 26:
                    return "spawn 49 0 0 ";
                case 27:
                    return "spawn 41 0 0 ";
                case 28:
                    return "spawn 2 0 157 ";
                case 29:
                    return "spawn 55 0 0 ";
                case 30:
                    return "spawn 1 6 0 ";
                case 31:
                    return "spawn 75 0 0 ";
                case 32:
                    return "spawn 75 1 0 ";
                case 33:
                    return "spawn 25 6 0 ";
                //train up
                case 34:
                    return "spawn 38 14 14 ";
                //train down
                case 35:
                    return "spawn 38 13 14 ";
                //wall bott
                case 36:
                    return "spawn 1 11 0 ";
                case 37:
                    return "spawn 1 11 83 ";
                //bott gunners
                case 38:
                    return "spawn 90 0 0 ";
                case 39:
                    return "spawn 90 1 0 ";



            }
            return "spawn 1 0 0 ";
        }

        /// <summary>
        /// Wires the areas of a generated pit stage into a chain: touching area 4 sets event
        /// trigger 5, which lets flag-2 area 5 run; area 5 locks bounds and camera to most of the
        /// stage and holds a flying wave, while area 3 along the bottom edge creates the pit
        /// object.
        /// </summary>
        public void SetupPitAction()
        {

            // Area 1 is a 400 × 40 touch strip across the top edge near the left; no script is
            // written to it here.
            areas[1].SetFlag(1);
            areas[1].SetArea(new Rectangle(bounds.Left + 240, bounds.Top - 20, 400, 40));

            areas[2].SetFlag(1);
            // Moves the exit strip that SetupBounds created and keeps its 'exit boxra 1' script,
            // so SetupBounds must run first. Its height grows with the stage: height 1850 gives
            // 120 + 4 × 200 = 920.
            areas[2].SetArea(new Rectangle(bounds.Right - 20, bounds.Top + 600, 40, 120 + (bounds.Height / 400) * 200));

            // Flag 0 runs at once: it trims the camera bounds and creates the pit object over the
            // 40-tall strip straddling the bottom edge.
            areas[3].SetFlag(0);
            areas[3].script[1] = ("pitbounds");
            areas[3].script[2] = ("pit");
            areas[3].SetArea(new Rectangle(bounds.Left, bounds.Bottom - 5, bounds.Width, 40));

            // Flag-2 areas test eventTriggers at their own index, so 'trigger 5 1' here starts
            // area 5.
            areas[4].SetFlag(1);
            areas[4].SetArea(new Rectangle(bounds.Left, bounds.Top + 500, bounds.Width, 300));
            areas[4].script[0] = ("trigger 5 1");

            // Area 5 spans the width less 800 on the right and starts 300 below the top; setup
            // commands sit in slots 0 to 2, slots 3 and 4 are not written here, and
            // GenerateFlyingSpawn begins at slot 5.
            areas[5].SetFlag(2);
            areas[5].SetArea(new Rectangle(bounds.Left, bounds.Top + 300, bounds.Width - 800, bounds.Height - 300));
            areas[5].script[0] = ("setbounds");
            areas[5].script[1] = ("hardboundson");
            areas[5].script[2] = ("pitbounds");
            // The wave uses area 5's rectangle with a 200 buffer on every side, and true appends a
            // final 'pitbounds' after 'restorebounds', trimming the camera again once the wave
            // ends.
            GenerateFlyingSpawn(areas[5].GetArea(), 5, 200, 200, 200, 200, true);

        }

        /// <summary>
        /// The Setup*Action wrappers differ only in generator and buffers, given as left, right,
        /// top and bottom insets: this one keeps spawns 100 from the left, 50 from the right, 125
        /// from the top and 75 from the bottom of the area.
        /// </summary>
        public void SetupLobbyAction(int _area)
        {
            GenerateFlyingSpawn(areas[_area].GetArea(), _area, 100, 50, 125, 75, false);
        }
        /// <summary>
        /// Ground wave with 50 on both sides, 200 off the top and 100 off the bottom.
        /// </summary>
        public void SetupEnArAction(int _area)
        {
            GenerateGroundSpawn(areas[_area].GetArea(), _area, 50, 50, 200, 100, false); ;
        }
        public void SetupSplitArAction(int _area)
        {
            GenerateGroundSpawn(areas[_area].GetArea(), _area, 50, 50, 200, 100, false);
        }
        /// <summary>
        /// Insets of 10 at the top and 50 at the bottom only; spawns may reach the left and right
        /// edges.
        /// </summary>
        public void SetupBalArAction(int _area)
        {
            GenerateGroundSpawn(areas[_area].GetArea(), _area, 0, 0, 10, 50, false);
        }
        public void SetupClimbArAction(int _area)
        {
            GenerateGroundSpawn(areas[_area].GetArea(), _area, 0, 0, 10, 50, false);
        }
        /// <summary>
        /// No insets, so spawn points can fall anywhere inside the area rectangle.
        /// </summary>
        public void SetupFlyAction(int _area)
        {

            GenerateFlyingSpawn(areas[_area].GetArea(), _area, 0, 0, 0, 0, false);
        }
        /// <summary>
        /// Like SetupFlyAction, but the wave also ends with 'pitbounds'.
        /// </summary>
        public void SetupPitFlyAction(int _area)
        {

            GenerateFlyingSpawn(areas[_area].GetArea(), _area, 0, 0, 0, 0, true);
        }
        public void SetupGroundAction(int _area)
        {

            GenerateGroundSpawn(areas[_area].GetArea(), _area, 0, 0, 0, 0, false);
        }


        /// <summary>
        /// The bottom inset of 400 keeps this wave in the upper part of the area, and it also ends
        /// with 'pitbounds'.
        /// </summary>
        public void SetupHiArAction(int _area)
        {
            GenerateFlyingSpawn(areas[_area].GetArea(), _area, 75, 75, 25, 400, true);
        }
        public void SetupSkyArAction(int _area)
        {
            GenerateFlyingSpawn(areas[_area].GetArea(), _area, 50, 50, 75, 100, false);
        }
        public void SetupGalArAction(int _area)
        {
            GenerateFlyingSpawn(areas[_area].GetArea(), _area, 75, 75, 75, 50, false);
        }
        /// <summary>
        /// Lays a ceiling at fixed heights: for each 512-wide column from x 0 it may place one
        /// random prefab at y -1344 and always places two prefab 7 pieces at the column x plus and
        /// minus 128, y -1248. The parameter shadows the static bounds field, and only its width is
        /// used, so positions start at 0 rather than bounds.Left.
        /// </summary>
        public void ContainerCeiling(Rectangle bounds)
        {
            curLayer = TERRAIN;
            // Two extra columns cover the remainder: width 4375 gives 8 + 2 = 10 columns.
            int width = bounds.Width / 512 + 2;
            for (int k = 0; k < width; k++)
            {


                int index = Rand.GetRandomInt(0, 3);
                // The top piece is placed only when this second draw is below 4.
                if (Rand.GetRandomInt(0, 5) < 4)
                {
                    AddPrefab(index, new Vector2(k * 512, -1280 - 64));
                }
                // i = 0 puts the piece at the column x + 128, i = 1 at the column x - 128.
                for (int i = 0; i < (2); i++)
                {
                    AddPrefab(7, new Vector2(k * 512 - (i) * 512 / 2 + 128, -1280 + 32));
                }
            }

        }
        /// <summary>
        /// Builds one stack of boxes per 320-wide column, each level 160 higher than the one below,
        /// then spans bridges from a stack over the shorter stacks that follow it, and puts the
        /// player start on the first stack.
        /// </summary>
        public void YardBoxes(Rectangle bounds)
        {
            int boxLength = 320;
            int boxWidth = 160;
            curLayer = TERRAIN;
            int width = Rand.GetRandomInt(3, 3 + bounds.Width / 1250);
            // Column count used for the layout: width 3750 gives 3750 / 320 + 2 = 13 stacks,
            // starting at x 0.
            width = bounds.Width / boxLength + 2;
            int[] sizes = new int[width];

            for (int k = 0; k < width; k++)
            {
                // len is the number of levels in this column and is kept in sizes for the bridge
                // pass and the start position.
                int len = Rand.GetRandomInt(1, 7);
                int shift = 0;
                // Stacks of three or more get a special pair of levels: level shift holds two
                // prefab 39 pieces and the level above it a prefab from the 35 range; all other
                // levels come from the 32 range.
                if (len >= 3)
                    shift = Rand.GetRandomInt(1, len - 1);
                sizes[k] = len;
                for (int i = 0; i < len; i++)
                {
                    if (len >= 3)
                    {
                        if (i == shift)
                        {
                            for (int j = 0; j < (2); j++)
                            {
                                // j = 0 and 1 put the pair at the column x - 96 and + 96 (64 -
                                // 160, then 192 further).
                                AddPrefab(39, new Vector2(64 + (k * boxLength - (boxLength / 2) + (j) * (boxLength / 2 + 32)), (595 - 28) + i * -boxWidth));
                            }
                        }
                        else if (i == shift + 1)
                        {
                            curLayer = TERRAIN;
                            int bIndex = Rand.GetRandomInt(35, 38);
                            AddPrefab(bIndex, new Vector2(k * boxLength, (595 - 127) + i * -boxWidth));
                        }
                        else
                        {
                            curLayer = TERRAIN;
                            int bIndex = Rand.GetRandomInt(32, 35);
                            AddPrefab(bIndex, new Vector2(k * boxLength, (595 - 147) + i * -boxWidth));
                        }
                    }
                    else
                    {
                        curLayer = TERRAIN;
                        int bIndex = Rand.GetRandomInt(32, 35);
                        AddPrefab(bIndex, new Vector2(k * boxLength, (595 - 147) + i * -boxWidth));
                    }
                }
                
            }
            // The start sits 45 in from the left, above the first stack: bounds bottom 500 and a
            // 2-level first stack give y = 2 × -160 + 500 - 20 = 160.
            Game1.startingPosition = new Vector2(bounds.Left+45, sizes[0] * -boxWidth + bounds.Bottom-20);

            // For each column whose right neighbour is shorter, most of the time bridges across to
            // the next column that is at least as tall, at the height of column i.
            for (int i = 0; i < (sizes.Length - 1); i++)
            {
                if ((sizes[i + 1] < sizes[i]) && Rand.GetRandomInt(0, 3) > 0)
                {
                    int block = 1;
                    // block counts the shorter columns between i and the first column not shorter
                    // than sizes[i]; if every remaining column is shorter, the loop ends without
                    // placing anything. With sizes {4, 2, 1, 5}, i = 0 gives block 2, and the
                    // bridge spans columns 1 and 2.
                    for (int j = i + 1; j < (sizes.Length - 1); j++)
                    {
                        if ((sizes[j + 1] < sizes[i]))
                        {
                            block++;
                        }
                        else
                        {
                            // Each bridged column gets a prefab 40 deck at x (i + 1 + k) × 320
                            // with two prefab 38 pieces 80 either side; in the example the decks
                            // go at x 320 and 640.
                            for (int k = 0; k < (block); k++)
                            {
                                AddPrefab(40, new Vector2((i + 1) * boxLength + (k) * boxLength, (595 - 147) + sizes[i] * -boxWidth + 113));
                                for (int w = 0; w < 2; w++)
                                {
                                    AddPrefab(38, new Vector2((i + 1) * boxLength + (k) * boxLength - (w) * boxLength / 2 + boxLength / 4, (595 - 59) + sizes[i] * -boxWidth));
                                }
                            }
                            // End pieces (prefab 28) go half a column before the first bridged
                            // column and half a column before the column after the last: x 160 and
                            // 800 in the example.
                            for (int r = 0; r < (2); r++)
                            {
                                AddPrefab(28, new Vector2((i + 1) * boxLength + ((r) * (block) * boxLength) - (boxLength / 2), (595 - 35) + sizes[i] * -boxWidth));
                            }
                            // Stops at the first column that is not shorter, so each i places at
                            // most one bridge.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same layout as YardBoxes with 512-wide columns, 224-unit levels and prefabs 0 to 2, and
        /// a bridge pass built from prefabs 12, 10 and 28; it does not set the player start.
        /// </summary>
        public void YardContainers(Rectangle bounds)
        {
            curLayer = TERRAIN;
            int width = Rand.GetRandomInt(3, 3 + bounds.Width / 1250);
            width = bounds.Width / 512 + 2;
            int[] sizes = new int[width];

            // Levels rise by 224 from y 448 (595 - 147): a 3-level column has pieces at 448, 224
            // and 0.
            for (int k = 0; k < width; k++)
            {
                int len = Rand.GetRandomInt(1, 7);
                int shift = 0;
                if (len >= 3)
                    shift = Rand.GetRandomInt(1, len - 1);
                sizes[k] = len;
                for (int i = 0; i < len; i++)
                {
                    if (len >= 30)
                    {
                        if (i == shift)
                        {
                            for (int j = 0; j < (2); j++)
                            {
                                AddPrefab(11, new Vector2(64 + (k * 512 + (j) * 320 - 224), (595 - 28) + i * -224));
                            }
                        }
                        else if (i == shift + 1)
                        {
                            curLayer = TERRAIN;
                            int bIndex = Rand.GetRandomInt(24, 27);
                            AddPrefab(bIndex, new Vector2(k * 512, (595 - 127) + i * -224));
                        }
                        else
                        {
                            curLayer = TERRAIN;
                            int bIndex = Rand.GetRandomInt(0, 3);
                            AddPrefab(bIndex, new Vector2(k * 512, (595 - 147) + i * -224));
                        }
                    }
                    else
                    {
                        curLayer = TERRAIN;
                        int bIndex = Rand.GetRandomInt(0, 3);
                        AddPrefab(bIndex, new Vector2(k * 512, (595 - 147) + i * -224));
                    }
                }
                
            }
            // Same bridge search as YardBoxes, scaled to 512-wide columns; the side pieces sit 128
            // either side of each deck.
            for (int i = 0; i < (sizes.Length - 1); i++)
            {
                if ((sizes[i + 1] < sizes[i]) && Rand.GetRandomInt(0, 3) > -1)
                {
                    int block = 1;
                    for (int j = i + 1; j < (sizes.Length - 1); j++)
                    {
                        if ((sizes[j + 1] < sizes[i]))
                        {
                            block++;
                        }
                        else
                        {
                            for (int k = 0; k < (block); k++)
                            {
                                AddPrefab(12, new Vector2((i + 1) * 512 + (k) * 512, (595 - 147) + sizes[i] * -224 + 145));
                                for (int w = 0; w < 2; w++)
                                {
                                    AddPrefab(10, new Vector2((i + 1) * 512 + (k) * 512 - (w) * 512 / 2 + 128, 595 - 40 + sizes[i] * -224));
                                }
                            }
                            for (int r = 0; r < 2; r++)
                            {
                                AddPrefab(28, new Vector2((i + 1) * 512 + ((r) * (block) * 512) - 256, 595 - 2 + sizes[i] * -224));
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places one row of background trees on layer 0 and one on layer 1, each spread across the
        /// width from x 0; the 'rand' and 'boxraOLD' commands call it twice, which gives two rows
        /// per layer.
        /// </summary>
        public void BackgroundTrees1(Rectangle bounds)
        {
            for (int j = 0; j < 2; j++)
            {
                // Prefab segments that name their own layer still go there and leave curLayer
                // changed.
                curLayer = j;
                int width = Rand.GetRandomInt(5, 12);
                // Spacing is width divided by the random count, with count + 1 trees so both ends
                // are covered: width 4000 and count 8 give spacing 500 and trees from x 0 to 4000.
                int treeWidth = bounds.Width / width;
                for (int i = 0; i < width + 1; i++)
                {
                    // Base y is bounds.Bottom - 400; index 4 adds 150, index 5 adds 300, index 6
                    // subtracts 100 and index 3 keeps the base.
                    int index = Rand.GetRandomInt(3, 7);
                    int heightOffSet = 0;
                    if (index == 4)
                        heightOffSet = 150;
                    if (index == 5)
                        heightOffSet = 300;
                    if (index == 6)
                        heightOffSet = -100;
                    // Moves each tree by up to a third of the spacing either way.
                    int offSetX = Rand.GetRandomInt(-treeWidth / 3, treeWidth / 3);
                    int flip = Rand.GetRandomInt(0, 2);

                    AddPrefab(index, new Vector2(i * treeWidth + offSetX, bounds.Bottom - 400 + heightOffSet));
                    float rot = Rand.GetRandomFloat(-.25f, .25f);
                    Vector2 scale = Rand.GetRandomVector2(.95f, 1.05f, .85f, 1.05f);
                }
               
            }
        }
       
        /// <summary>
        /// Copies the segments of a prefab into free map segments of their layer,
        /// offset by the given location. Segments without a layer of their own
        /// use the current layer.
        /// </summary>
        /// <param name="_type">prefab index</param>
        /// <param name="_loc">offset added to each segment location</param>
        public void AddPrefab(int _type, Vector2 _loc)
        {
            // Cleared on every call so that afterwards segIndexes describes only the slots this
            // call filled.
            ResetIndexes();
            
            // A prefab the file marked empty is null and places nothing; _type must still lie
            // within 0 to 255.
            if (preFabs[_type] != null)
            {
                // Loops up to size, the count of records present, reading the segment array by the
                // same index.
                for (int i = 0; i < preFabs[_type].size; i++)
                {
                    if (preFabs[_type].segments[i] != null)
                    {
                        // A segment with its own layer both uses it and makes it the new curLayer,
                        // so later segments without a layer, in this and following calls, follow
                        // it.
                        int layer = preFabs[_type].segments[i].GetLayer();
                        if (layer != -1)
                        {
                            curLayer = layer;
                        }
                        if (layer == -1)
                        {
                            layer = curLayer;
                        }

                        // First fit: the segment takes the lowest inactive slot of its layer; when
                        // all 128 slots are active it is dropped without notice.
                        for (int j = 0; j < segmentSize; j++)
                        {
                            if (!mapSeg[layer, j].active)
                            {
                                mapSeg[layer, j].Activate();
                                mapSeg[layer, j].SetDefIdx(preFabs[_type].segments[i].GetDefIdx());
                                mapSeg[layer, j].SetFlag(preFabs[_type].segments[i].GetFlag());
                                mapSeg[layer, j].SetTileSet(preFabs[_type].segments[i].GetTileSet());
                                mapSeg[layer, j].SetRot(preFabs[_type].segments[i].GetRot());
                                mapSeg[layer, j].SetFacing(preFabs[_type].segments[i].GetFacing());
                                mapSeg[layer, j].SetColor(preFabs[_type].segments[i].GetColor());
                                mapSeg[layer, j].SetSource(preFabs[_type].segments[i].GetSource());
                                mapSeg[layer, j].SetHitBox(preFabs[_type].segments[i].GetHitBox());
                                mapSeg[layer, j].SetScale(preFabs[_type].segments[i].GetScale());
                                // The prefab stores positions relative to its origin; adding _loc
                                // places the piece in the world.
                                mapSeg[layer, j].SetLoc(preFabs[_type].segments[i].GetLoc() + _loc);
                                // Must follow SetLoc: it turns a flag-1 hitbox into world space
                                // using the new location, or converts a flagged segment into a
                                // game object and frees the slot again.
                                SetSegmentBox(layer, j);
                                // Record kept for WareBackground, which rescales the pieces of the
                                // prefab it placed last.
                                segIndexes[layer, j] = j;
                                break;
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Reads the prefab table from Content/Data/prefabs.awx. The reader expects 256 prefab
        /// records, each starting with an int that is -1 for an empty entry, otherwise followed by
        /// a bool, an int index and 128 segment records. Each segment record starts with an int
        /// that is -1 for an empty slot, otherwise it holds defIdx, flag, tile set, rotation,
        /// facing, RGBA colour bytes, source and hitbox rectangles, scale, location and layer.
        /// </summary>
        public void ReadPreFabs()
        {

            // The path is opened relative to the working directory, not through the content
            // manager.
            System.IO.BinaryReader read = new System.IO.BinaryReader(System.IO.File.Open("Content/Data/" + "prefabs.awx", System.IO.FileMode.Open, System.IO.FileAccess.Read));
            for (int i = 0; i < preFabSize; i++)
            {
                // Only compared with -1; any other value means a record follows.
                int multi = read.ReadInt32();
                if (multi == -1)
                {
                    preFabs[i] = null;
                }
                else
                {
                    preFabs[i] = new Prefab();
                    preFabs[i].multi = read.ReadBoolean();
                    preFabs[i].index = read.ReadInt32();
                    int size = 0;
                    for (int j = 0; j < segmentSize; j++)
                    {
                        // Marker for the segment slot; the stored defIdx is the next int, not this
                        // one.
                        int defIdx = read.ReadInt32();
                        if (defIdx != -1)
                        {
                            size++;
                            preFabs[i].segments[j] = new MapSegment();
                            preFabs[i].segments[j].SetDefIdx(read.ReadInt32());
                            preFabs[i].segments[j].SetFlag(read.ReadInt32());
                            preFabs[i].segments[j].SetTileSet(read.ReadInt32());
                            // Tile set 2 has no texture in LoadTextures, and prefab segments that
                            // name it are moved to 3.
                            if (preFabs[i].segments[j].GetTileSet() == 2)
                            {
                                preFabs[i].segments[j].SetTileSet(3);
                            }
                            preFabs[i].segments[j].SetRot(read.ReadSingle());
                            preFabs[i].segments[j].SetFacing(read.ReadBoolean());

                            // C# evaluates arguments left to right, so the four bytes are taken in
                            // file order as red, green, blue and alpha; the same holds for the
                            // rectangles and vectors below.
                            preFabs[i].segments[j].SetColor(new Color(read.ReadByte(), read.ReadByte(), read.ReadByte(), read.ReadByte()));
                            preFabs[i].segments[j].SetSource(new Rectangle(read.ReadInt32(), read.ReadInt32(), read.ReadInt32(), read.ReadInt32()));
                            preFabs[i].segments[j].SetHitBox(new Rectangle(read.ReadInt32(), read.ReadInt32(), read.ReadInt32(), read.ReadInt32()));
                            preFabs[i].segments[j].SetScale(new Vector2(read.ReadSingle(), read.ReadSingle()));
                            preFabs[i].segments[j].SetLoc(new Vector2(read.ReadSingle(), read.ReadSingle()));
                            preFabs[i].segments[j].SetLayer(read.ReadInt32());
                        }
                        else
                        {
                            preFabs[i].segments[j] = null;
                        }
                    }
                    // size counts the records present, not the index of the last one.
                    preFabs[i].size = size;
                }


            }

            read.Close();
        }
        /// <summary>
        /// Post-processes one placed segment. Flag-1 hitboxes are stored relative to the sprite's
        /// top-left and are shifted into world space around the centre location: hitbox X 10,
        /// location X 500 and source width 200 give 10 + 500 - 100 = 410. Segments with a flag
        /// above 1, except 11, become game object 26 carrying the flag, layer and slot, and their
        /// map slot is freed.
        /// </summary>
        public void SetSegmentBox(int l, int i)
        {
            //a flatform boundaries originate from their center
            //make sure to adjust item segment hitboxes to copy this
            if (mapSeg[l, i] != null && mapSeg[l, i].GetFlag() == 1)
            {

                mapSeg[l, i].SetHitBox(new Rectangle(mapSeg[l, i].GetHitBox().X + (int)mapSeg[l, i].GetLoc().X - mapSeg[l, i].GetSource().Width / 2, mapSeg[l, i].GetHitBox().Y + (int)mapSeg[l, i].GetLoc().Y - mapSeg[l, i].GetSource().Height / 2, mapSeg[l, i].GetHitBox().Width, mapSeg[l, i].GetHitBox().Height));


            }
            // Runs for every flag above 1 except 11; flag-11 segments stay drawn segments that
            // Draw hides during a map flash.
            if (mapSeg[l, i].GetFlag() > 1 && mapSeg[l, i].GetFlag() != 11)
            {
                Game1.GetNewObject(26, 0, mapSeg[l, i].GetLoc(), mapSeg[l, i].GetFlag(), 0, l, i, -1, -1);
                mapSeg[l, i].DeActivate();
            }
        }


        /// <summary>
        /// Loads a saved map from Content/Data/&lt;folder&gt;//&lt;path&gt;.zmx into the areas, the
        /// segment grid, the start position, the stage number and the music, then opens the play
        /// bounds to a very large rectangle until a 'setbounds' line narrows them. Any exception is
        /// swallowed, and whatever was read up to that point stays in place.
        /// </summary>
        public void Read()
        {
            Game1.cameraType = 0;
            Game1.targetZoom = .9f;


            try
            {
                System.IO.BinaryReader read = new System.IO.BinaryReader(System.IO.File.Open("Content/Data/" + folder + "//" + path + ".zmx", System.IO.FileMode.Open, System.IO.FileAccess.Read));


                // Area records mirror prefab records: an int of -1 turns the area off, otherwise
                // the rectangle, layer, flag, trigger, location and exactly script.Length strings
                // follow.
                for (int j = 0; j < areas.Length; j++)
                {
                    int flag = read.ReadInt32();
                    if (flag == -1)
                    {
                        // Only the flag changes, so the old rectangle and scripts remain while
                        // Update skips the area.
                        areas[j].flag = -1;
                    }
                    else
                    {
                        areas[j].Initialize();
                        areas[j].SetArea(new Rectangle(read.ReadInt32(), read.ReadInt32(), read.ReadInt32(), read.ReadInt32()));
                        areas[j].SetLayer(read.ReadInt32());
                        areas[j].SetFlag(read.ReadInt32());
                        areas[j].SetTrigger(read.ReadInt32());
                        areas[j].SetLoc(new Vector2(read.ReadSingle(), read.ReadSingle()));
                        for (int i = 0; i < areas[j].script.Length; i++)
                        {
                            areas[j].SetScript(i, read.ReadString());
                        }
                    }
                }

                // Then 4 × 128 segment records in layer order; here the leading int is the defIdx
                // itself, and no layer field is stored because the record's position gives the
                // layer.
                for (int k = 0; k < layerSize; k++)
                {
                    for (int cnt = 0; cnt < segmentSize; cnt++)
                    {
                        // Cleared first, so a slot marked -1 ends inactive whatever it held
                        // before.
                        mapSeg[k, cnt].DeActivate();

                        int defIdx = read.ReadInt32();
                        if (defIdx == -1)
                        {
                            mapSeg[k, cnt].DeActivate();
                        }
                        else
                        {
                            mapSeg[k, cnt].Activate();
                            mapSeg[k, cnt].SetDefIdx(defIdx);
                            mapSeg[k, cnt].SetFlag(read.ReadInt32());
                            mapSeg[k, cnt].SetTileSet(read.ReadInt32());
                            mapSeg[k, cnt].SetRot(read.ReadSingle());
                            mapSeg[k, cnt].SetFacing(read.ReadBoolean());

                            mapSeg[k, cnt].SetColor(new Color(read.ReadByte(), read.ReadByte(), read.ReadByte(), read.ReadByte()));
                            mapSeg[k, cnt].SetSource(new Rectangle(read.ReadInt32(), read.ReadInt32(), read.ReadInt32(), read.ReadInt32()));
                            mapSeg[k, cnt].SetHitBox(new Rectangle(read.ReadInt32(), read.ReadInt32(), read.ReadInt32(), read.ReadInt32()));
                            mapSeg[k, cnt].SetScale(new Vector2(read.ReadSingle(), read.ReadSingle()));
                            mapSeg[k, cnt].SetLoc(new Vector2(read.ReadSingle(), read.ReadSingle()));

                            //a flatform boundaries originate from their center
                            //make sure to adjust item segment hitboxes to copy this
                            if (mapSeg[k, cnt] != null && mapSeg[k, cnt].GetFlag() == 1)
                            {

                                mapSeg[k, cnt].SetHitBox(new Rectangle(mapSeg[k, cnt].GetHitBox().X + (int)mapSeg[k, cnt].GetLoc().X - mapSeg[k, cnt].GetSource().Width / 2, mapSeg[k, cnt].GetHitBox().Y + (int)mapSeg[k, cnt].GetLoc().Y - mapSeg[k, cnt].GetSource().Height / 2, mapSeg[k, cnt].GetHitBox().Width, mapSeg[k, cnt].GetHitBox().Height));


                            }
                            // Same conversion as SetSegmentBox, except that when Menu.type is 3
                            // flagged segments stay segments instead of becoming objects.
                            if (mapSeg[k, cnt].GetFlag() > 1 && mapSeg[k, cnt].GetFlag() != 11 && Menu.type != 3)
                            {
                                Game1.GetNewObject(26, 0, mapSeg[k, cnt].GetLoc(), mapSeg[k, cnt].GetFlag(), 0, k, cnt, -1, -1);
                                mapSeg[k, cnt].DeActivate();
                            }
                        }
                    }
                }

                // Every event trigger starts false for the new map.
                for (int k = 0; k < eventTriggers.Length; k++)
                {
                    eventTriggers[k] = false;
                }
                Game1.startingPosition = new Vector2(read.ReadSingle(), read.ReadSingle());
                // The file stores the stage one higher than the value kept in Game1.stage.
                Game1.stage = read.ReadInt32()-1;
                Game1.currentMusic = read.ReadByte();
                read.Close();
                Game1.cameraType = 0;
                // Bounds start as a 1,000,000-unit square from (-30000, -30000), so movement is
                // unconfined until a script sets tighter bounds.
                Game1.currentBounds = new Rectangle(-30000, -30000, 1000000, 1000000);
                Game1.cameraBounds = Game1.currentBounds;
                Game1.arenaBounds = Game1.currentBounds;

            }
            catch { }
        }
        /// <summary>
        /// Loads maps1 to maps20 into slots 0 to 19, except slots 2, 4, 11, 13, 15 and 19, which
        /// stay null, so no drawn segment may use those tile sets.
        /// </summary>
        internal static void LoadTextures(ContentManager content)
        {
            for (int i = 0; i < sourceTex.Length; i++)
            {
                if (i != 2 && i != 11 && i != 13 && i != 19 && i != 15 && i != 4)
                    sourceTex[i] = content.Load<Texture2D>("Sprites\\Maps\\" + "maps" + (i + 1));
            }
        }
        public static Texture2D GetMapTexture(int _index)
        {
            return sourceTex[_index];
        }
        /// <summary>
        /// Counts non-null slots, not active ones; since the constructor fills every slot, this
        /// gives 128 for any layer.
        /// </summary>
        public int GetLayerSize(int _layer)
        {
            int size = 0;
            for (int i = 0; i < segmentSize; i++)
            {
                if (mapSeg[_layer, i] != null)
                {
                    size++;
                }
            }
            return size;
        }
        public Vector2 GetSegLoc(int l, int i)
        {
            return mapSeg[l, i].GetLoc();
        }
        public Vector2 GetSegScale(int l, int i)
        {
            return mapSeg[l, i].GetScale();
        }
        /// <summary>
        /// Returns -1 for an inactive slot, so callers can tell empty slots apart from real
        /// definition indexes.
        /// </summary>
        public int GetSegIdx(int l, int i)
        {

            if (!mapSeg[l, i].active) { return -1; }
            return mapSeg[l, i].GetDefIdx();
        }
        public void SetSegLoc(int l, int i, Vector2 loc)
        {
            mapSeg[l, i].SetLoc(loc);
        }
        
        /// <summary>
        /// Stores the centre of area _area as the respawn point, copies every area's scriptFrame
        /// and every event trigger, saves the score and records three bound rectangles. Update
        /// calls this before its trailing scriptFrame++, so the saved frame of the calling area
        /// still points at its 'checkpoint' line, and after a restore that line runs again.
        /// </summary>
        public void SetCheckpoint(int _area)
        {
            checkpoint.position = new Vector2(areas[_area].area.Center.X, areas[_area].area.Center.Y);
            // One loop covers both arrays, which relies on eventTriggers and checkpoint.triggers
            // having at least areas.Length entries.
            for (int i = 0; i < areas.Length; i++)
            {
                // Fresh Area objects hold only the copied frame; rectangles, flags and scripts are
                // not saved.
                checkpoint.areas[i] = new Area();
                checkpoint.areas[i].scriptFrame = areas[i].scriptFrame;
                checkpoint.triggers[i] = eventTriggers[i];



            }
            // The score is saved every time a checkpoint is reached.
            Game1.SaveScore();
            checkpoint.cameraBounds = Game1.cameraBounds;
            checkpoint.currentBounds = Game1.currentBounds;
            checkpoint.prevBounds = Game1.prevBounds;
            checkpoint.active = true;
        }
        /// <summary>
        /// Puts players at the saved point and rewinds each area's scriptFrame and each trigger;
        /// area flags, wait counters and bucket state keep their current values, and arenaBounds
        /// and stageBounds are not restored.
        /// </summary>
        public void RestoreCheckpoint()
        {
            Game1.SetPlayersPositions(checkpoint.position);
            for (int i = 0; i < areas.Length; i++)
            {
                areas[i].scriptFrame = checkpoint.areas[i].scriptFrame;
                eventTriggers[i] = checkpoint.triggers[i];
            }
            Game1.currentBounds = checkpoint.currentBounds;
            Game1.prevBounds = checkpoint.prevBounds;
            Game1.cameraBounds = checkpoint.cameraBounds;


        }
        /// <summary>
        /// Swaps only the definition index and location of two slots on layer l; flag, tile set,
        /// source, hitbox, scale and the other properties stay with their slots.
        /// </summary>
        public void SwapSegs(int l, int i, int n)
        {
            MapSegment temp = new MapSegment();
            if (mapSeg[l, i] != null && mapSeg[l, n] != null)
            {
                temp.SetDefIdx(mapSeg[l, i].GetDefIdx());
                temp.SetLoc(mapSeg[l, i].GetLoc());
                temp.SetDefIdx(mapSeg[l, i].GetDefIdx());
                temp.SetLoc(mapSeg[l, i].GetLoc());

                mapSeg[l, i].SetDefIdx(mapSeg[l, n].GetDefIdx());
                mapSeg[l, i].SetLoc(mapSeg[l, n].GetLoc());

                mapSeg[l, n].SetDefIdx(temp.GetDefIdx());
                mapSeg[l, n].SetLoc(temp.GetLoc());
            }
        }
       

        /// <summary>
        /// Advances the three scroll counters by autoScrollSpeed. With the defaults, autoScroll
        /// steps 0, 20 … 620 and wraps to 0 on reaching 640, while autoScroll2 wraps only after
        /// passing 10240 (at 10260) and autoScroll3 after passing 20480.
        /// </summary>
        public void UpdateAutoScroll()
        {
            autoScroll += autoScrollSpeed;
            if (autoScroll >= autoScrollMax)
            {
                autoScroll = 0;
            }
            autoScroll2 += autoScrollSpeed;
            if (autoScroll2 > autoScrollMax * 16)
            {
                autoScroll2 = 0;
            }
            autoScroll3 += (autoScrollSpeed);
            if (autoScroll3 > autoScrollMax * 32)
            {
                autoScroll3 = 0;
            }
        }
        /// <summary>
        /// Deactivates every slot without clearing its stored data; the generation commands call
        /// this before building a new layout.
        /// </summary>
        public static void ResetSegments()
        {
            for (int i = 0; i < layerSize; i++)
            {
                for (int j = 0; j < segmentSize; j++)
                {
                    mapSeg[i, j].DeActivate();
                }
            }
        }

        /// <summary>
        /// Rewinds every area script to its first line.
        /// </summary>
        public void ResetScriptFrame()
        {
            for (int j = 0; j < areas.Length; j++)
            {
                if (areas[j] != null)
                {
                    areas[j].scriptFrame = 0;
                }
            }
        }
        /// <summary>
        /// Runs at most one script line per area on each call. An area runs when its flag is not
        /// -1, its frame is inside the script and its flag condition holds: 0 and 3 always, 1 while
        /// a player touches its rectangle, 2 while its event trigger is set, with 1 and 2 also held
        /// off by Game1.blockTriggers. After a command, scriptFrame++ moves on; commands that
        /// subtract one repeat on the next call, and those that add one skip the next line.
        /// </summary>
        public void Update()
        {
            // A global pause: no area advances until it reaches 0.
            if (scriptWait > 0)
            {
                scriptWait--;
                return;
            }
            // Scripts also stop entirely while Game1.specialKO is set.
            if (Game1.specialKO) { return; }
            for (int i = 0; i < areas.Length; i++)
            {
                // A frame past the last slot ends the area's script without changing its flag.
                if (areas[i].GetFlag() != -1 && areas[i].scriptFrame < areas[i].script.Length)
                {
                    if (areas[i].flag == 0 ||//hard scene scripts
                        (areas[i].flag == 1 && Game1.GetPlayerTrigger(areas[i].area) != -1 && !Game1.blockTriggers)  || //hard playerintouch scripts
                        (areas[i].flag == 2 && eventTriggers[i] && !Game1.blockTriggers) ||//custom triggered events
                        (areas[i].flag == 3) //persistant events)
                        )
                    {
                        // Tokens are separated by single spaces; an empty line splits to one empty
                        // token, matches no case and is passed over. Commands that read numbers
                        // throw when their tokens are missing or not numeric.
                        string[] script = areas[i].script[areas[i].scriptFrame].Split(' ');
                        switch (script[0])
                        {
                            case "groundaction":
                                SetupGroundAction(i);
                                break;
                            case "pitflyaction":
                                SetupPitFlyAction(i);
                                break;
                            case "flyaction":
                                SetupFlyAction(i);
                                break;
                            case "climbaraction":
                                SetupClimbArAction(i);
                                break;
                            case "balaraction":
                                SetupBalArAction(i);
                                break;
                            case "splitaraction":
                                SetupSplitArAction(i);
                                break;
                            case "enaraction":
                                SetupEnArAction(i);
                                break;
                            case "galaraction":
                                SetupGalArAction(i);
                                break;
                            case "skaraction":
                                SetupSkyArAction(i);
                                break;
                            case "hiaraction":
                                SetupHiArAction(i);
                                break;
                            case "lobbyaction":
                                SetupLobbyAction(i);
                                break;
                            // Regenerates the stage in place: clears all segments, picks bounds
                            // 2400 wide and 1850 plus a random multiple of 125 tall, lays
                            // background, pit and platforms, then writes the area scripts.
                            // SetupBounds must come before SetupPitAction, which moves the exit
                            // area that SetupBounds scripted.
                            case "boxra":
                                {
                                    ResetSegments();
                                    bounds = new Rectangle(0, -2000, 2400, 1850 + Rand.GetRandomInt(0, 6) * 125);

                                    WareBackground();
                                    WarePit();
                                    WarePlatforms();
                                    SetupBounds();
                                    SetupPitAction();
                                }
                                break;
                            case "boxrawareHall":
                                {
                                    ResetSegments();
                                    // Hall length grows in 1000-unit steps and height in 30-unit
                                    // steps from 2500 × 750.
                                    bounds = new Rectangle(0, -2000, 2500 + Rand.GetRandomInt(0, 6) * 1000, 750 + Rand.GetRandomInt(0, 3) * 30);

                                    WareBackground();
                                    WareGround();
                                    WareSplitHallPlatform();
                                    SetupBounds();
                                }
                                break;
                            case "boxraOLD":
                                {
                                    ResetSegments();
                                    // Both tree-and-stack layouts use a 1780-tall field from y
                                    // -1280 and a width of 2500 plus a random multiple of 625;
                                    // calling BackgroundTrees1 twice gives two rows per back
                                    // layer.
                                    bounds = new Rectangle(0, -1280, 2500 + Rand.GetRandomInt(2, 8) * 625, 1780);
                                    BackgroundTrees1(bounds);
                                    BackgroundTrees1(bounds);
                                    YardBoxes(bounds);

                                    SetupBounds();
                                }
                                break;
                            case "rand":
                                {
                                    ResetSegments();
                                    bounds = new Rectangle(0, -1280, 2500 + Rand.GetRandomInt(2, 8) * 625, 1780);
                                    BackgroundTrees1(bounds);
                                    BackgroundTrees1(bounds);
                                    YardContainers(bounds);
                                    ContainerCeiling(bounds);
                                    SetupBounds();
                                }
                                break;
                            case "startstage":
                                Game1.StartStage();
                                break;
                            case "endstage":
                                Game1.EndStage();
                                break;
                            // Skips the next line in games with fewer than two players.
                            case "2p":
                                if (Game1.GetPlayerCount() < 2)
                                {
                                    areas[i].scriptFrame++;
                                }
                                break;
                            case "kotrigger":
                                nextSummon = Convert.ToInt32(script[1]);
                                break;
                            case "hideexits":
                                Game1.drawExits = false;
                                break;
                            // Leaves the map. When exits are blocked it returns with scriptFrame
                            // unchanged, so the line retries on the next call. Otherwise it starts
                            // a transition and returns early, skipping scriptFrame++ and all later
                            // areas for this call; blockTriggers then keeps flag-1 and flag-2
                            // areas from running.
                            case "exit":
                                if(Game1.exitsBlocked)
                                {
                                    return;
                                }
                                // Forms: 'exit' alone; 'exit arena'; 'exit map x y' with an
                                // explicit arrival offset; and, outside arena mode, 'exit map
                                // area'. In arena mode any other form goes to the next arena
                                // stage.
                                if(script.Length==1)
                                {
                                    Game1.Transition =true ;
                                }
                                else if (script[1] == "arena")
                                {
                                    Game1.Transition = true;
                                    // A stage file named entrance1 is skipped by advancing
                                    // arenaRounds once more.
                                    if (Game1.GetStageFile(Game1.arenaRounds) == "entrance1")
                                        Game1.arenaRounds++;
                                    Game1.targetMap = Game1.GetStageFile(Game1.arenaRounds);
                                    Game1.targetArea = 1;
                                    // The arrival offset is the player's position relative to the
                                    // area centre in half-sizes: centre x 100, width 20 and player
                                    // x 105 give (105 - 100) / 10 = 0.5, so a player inside the
                                    // area yields -1 to 1 per axis.
                                    Game1.exitTarget.X = (Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).X - areas[i].area.Center.X) / (areas[i].area.Width / 2);
                                    Game1.exitTarget.Y = (Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).Y - areas[i].area.Center.Y) / (areas[i].area.Height / 2);
                                }
                                else if (script.Length == 4)
                                {
                                    // The four-token form gives the offset directly and keeps the
                                    // current targetArea.
                                    Game1.Transition = true;
                                    Game1.exitTarget = new Vector2(Convert.ToSingle(script[2]), Convert.ToSingle(script[3]));
                                    Game1.targetMap = script[1];
                                }
                                else if (Game1.arena)
                                {
                                    Game1.Transition = true;
                                    if (Game1.GetStageFile(Game1.arenaRounds) == "entrance1")
                                        Game1.arenaRounds++;
                                    Game1.targetMap = Game1.GetStageFile(Game1.arenaRounds);
                                    Game1.targetArea = 1;
                                    Game1.exitTarget.X = (Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).X - areas[i].area.Center.X) / (areas[i].area.Width / 2);
                                    Game1.exitTarget.Y = (Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).Y - areas[i].area.Center.Y) / (areas[i].area.Height / 2);
                                }
                                else
                                {
                                    Game1.Transition = true;
                                    Game1.targetMap = script[1];
                                    Game1.targetArea = Convert.ToInt32(script[2]);
                                    Game1.exitTarget.X = (Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).X - areas[i].area.Center.X) / (areas[i].area.Width / 2);
                                    Game1.exitTarget.Y = (Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).Y - areas[i].area.Center.Y) / (areas[i].area.Height / 2);
                                }
                                // Set on every successful exit, together with dropping the
                                // checkpoint so that it is not restored on the next map.
                                Game1.blockTriggers = true;
                                checkpoint.active = false;
                                return;
                            case "setwait":
                                areas[i].waitTime = Convert.ToInt32(script[1]);
                                break;
                            case "checkpoint":
                                SetCheckpoint(i);
                                break;
                            // Holds on this line while waitTime is positive, counting it down once
                            // per call: after 'setwait 3' the wait line runs four times, three
                            // holding and the fourth moving on.
                            case "wait":
                                if (areas[i].waitTime > 0)
                                {
                                    areas[i].waitTime--;
                                    areas[i].scriptFrame--;
                                }
                                break;
                            case "playeract":
                                Game1.SetPlayerAction(Convert.ToInt32(script[1]), Convert.ToInt32(script[2]));
                                break;
                            case "playerpos":
                                    Game1.SetPlayerPosition(0, new Vector2(Convert.ToSingle(script[1]), Convert.ToSingle(script[2])));
                                break;
                            case "playervel":
                                    Game1.SetPlayerVelocity(new Vector2(Convert.ToSingle(script[1]), Convert.ToSingle(script[2])));
                                break;
                            case "playerpow":
                                Game1.SetPlayerPower(new Vector2(Convert.ToSingle(script[1]), Convert.ToSingle(script[2])));
                                break;
                            case "hitspark":
                                Game1.GetNewSpark(Convert.ToInt32(script[1]), Game1.GetPlayerActorIndex(0), false, 0);
                                break;
                            case "screenshake":
                                Game1.GetNewSpark(18, Game1.GetPlayerActorIndex(0), false, 0);
                                break;
                                
                     
                            // Tokens are object type, rank, x, y and two further values passed as
                            // the sixth and seventh arguments; the object is tied to this area's
                            // index.
                            case "summon":
                                Game1.GetNewObject(Convert.ToInt32(script[1]), Convert.ToInt32(script[2]),
                                    new Vector2(Convert.ToInt32(script[3]),
                                    Convert.ToInt32(script[4])), 1, 0, Convert.ToInt32(script[5]), Convert.ToInt32(script[6]), Arcade.NEUTRAL, i);
                                break;
                            // Repeats until Game1 reports no enemies; generated waves end with
                            // this line, so 'restorebounds' runs only after the wave is cleared.
                            case "enemyloop":
                                if (!Game1.NoEnemies())
                                {
                                    areas[i].scriptFrame--;
                                }
                                break;
                            case "bossloop":
                                if (!Game1.NoBoss())
                                {
                                    areas[i].scriptFrame--;
                                }
                                break;
                            case "koenemies":
                                Game1.KOEnemies();
                                break;
                            case "pinata":
                                if (script.Length == 1)
                                {
                                    Game1.makePinata = 1;
                                }
                                else
                                {
                                    Game1.makePinata = Convert.ToInt32(script[1]);
                                }
                                break;
                            // Six tokens: three values for SpawnEnemy, then x and y. Only this
                            // form also calls SpawnIncreaseAssault; 'spawnrel' adds the triggering
                            // player's position, and 'spawnrelrand' uses the point as given.
                            case "spawn":
                                Game1.SpawnIncreaseAssault();
                                Game1.SpawnEnemy(Convert.ToInt32(script[1]), Convert.ToInt32(script[2]), Convert.ToInt32(script[3]), new Vector2(Convert.ToInt32(script[4]), Convert.ToInt32(script[5])), i);
                                break;
                            case "spawnrel":
                                Game1.SpawnEnemy(Convert.ToInt32(script[1]), Convert.ToInt32(script[2]), Convert.ToInt32(script[3]), new Vector2(Convert.ToInt32(script[4]), Convert.ToInt32(script[5])) + Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)), i);
                                break;
                            case "spawnrelrand":
                                Game1.SpawnEnemy(Convert.ToInt32(script[1]), Convert.ToInt32(script[2]), Convert.ToInt32(script[3]), new Vector2(Convert.ToInt32(script[4]), Convert.ToInt32(script[5])), i);
                                break;
                            case "addbucket":
                                areas[i].buckType = Convert.ToInt32(script[1]);
                                areas[i].buckRank = Convert.ToInt32(script[2]);
                                areas[i].buckLoc = new Vector2(Convert.ToInt32(script[3]), Convert.ToInt32(script[4]));
                                areas[i].buckSize = Convert.ToInt32(script[5]);
                                break;
                            // Pours up to N objects from the bucket set by 'addbucket', stopping
                            // when buckSize reaches 0: buckSize 3 with 'pourbucket 5' creates
                            // three.
                            case "pourbucket":
                                for (int j = 0; j < Convert.ToInt32(script[1]); j++)
                                {
                                    if (areas[i].buckSize > 0)
                                    {
                                        areas[i].buckSize--;
                                        Game1.GetNewObject(areas[i].buckType, areas[i].buckRank, areas[i].buckLoc, 1, 0, 98, 0, Arcade.NEUTRAL, i);
                                    }
                                }
                                break;
                            // Selections 1 to 8 map to fixed type and rank pairs; any other value
                            // keeps type 1, rank 0.
                            case "randomsummon":
                                int num = Rand.GetRandomInt(1, 8);
                                for (int j = 0; j < num; j++)
                                {
                                    int selection = Rand.GetRandomInt(1, 9);
                                    int type = 1;
                                    int rank = 0;
                                    switch (selection)
                                    {
                                        case 1:
                                            type = 1;
                                            rank = 0;
                                            break;
                                        case 2:
                                            type = 1;
                                            rank = 1;
                                            break;
                                        case 3:
                                            type = 1;
                                            rank = 2;
                                            break;
                                        case 4:
                                            type = 25;
                                            rank = 0;
                                            break;
                                        case 5:
                                            type = 28;
                                            rank = 0;
                                            break;
                                        case 6:
                                            type = 30;
                                            rank = 0;
                                            break;
                                        case 7:
                                            type = 7;
                                            rank = 1;
                                            break;
                                        case 8:
                                            type = 17;
                                            rank = 0;
                                            break;
                                    }
                                    Game1.GetNewObject(type, rank, Rand.GetRandomVector2(200, 500, -100, 100), 1, 0, 98, 0, Arcade.NEUTRAL, i);
                                }

                                
                                break;
                            // Any camera change also resets the target zoom to 0.9, as Read does.
                            case "setcamera":
                                Game1.cameraType = Convert.ToInt32(script[1]);
                                Game1.targetZoom = .9f;
                                break;
                            // Saves the current bounds in prevBounds, then confines play, camera
                            // and arena to this area; area 0's rectangle also becomes stageBounds,
                            // which Draw frames in black. Only one level is kept, so a second
                            // 'setbounds' before 'restorebounds' loses the first saved rectangle.
                            case "setbounds":
                                Game1.prevBounds = Game1.currentBounds;
                                Game1.currentBounds = areas[i].area;
                                Game1.cameraBounds = areas[i].area;
                                Game1.arenaBounds = areas[i].area;
                                if(i == 0)
                                    Game1.stageBounds = Game1.currentBounds;
                                Game1.SetPlayersInBounds(Game1.GetPlayerTrigger(areas[i].area));
                                Game1.SetEnemiesInBounds(Game1.GetPlayerTrigger(areas[i].area));
                                break;
                            case "setarena":
                                Game1.arenaBounds = areas[i].area;
                                break;
                            case "setstage":
                                Game1.stage = Convert.ToInt32(script[1]);
                                break;
                            case "cameraboundsinflate":
                                Game1.cameraBounds.Inflate(Convert.ToInt32(script[1]), Convert.ToInt32(script[2]));
                                break;
                            case "camerabounds":
                                Game1.cameraBounds = areas[i].area;
                                break;
                            // Trims 165 off the bottom of the camera bounds each time it runs, so
                            // two runs trim 330.
                            case "pitbounds":
                                Game1.cameraBounds.Height -= 165;
                                break;
                            case "pit":
                                Game1.GetNewObject(80, 0, new Vector2(areas[i].area.Center.X, areas[i].area.Center.Y), 11, 330, 0, 0, Arcade.NEUTRAL, i);
                                break;
                            // Undoes 'setbounds' using the single saved rectangle.
                            case "restorebounds":
                                Game1.currentBounds = Game1.prevBounds;
                                Game1.cameraBounds = Game1.currentBounds;
                                Game1.arenaBounds = Game1.currentBounds;
                                break;
                            case "hardboundson":
                                Game1.hardBounds = true;
                                break;
                            case "flashscreen":
                                Game1.CallScreenEffect(197, new Vector2(200, 200), 0);
                                break;
                            case "hardboundsoff":
                                Game1.hardBounds = false;
                                break;
                            // Collects lines up to 'endtext' and moves scriptFrame there, so the
                            // trailing ++ resumes after it; the gathered string is not passed on
                            // here. The search stops before the last slot, so without an 'endtext'
                            // in range the frame is unchanged and the next line runs normally.
                            case "text":
                                string words = "";
                                for (int j = areas[i].scriptFrame + 1; j < areas[i].script.Length - 1; j++)
                                {

                                    if (areas[i].script[j] != "endtext")
                                    {

                                        words += (areas[i].script[j]);
                                    }
                                    else
                                    {
                                        areas[i].scriptFrame = j;
                                        break;
                                    }
                                }
                                break;
                            case "hazard":
                                Game1.GetNewObject(80, 0, new Vector2(areas[i].area.Center.X, areas[i].area.Center.Y), 10, 330, 0, 0, Arcade.NEUTRAL, i);
                                break;
                            // Changes how this area is gated from the next call on; -1 has the
                            // same effect as 'end'.
                            case "selfflag":
                                areas[i].flag = Convert.ToInt32(script[1]);
                                break;
                            // 'trigger n 0' clears, 'trigger n 1' sets and 'trigger n 2' toggles
                            // event trigger n; any other mode does nothing.
                            case "trigger":
                                if (Convert.ToInt32(script[2]) == 0)
                                {
                                    eventTriggers[Convert.ToInt32(script[1])] = false;
                                }
                                else if (Convert.ToInt32(script[2]) == 1)
                                {
                                    eventTriggers[Convert.ToInt32(script[1])] = true;
                                }
                                else if (Convert.ToInt32(script[2]) == 2)
                                {
                                    if (eventTriggers[Convert.ToInt32(script[1])])
                                    {
                                        eventTriggers[Convert.ToInt32(script[1])] = false;
                                    }
                                    else
                                    {
                                        eventTriggers[Convert.ToInt32(script[1])] = true;
                                    }
                                }
                                break;
                            // Waits on a trigger: mode 0 repeats while trigger n is set, mode 1
                            // repeats until it is set. For example, 'iftrigger 2 1' holds until
                            // another script runs 'trigger 2 1'.
                            case "iftrigger":
                                if (Convert.ToInt32(script[2]) == 0 && eventTriggers[Convert.ToInt32(script[1])])
                                {
                                    areas[i].scriptFrame -= 1;
                                }
                                if (Convert.ToInt32(script[2]) == 1 && !eventTriggers[Convert.ToInt32(script[1])])
                                {
                                    areas[i].scriptFrame -= 1;
                                }
                                break;
                            case "playsound":
                                Audio.PlayCue(script[1]);
                                break;
                            case "playmusic":
                                Music.Play(script[1]);
                                break;
                            case "setzoom":
                                Game1.targetZoom = Convert.ToSingle(script[1]);
                                break;
                            // If the player has left and the area was marked as entered, clears
                            // the mark and continues with the next line; otherwise skips that
                            // line.
                            case "whenleave":
                                if (!areas[i].area.Contains((int)Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).X, (int)Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).Y) && areas[i].playerIn)
                                {
                                    areas[i].playerIn = false;
                                }
                                else
                                {
                                    areas[i].scriptFrame++;
                                }
                                break;
                            // Runs the next line only while the triggering player is inside the
                            // area.
                            case "whenin":
                                if (areas[i].area.Contains((int)Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).X, (int)Game1.GetPlayerPosition(Game1.GetPlayerTrigger(areas[i].area)).Y))
                                {

                                }
                                else
                                {
                                    areas[i].scriptFrame++;
                                }
                                break;
                            // Shifts play and camera bounds by dx, dy and repeats, so it keeps
                            // scrolling on every call while the area keeps running.
                            case "scroll":
                                Game1.currentBounds.X += Convert.ToInt32(script[1]);
                                Game1.currentBounds.Y += Convert.ToInt32(script[2]);
                                Game1.cameraBounds.X += Convert.ToInt32(script[1]);
                                Game1.cameraBounds.Y += Convert.ToInt32(script[2]);
                                areas[i].scriptFrame -= 1;
                                break;
                            // Subtracting one offsets the trailing ++, so 'goto 4' runs slot 4
                            // next.
                            case "goto":
                                areas[i].scriptFrame = Convert.ToInt32(script[1]);
                                areas[i].scriptFrame--;
                                break;
                            // The 'if' commands run the following line only when their condition
                            // holds, by skipping it otherwise.
                            case "ifnoenemies":
                                if (!Game1.NoEnemies())
                                    areas[i].scriptFrame++;
                                break;
                            case "ifnochildren":
                                if (!Game1.NoChildren(i))
                                    areas[i].scriptFrame++;
                                break;
                            case "ifchildless":
                                if (!Game1.ChildLess(i,Convert.ToInt32(script[1])))
                                    areas[i].scriptFrame++;
                                break;
                            // Like 'text', but each line gets a trailing '*', so the split yields
                            // the lines plus one empty last entry: 'Hi', 'There', 'endtext' give
                            // {'Hi', 'There', ''}.
                            case "textbox":
                                string words2 = "";
                                for (int j = areas[i].scriptFrame + 1; j < areas[i].script.Length - 1; j++)
                                {

                                    if (areas[i].script[j] != "endtext")
                                    {

                                        words2 += (areas[i].script[j]) + "*";
                                    }
                                    else
                                    {
                                        areas[i].scriptFrame = j;
                                        break;
                                    }
                                }
                                // The text box always opens at (100, 100).
                                Game1.InitializeTextBox(words2.Split('*'), new Vector2(100, 100));
                                break;
                            case "endgame":
                                Game1.EndGame();
                                break;
                            case "resetgame":
                                Game1.resetSwitch = true;
                                break;
                            // Turns the area off; Update skips it from then on.
                            case "end":
                                areas[i].flag = -1;
                                break;
                            case "stopmusic":
                                Music.Stop();
                                break;
                            case "clearenemies":
                                Game1.PoofClear();
                                break;
                            case "resetevent":
                                areas[Convert.ToInt32(script[1])].scriptFrame = 0;
                                break;
                            case "blockexits":
                                Game1.exitsBlocked=true;
                                break;
                            case "unblockexits":
                                Game1.exitsBlocked = false;
                                break;
                            case "disableinput":
                                Game1.ignoreInput = true;
                                break;
                            case "restoreinput":
                                Game1.ignoreInput = false; 
                                break;
                            case "ifaerial":
                                if (!Game1.GetPlayerAerial())
                                    areas[i].scriptFrame++;
                                break;
                
                        }
                        // Advances after every command, unknown ones included, so each line runs
                        // once unless a command adjusts the frame.
                        areas[i].scriptFrame++;
                    }
                }
            }
        }
        /// <summary>
        /// Draws layers startLayer up to but not including endLayer, each in its own sprite batch
        /// with a camera matrix scaled by a per-layer depth, so back layers shift less as the view
        /// scrolls. Layer 3 also gets exit arrows in arcade mode and the black frame around
        /// stageBounds.
        /// </summary>
        public void Draw(SpriteBatch sprite, int startLayer, int endLayer)
        {

            Rectangle src = new Rectangle();
            Rectangle loc = new Rectangle();
            
           
            for (int j = startLayer; j < endLayer; j++)
            {
                float depth=1f;
                Color col=Color.White;
                if(j==0)
                {
                    col=Color.Gray;
                    depth = .8f;
                }
                if(j==1)
                {
                    col=Color.DarkGray;
                    depth = .9f;
                }
                if (j == 2)
                {
                    col = Color.LightGray;
                    depth = 1f;
                }
                if (j == 3)
                {
                    col = Color.White;
                    depth = 1f;
                }
                if (j == 4)
                {
                    col = Color.White;
                    depth = 1.1f;
                }
                if (j == 5)
                {
                    col = Color.White;
                    depth = 1.2f;
                }
                // Menu.type 3 uses previewScroll and Game1.zoom with a fixed screen offset instead
                // of the player's scroll and zoom.
                if (Menu.type == 3)
                {
                    Game1.camera2D = Matrix.CreateTranslation(-Game1.previewScroll.X, -Game1.previewScroll.Y, 0) * Matrix.CreateScale(new Vector3(depth * Game1.windowSize.X, depth * Game1.windowSize.Y, 0) * Game1.zoom) * Matrix.CreateTranslation(Game1.windowSize.X * (Game1.cameraHalf.X - 250), Game1.windowSize.Y * (Game1.cameraHalf.Y - 140), 0);
                }
                else
                {
                    // Screen position is (world - scroll) × depth × window size × zoom plus the
                    // centre offset, so a 100-unit scroll moves layer 0 by 80 scaled units and
                    // layer 3 by 100.
                    Game1.camera2D = Matrix.CreateTranslation(-Player.scroll.X, -Player.scroll.Y, 0) * Matrix.CreateScale(new Vector3(depth * Game1.windowSize.X, depth * Game1.windowSize.Y, 0) * Player.zoom) * Matrix.CreateTranslation(Game1.cameraHalf.X * Game1.windowSize.X, Game1.cameraHalf.Y * Game1.windowSize.Y, 0);
                }
                // Immediate mode draws in call order, and each layer needs its own Begin because
                // its matrix differs.
                sprite.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, Game1.camera2D);
                if (j == 3 && Game1.gameMode == Arcade.ARCADE)
                {
                    for (int i = 0; i < areas.Length; i++)
                    {
                        for (int k = 0; k < areas[i].script.Length; k++)
                        {
                            // Any script line containing 'exit' but not 'dexit' counts; lines of
                            // exactly four tokens, the explicit-offset form, get no arrow.
                            if (areas[i].script[k].Contains("exit") && !areas[i].script[k].Contains("dexit"))
                            {
                                string[] words = areas[i].script[k].Split(' ');

                                if (words.Length != 4 && Game1.drawExits ==true )
                                {
                                    float rot = 0f;
                                    Vector2 scl = new Vector2(4, 4);
                                    // Wide areas stretch the arrow along their width and point it
                                    // by whether they lie above the stage centre; tall areas use
                                    // their height and which half they are in. Width 400 gives a
                                    // stretch of 12.8.
                                    if (areas[i].GetArea().Width > areas[i].GetArea().Height)
                                    {
                                        scl.X = areas[i].GetArea().Width * .032f;
                                        if (areas[i].GetArea().Y < Game1.currentBounds.Center.Y)
                                        {
                                            rot = (float)Math.PI;
                                        }
                                        else
                                        {
                                            rot = 0;
                                        }
                                    }
                                    else
                                    {
                                        scl.X = areas[i].GetArea().Height * .032f;
                                        if (areas[i].GetArea().X < Game1.currentBounds.Center.X)
                                        {
                                            rot = (float)Math.PI / 2;
                                        }
                                        else
                                        {
                                            rot = 1.5f * (float)Math.PI;
                                        }
                                    }
                                    // The gradient is drawn semi-transparent from its 36 × 62
                                    // source with origin (17, 55) at the area centre.
                                    sprite.Draw(Game1.gradient, new Vector2(areas[i].GetArea().Center.X, areas[i].GetArea().Center.Y),
                    new Rectangle(-1, -1, 36, 62), new Color(100, 100, 75, 100), rot, new Vector2(17, 55), scl,
                    SpriteEffects.None, 0);
                                }
                            }
                        }
                    }
                }
                // 128 is segmentSize; inactive slots are skipped.
                for (int i = 0; i < 128; i++)
                {
                    if (mapSeg[j, i].active ) 
                    {
                        src = mapSeg[j, i].GetSource();
                        loc.X = (int)mapSeg[j, i].GetLoc().X;
                        loc.Y = (int)mapSeg[j, i].GetLoc().Y;
                        Vector2 nLoc = mapSeg[j, i].GetLoc();
                        Vector2 nScale = mapSeg[j, i].GetScale();
                        loc.Width = (int)(float)src.Width;
                        loc.Height = (int)(float)src.Height;
                        int t = mapSeg[j, i].GetTileSet();
                        Color color = mapSeg[j, i].GetColor();
                        
                        // Flag-11 segments turn fully transparent while mapFlash is above 2.
                        if (Game1.mapFlash > 2 && mapSeg[j, i].GetFlag() == 11)
                        {
                            color = new Color(0, 0, 0, 0);
                        }
                        float rot = mapSeg[j, i].GetRot();

                        // The origin is the source centre, so a segment's location is its centre;
                        // SetSegmentBox subtracts half the source size for the same reason.
                        Vector2 or = new Vector2(src.Width / 2, src.Height / 2);
                        bool facing = mapSeg[j, i].GetFacing();

                        // Negative flags mark repeating strips: 30 copies side by side, from -15
                        // to 14 times the spacing, moved by a scroll counter. Flag -2 spaces
                        // copies by the source width and uses autoScroll; -3, -4, -5, -6 and -8
                        // use 2560, 1280, 640, 5120 and 10240 with autoScroll2 and a 7000 shift.
                        if (mapSeg[j, i].GetFlag() == -2)
                        {
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * src.Width - autoScroll + 1000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -3)
                        {
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * 2560 - autoScroll2+7000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -4)
                        {
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * 1280 - autoScroll2+7000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -5)
                        {
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * 640 - autoScroll2+7000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -6)
                        {
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * 5120 - autoScroll2+7000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -7)
                        {
                            // Flag -7 draws only four copies, 20480 apart, moved by autoScroll3.
                            for (int l = -2; l < 2; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * 20480 - autoScroll3 + 15000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -8)
                        {
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X + l * 10240 - autoScroll2 + 7000, nLoc.Y), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (mapSeg[j, i].GetFlag() == -9)
                        {
                            // Flag -9 repeats vertically by the source height and moves down as
                            // autoScroll2 grows.
                            for (int l = -15; l < 15; l++)
                            {
                                sprite.Draw(sourceTex[t], new Vector2(nLoc.X, nLoc.Y + l * src.Height + autoScroll2-9600), src, color, rot, or, nScale,
                SpriteEffects.None, 0);
                            }
                        }
                        else if (!facing)
                        {

                            sprite.Draw(sourceTex[t], nLoc, src, color, rot, or, nScale, SpriteEffects.None, 0);


                        }
                        else
                        {
                            sprite.Draw(sourceTex[t], nLoc, src, color, rot, or, nScale, SpriteEffects.FlipHorizontally, 0);

                        }


                        // Debug view for layers 2 and 3: a translucent red box over each flagged
                        // segment's hitbox and its flag number 32 above it.
                        if (Game1.drawHitboxes == true && j > 1 && j < 4)
                        {
                            Rectangle hitBox = mapSeg[j, i].GetHitBox();

                            if ( mapSeg[j, i].GetFlag() > 0)
                            {
                                if (j == 2 || j == 3)
                                {
                                    sprite.Draw(Game1.blankTex, new Rectangle(mapSeg[j, i].GetHitBox().X
                                      , mapSeg[j, i].GetHitBox().Y, mapSeg[j, i].GetHitBox().Width,
                                        mapSeg[j, i].GetHitBox().Height), new Color(255, 0, 0, 100));
                                    sprite.DrawString(Game1.font, mapSeg[j, i].GetFlag().ToString(), new Vector2(mapSeg[j, i].GetHitBox().X
                                     , mapSeg[j, i].GetHitBox().Y - 32), new Color(255, 255, 255, 255));
                                }
                            }
                        }
                    }


                }

                // After layer 3's segments, four black 2000-wide slabs with gradient edges cover
                // everything outside stageBounds, pushed out by frameBuffer (16, or 0 when
                // Menu.type is 3); the bottom uses only a quarter of it, 4 units.
                if (j == 3)
                {
                    if (Menu.type == 3)
                    {
                        frameBuffer = 0;
                    }
                    else
                    {
                        frameBuffer = 16;
                    }
                    sprite.Draw(Game1.blankTex, new Rectangle(Game1.stageBounds.Left - 2000 - frameBuffer, Game1.stageBounds.Top - 2000, 2000, Game1.stageBounds.Height + 4000), Color.Black);
                    sprite.Draw(Game1.gradient, new Vector2(Game1.stageBounds.Left - frameBuffer, Game1.stageBounds.Center.Y),
   new Rectangle(1, 1, 30, 62), Color.Black, (float)Math.PI/2, new Vector2(15, 62),
     new Vector2(Game1.stageBounds.Height*.04f, .5f),
    SpriteEffects.None, 0);
                    sprite.Draw(Game1.blankTex, new Rectangle(Game1.stageBounds.Left - 2000, Game1.stageBounds.Top - 2000-frameBuffer, Game1.stageBounds.Width + 4000, 2000), Color.Black);
                    sprite.Draw(Game1.gradient, new Vector2(Game1.stageBounds.Center.X,Game1.stageBounds.Top- frameBuffer), 
   new Rectangle(1, 1, 30, 62), Color.Black, (float)Math.PI, new Vector2(15, 62), 
    new Vector2(Game1.stageBounds.Width*.04f,.5f),
    SpriteEffects.None, 0);
                    sprite.Draw(Game1.blankTex, new Rectangle(Game1.stageBounds.Left - 2000, Game1.stageBounds.Bottom + (int)(frameBuffer*.25f), Game1.stageBounds.Width + 4000, 2000), Color.Black);
                    sprite.Draw(Game1.gradient, new Vector2(Game1.stageBounds.Center.X, Game1.stageBounds.Bottom + frameBuffer*.25f + 5), 
    new Rectangle(1, 1, 30, 60), Color.Black, 0, new Vector2(15, 62), new Vector2(Game1.stageBounds.Width * .04f,.5f),
    SpriteEffects.None, 0);
                    sprite.Draw(Game1.blankTex, new Rectangle(Game1.stageBounds.Right + frameBuffer, Game1.stageBounds.Top - 2000, 2000, Game1.stageBounds.Height + 3000), Color.Black);
                    sprite.Draw(Game1.gradient, new Vector2(Game1.stageBounds.Right + frameBuffer, Game1.stageBounds.Center.Y), 
    new Rectangle(1, 1, 30, 62), Color.Black, (float)1.5f * (float)Math.PI, new Vector2(15, 62), new Vector2(Game1.stageBounds.Height*.04f, .5f), 
    SpriteEffects.None, 0);
                }
                sprite.End();
            }
        }
    }
}
