/*
 * Runs the screen-wipe transition between maps, schedules enemy attacks on players, hands out
 * pooled effect slots, and sets up the window and content at startup. Each UpdateTransition call
 * advances transFrame by one: the first half grows a grid of rectangles to cover the screen, frame
 * 32 swaps in the target map and places the players, and the second half shrinks the rectangles
 * away. The effect helpers scan fixed arrays for the first slot whose sparkType is 0 and silently
 * drop the request when none is free. LoadContent builds the sprite batches before its first
 * LoadMessage call, because LoadMessage draws progress text with spriteBatch[0] and then renders a
 * full frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Aces_Wild_Proto.map;

namespace Aces_Wild_Proto
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        Vector2 spriteOffset = new Vector2(0, 0);
        /// <summary>
        /// Two batches are created in LoadContent; LoadMessage uses index 0, so it cannot run
        /// before they exist.
        /// </summary>
        SpriteBatch[] spriteBatch = new SpriteBatch[2];

        //Index values.
        public float aniInterval = 16.66666668f;

        //Scoring values.
        Vector2 scoreDrawPoint = new Vector2(0.1f, 0.1f);

        /// <summary>
        /// The phase comes from transFrame alone: below transLength / 2 the screen is being
        /// covered, below transLength it is being uncovered, and after that the transition ends and
        /// its flags are cleared.
        /// </summary>
        public void UpdateTransition()
        {
            // subTransFrame is reset on every call, whatever the phase.
            subTransFrame = 0;

            transFrame++;
            
            if (transFrame < transLength / 2)
            {
                ignoreInput = true;
                for (int i = 0; i < transWidth; i++)
                {
                    for (int j = 0; j < transHeight; j++)
                    {
                        // On the first frame every rectangle is zeroed, so each transition starts
                        // from nothing regardless of sizes left by the previous one.
                        if (transFrame == 1)
                        {
                            transistors[i, j].Width = 0;
                            transistors[i, j].Height = 0;
                        }

                        // Each rectangle sits on a grid spaced transFract apart and drifts up and
                        // left by one per frame. Once its column starts growing, X falls by one
                        // while Width rises by two, so the square's centre stays fixed.
                        transistors[i, j].X = i * transFract - transFrame;
                        transistors[i, j].Y = j * transFract - transFrame;
                        
                        // Columns start growing in order of i, because column i only grows once
                        // transFrame / transRatio exceeds it, so the cover sweeps from left to
                        // right.
                        if (i < transFrame / transRatio)
                        {
                            transistors[i, j].Width += 2;
                            transistors[i, j].Height += 2;
                        }
                    }
                }
                // The map swap is tied to frame 32 exactly, so it only happens if transLength / 2
                // is greater than 32; otherwise the first phase ends before this frame is reached.
                if (transFrame == 32)
                {
                    drawExits = true;
                    textBox.DeActivate();
                    hardBounds = false;

                    if (newLife)
                    {
                        FinishNewLife();
                    }

                    hitPause = 0;
                    
                    // Enemies and hit sparks from the old map are cleared before ReadMap loads the
                    // new one.
                    ClearEnemies();
                    ClearHitSparks();

                    //We call this here before terrain is certified.
                    theMap.path = targetMap;
                    ReadMap();

                    if (arena)
                    {
                        SetArena();
                    }
                    
                    if (displayScore)
                    {
                        // The zone stops rising once it equals Zones.Length, so it can end one
                        // past the last valid index of Zones.
                        if (currentZone < (Zones.Length)) { currentZone++; }

                        for (int p = 0; p < Players.Length; p++)
                        {
                            if (Players[p].active && Players[p].alive)
                            { Players[p].NewStage(); }
                        }
                    }

                    ResetScoreKeepers();

                    // All four extremes collapse onto the exit point, so any later widening of the
                    // bounds starts from where the players appear.
                    leftest = exitTarget.X;
                    rightest = exitTarget.X;
                    highest = exitTarget.Y;
                    lowest = exitTarget.Y;

                    // A targetArea of -1 places players exactly at exitTarget with their action,
                    // attributes and velocity reset. Otherwise exitTarget is treated as an offset
                    // inside the target area.
                    if (targetArea == -1)
                    {
                        for (int i = 0; i < Players.Length; i++)
                        {
                            if (Players[i].active && Players[i].alive)
                            {
                                actors[Players[i].index].prevPosition = exitTarget;
                                actors[Players[i].index].position = exitTarget;
                                actors[Players[i].index].currentAction = 0;
                                actors[Players[i].index].ResetAttributes();
                                // Multiplying by zero clears the velocity.
                                actors[Players[i].index].velocity = 0 * actors[Players[i].index].velocity;
                                actors[Players[i].index].UpdateHitbox();
                                SetPlayerTransitionBox(i);
                                Players[i].ResetIcon();
                            }
                        }
                    }
                    else
                    {
                        //if the target is wider than it is tall.
                        if (theMap.areas[targetArea].area.Width > theMap.areas[targetArea].area.Height)
                        {
                            //we need to switch the orientation of the position we hit.
                            exitTarget.Y *= -2;

                            //set the reflect boxes for our stage hazards.
                            for (int i = 0; i < Players.Length; i++)
                            {
                                if (Players[i].active && Players[i].alive)
                                {
                                    SetPlayerTransitionBox(i);
                                    if (actors[Players[i].index].velocity.Y < 0)
                                    { actors[Players[i].index].velocity.Y -= 0f; }
                                    // Players entering a wider-than-tall area have stepDown
                                    // cleared and are put into the aerial state.
                                    actors[Players[i].index].stepDown = 0;
                                    actors[Players[i].index].arial = true;
                                }
                            }
                        }
                        else
                        { exitTarget.X *= -2; } //switch the placement of the player when entering the portal.

                        //Reset base values.
                        exitTarget.X = theMap.areas[targetArea].area.Center.X + exitTarget.X * (theMap.areas[targetArea].area.Width * .5f);
                        // With the flip above, exitTarget becomes the area centre plus the offset
                        // times the half-extents. Example: a 200x100 area centred at (500,300)
                        // with exitTarget (0.5,0.25) flips Y to -0.5, giving (500 + 0.5*100, 300 -
                        // 0.5*50) = (550,275).
                        exitTarget.Y = theMap.areas[targetArea].area.Center.Y + exitTarget.Y * (theMap.areas[targetArea].area.Height * .5f);

                        // Unlike the -1 branch, only positions are set here, so actions and
                        // velocities carry over into the new area.
                        for (int i = 0; i < Players.Length; i++)
                        {
                            if (Players[i].active && Players[i].alive)
                            {
                                actors[Players[i].index].prevPosition = exitTarget;
                                actors[Players[i].index].position = exitTarget;
                            }
                        }
                    }
                    // The checkpoint is restored after placement and before the map is stepped.
                    if (theMap.checkpoint.active)
                    { theMap.RestoreCheckpoint(); }
                    // The map is stepped five times while the screen is covered. On each pass
                    // every actor's eventOrigin is tallied through ReportToMother.
                    for (int i = 0; i < 5; i++)
                    {
                        theMap.Update();
                        for (int e = 0; e < actors.Capacity; e++)
                        { ReportToMother(e, actors[e].eventOrigin); }
                    }
                    // The camera target is moved to the exit point and scrolled there before the
                    // wipe opens.
                    Player.scrollTarget = exitTarget;
                    Player.UpdateScroll();
                    Player.TransitionScroll();
                    // Every actor slot is updated once so the new map is settled before it is
                    // revealed.
                    for (int i = 0; i < actors.Capacity; i++) 
                    { actors[i].Update(); }
                    // targetArea returns to -1 so the next transition uses direct placement unless
                    // a caller sets an area.
                    targetArea = -1;
                }
            }
            else if (transFrame < transLength)
            {
                // Each cell is computed independently, so the reverse loop order does not change
                // the result.
                for (int i = transWidth - 1; i > -1; i--)
                {
                    for (int j = transHeight - 1; j > -1; j--)
                    {
                        // Positions now drift down and right, offset by transSize, which mirrors
                        // the first phase.
                        transistors[i, j].X = i * transFract + transFrame - transSize;
                        transistors[i, j].Y = j * transFract + transFrame - transSize;

                        // The same column gating applies with the larger transFrame, and the
                        // shrinking is clamped at zero below.
                        if (i < transFrame / transRatio)
                        {
                            transistors[i, j].Width -= 2;
                            transistors[i, j].Height -= 2;

                            if (transistors[i, j].Width < 0)
                            { transistors[i, j].Width = 0; }
                            if (transistors[i, j].Height < 0)
                            { transistors[i, j].Height = 0; }
                        }
                    }
                }
            }
            else
            {
                // transFrame returns to 0 so the next transition's first call is frame 1 again,
                // which triggers the zeroing above.
                Transition = false; 
                transFrame = 0;
                ignoreInput = false;
                blockTriggers = false;
            }
        }

        /// <summary>
        /// The bonus is squared and divided by BonusMax, so the effect rises slowly at first. With
        /// BonusMax 100, a bonus of 50 gives 25 and a bonus of 100 gives 100.
        /// </summary>
        public static float GetBonusAssaultCurve(float _bonus)
        {
            return (float)Math.Pow(_bonus, 2) / BonusMax;
        }

        /// <summary>
        /// Each living active player has a timer that is compared with a threshold. The threshold
        /// falls as there are more enemies, more Wild on the player's actor, a higher bonus curve
        /// (scaled by 1 + 4 * difficulty) and a higher zone (15 per zone). Once the timer passes
        /// it, the first eligible idle enemy is sent to attack and the timer restarts at a random
        /// value.
        /// </summary>
        public void GetAssault()
        {
            for (int p = 0; p < Players.Length; p++)
            {
                if (Players[p].active && Players[p].alive)
                {
                    if (Players[p].assaultTimer > assaultBase - (GetEnemyTotal() * assaultInfluence) - (actors[Players[p].index].Wild * WildAssaultInfluence) - (GetBonusAssaultCurve(Players[p].Bonus) * (1 + difficulty * 4)) - currentZone * 15)
                    {
                        // Every ineligible or busy actor scanned adds one to the timer, so a scan
                        // that finds no attacker raises the timer by up to actors.Capacity in a
                        // single call.
                        for (int e = 0; e < actors.Capacity; e++)
                        {
                            // Empty slots (type -1), types 26 and 15, dead or stunned actors, AI
                            // of 4 or lower, wisps, independents and projectiles are never chosen.
                            if (actors[e].actorType != -1 && actors[e].actorType != 26 && actors[e].actorType != 15 && actors[e].health > 0
                                && actors[e].hitStun < 1 && actors[e].AI > 4 && !actors[e].wisp && !actors[e].independent && !actors[e].projectile)
                            {
                                // Only actors with job 0 or 25 accept the attack. The break
                                // ensures at most one attacker per player per call.
                                if (actors[e].currentJob == 0 || actors[e].currentJob == 25)
                                {
                                    actors[e].attackTarget = Players[p].index;
                                    actors[e].GetAttack();
                                    Players[p].assaultTimer = Rand.GetRandomInt(-10, 50);
                                    break;
                                }
                                else { Players[p].assaultTimer += 1; }
                            }
                            else { Players[p].assaultTimer += 1; }
                        }
                    }
                    else { Players[p].assaultTimer += 1; }
                }
            }
        }

        /// <summary>
        /// Writes the first free screen effect's fields directly; when every slot is busy, nothing
        /// happens.
        /// </summary>
        public static void CallScreenLines(int type, Vector2 pos, int _index)
        {
            for (int i = 0; i < screenEffects.Length; i++)
            {
                if (screenEffects[i].sparkType == 0)
                {
                    screenEffects[i].ownerIndex = _index;
                    screenEffects[i].currentFrame = 0;
                    screenEffects[i].sparkType = type;
                    screenEffects[i].position = pos;
                    return;
                }
            }
        }

        /// <summary>
        /// Same slot search as CallScreenLines, but it sets the slot through the HitSparks setters.
        /// </summary>
        public static void CallScreenEffect(int type, Vector2 pos, int _index)
        {
            for (int i = 0; i < screenEffects.Length; i++)
            {
                if (screenEffects[i].sparkType == 0)
                {
                    screenEffects[i].SetFrame(0);
                    screenEffects[i].SetType(type);
                    screenEffects[i].SetPosition(pos);
                    screenEffects[i].SetOwner(_index);
                    return;
                }
            }
        }

        /// <summary>
        /// _actor is ignored; the colour always goes to player 0 and that player's actor.
        /// </summary>
        public static void ChangePalette(int _actor, int _color)
        {
            Players[0].palette = _color;
            actors[Players[0].index].palette = _color;
        }

        /// <summary>
        /// Uses the hitSparks pool rather than screenEffects, and sets no owner.
        /// </summary>
        public static void CallBackEffect(int type, Vector2 pos)
        {
            for (int i = 0; i < hitSparks.Length; i++)
            {
                if (hitSparks[i].sparkType == 0)
                {
                    hitSparks[i].SetFrame(0);
                    hitSparks[i].SetType(type);
                    hitSparks[i].SetPosition(pos);
                    return;
                }
            }
        }

        /// <summary>
        /// Only the first effect of type 50 is changed; its frame is pushed back to -150.
        /// </summary>
        public static void TitleMove()
        {
            for (int i = 0; i < screenEffects.Length; i++)
            {
                if (screenEffects[i].sparkType == 50)
                {
                    screenEffects[i].SetFrame(-150);
                    return;
                }
            }
        }

        /// <summary>
        /// The graphics device manager has to be created in the constructor so it exists before
        /// Initialize runs.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        public static void InitializeTextBox(string[] _text, Vector2 _pos)
        { textBox.Initialize(_text, _pos); }

        public void SetGameWindows()
        {
        }

        #region Startup

        #region Initialize
        /// <summary>
        /// The back buffer is windowSize scaled by the game dimensions, drawn with a fixed time
        /// step and vertical sync. base.Initialize is called last, which in XNA is what triggers
        /// LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            timeKeeper.Initialize();
            graphics.SynchronizeWithVerticalRetrace = true;
            IsFixedTimeStep = true;
            graphics.PreferredBackBufferWidth = (int)(windowSize.X * gameWidth);
            graphics.PreferredBackBufferHeight = (int)(windowSize.Y * gameHeight);
            defaultViewport.Width = graphics.PreferredBackBufferWidth;
            defaultViewport.Height = graphics.PreferredBackBufferHeight;
            graphics.IsFullScreen = false;
            graphics.ApplyChanges();

            theMap = new Map();
            theMap.path = startingMap;
            // LoadSettings runs after the map object exists and its starting path is set.
            LoadSettings();

            // Only display modes with the same surface format as the current desktop mode are
            // kept.
            foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                if (dm.Format == GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Format)
                {
                    DisplayModes.Add(dm);
                }
            }

            base.Initialize();
        }
        /// <summary>
        /// Draws the loading text 10 pixels lower for each step, then renders a full frame with a
        /// fresh GameTime. loadStep only ever rises.
        /// </summary>
        public void LoadMessage()
        {
            GameTime gametime = new GameTime();

            spriteBatch[0].Begin();
            spriteBatch[0].DrawString(font, loadingMessage + graphics.GraphicsDevice.PresentationParameters.BackBufferWidth.ToString() + " x " +
                graphics.GraphicsDevice.PresentationParameters.BackBufferHeight.ToString()
                , new Vector2(100, 100 + loadStep * 10), Color.White);
            spriteBatch[0].End();

            BeginDraw();
            Draw(gametime);
            EndDraw();
            loadStep++;
        }

        protected Texture2D RunLoad(string _file)
        {
            return Content.Load<Texture2D>(_file);
        }

        protected override void LoadContent()
        {
            HSL = Content.Load<Effect>("Sprites\\HSL");
            font = Content.Load<SpriteFont>("Fonts\\acesfontfat");
            flatFont = Content.Load<SpriteFont>("Fonts\\acesfontflatfat");
            blankFont = Content.Load<SpriteFont>("Fonts\\acesfontblank");
            bonusFont = Content.Load<SpriteFont>("Fonts\\aceBonus");
            bonusFont2 = Content.Load<SpriteFont>("Fonts\\aceBonus2");
            // A space as DefaultCharacter makes these fonts render unknown characters as blanks
            // instead of throwing.
            font.DefaultCharacter = ' ';
            flatFont.DefaultCharacter = ' ';
            blankFont.DefaultCharacter = ' ';
            bonusFont.DefaultCharacter = ' ';
            bonusFont2.DefaultCharacter = ' ';

            arrow = RunLoad("Sprites\\HitSparks\\triangle");
            selectArrow = RunLoad("Sprites\\Menu\\stageselectarrow");
            selectArrowFlash = RunLoad("Sprites\\Menu\\stageselectarrowflash");
            gradient = RunLoad("Sprites\\Menu\\gradient");
            blankTex = Content.Load<Texture2D>("Sprites\\Menu\\blanktex");
            studioLogo = Content.Load<Texture2D>("Sprites\\Menu\\studiologo");
            icons = Content.Load<Texture2D>("Sprites\\Menu\\editoricons");
            GameObject.InitializeAnimations();

            for (int i = 0; i < spriteBatch.Length; i++)
            { spriteBatch[i] = new SpriteBatch(GraphicsDevice); }

            // This is the first progress message, placed after the sprite batches exist.
            LoadMessage();

            transistors = new Rectangle[transWidth, transHeight];

            //Textures.
            LoadMessage();
            LoadMessage();
            // GameObject textures load only when gameMode is -1; any other mode calls
            // ReadAnimations at the end instead.
            if (gameMode == -1)
            { GameObject.LoadTextures(Content); }
            GameObject.LoadSpriteSheets(Content);
            LoadMessage();
            GameObject.LoadHealthBar(Content);
            HitSparks.LoadTextures(Content);
            LoadMessage();
            Map.LoadTextures(Content);
            LoadMessage();

            //Reset transistors.
            for (int i = 0; i < transWidth; i++)
            {
                for (int j = 0; j < transHeight; j++)
                { transistors[i, j] = new Rectangle(); }
            }
            LoadMessage();
            LoadMessage();
            LoadMessage();
            backgroundTexture = Content.Load<Texture2D>("Sprites\\Maps\\backtry8mirror");
            backgroundTexture2 = Content.Load<Texture2D>("Sprites\\Maps\\foundry2");
            backgroundTexture3 = Content.Load<Texture2D>("Sprites\\Maps\\sunset");
            backgroundTexture4 = Content.Load<Texture2D>("Sprites\\Maps\\nightback");

            blankTitle =  Content.Load<Texture2D>("Sprites\\Menu\\titlescapeblank4");
            LoadMessage();
            statusBar = Content.Load<Texture2D>("Sprites\\Menu\\newmeter4");
            healthBar = Content.Load<Texture2D>("Sprites\\Menu\\newhealthbar1");
            subHealthBar = Content.Load<Texture2D>("Sprites\\Menu\\newhealthsubbar1");
            frameBack = Content.Load<Texture2D>("Sprites\\Menu\\newmeterback");
            frameBackFlash = Content.Load<Texture2D>("Sprites\\Menu\\newmeterback2");
            LoadMessage();
            wildBar = Content.Load<Texture2D>("Sprites\\Menu\\newwildbar1");
            wildSubBar = Content.Load<Texture2D>("Sprites\\Menu\\newwildsubbar1");
            wildThreshold = Content.Load<Texture2D>("Sprites\\Menu\\threshold");
            LoadMessage();
            titleCursor = Content.Load<Texture2D>("Sprites\\Menu\\titlecursor3");
            titleCursorFlash = Content.Load<Texture2D>("Sprites\\Menu\\titlecursorflash");
            castTitle = Content.Load<Texture2D>("Sprites\\Menu\\casttitle");
            storyBoard2 = Content.Load<Texture2D>("Sprites\\Menu\\story2");

            // Indices 1 and 2 get their own title art, and every other index shares the same
            // texture.
            for (int i = 0; i < charaArt.Length; i++)
            {
                if (i == 1)
                { charaArt[i] = Content.Load<Texture2D>("Sprites\\Menu\\genetitle"); }
                else if (i == 2)
                { charaArt[i] = Content.Load<Texture2D>("Sprites\\Menu\\eagletitle"); }
                else
                { charaArt[i] = Content.Load<Texture2D>("Sprites\\Menu\\acetitle3"); }
            }
            
            LoadMessage();

            //Load the map names from saved maps.
            ReadStageFolders();

            LoadMessage();
            for (int i = 0; i < hitSparks.Length; i++)
            { hitSparks[i] = new HitSparks(0, 0); }
            for (int i = 0; i < bonusSparkles.Length; i++)
            { bonusSparkles[i] = new HitSparks(0, 0); }

            LoadMessage();
            // Each player is created with matching player and input indices, then its score
            // keepers, stage timers and menu are filled.
            for (int i = 0; i < Players.Length; i++)
            {
                Players[i] = new Player();
                Players[i].playerIndex = i;
                
                Players[i].input.playerIndex = i;

                for (int c = 0; c < Player.columnMax; c++)
                {
                    for (int j = 0; j < Player.keeperSize; j++)
                    {
                        Players[i].scoreKeepers[c, j] = new ScoreKeeper();
                        Players[i].stageTimes[j] = new TimeKeeper();

                        Players[i].currentMenu.InitializeElements();
                        Players[i].currentMenu.InitializeMenu();
                        Players[i].currentMenu.playerIndex = i;
                    }
                }
            }
            LoadMessage();
            LoadControls();
            // The pools are filled to their lists' Capacity, which fixes how many draw entries and
            // actor slots exist.
            for (int i = 0; i < drawOrder.Capacity; i++)
            { drawOrder.Add(new DrawKeeper()); }
            for (int i = 0; i < actors.Capacity; i++)
            {
                // Each actor slot starts parked off-screen with type -1, which GetAssault treats
                // as empty. Its attackRegistry holds one flag per actor slot.
                actors.Add(new GameObject(-1));
                actors[i].position.X = -200;
                actors[i].position.Y = -900;
                actors[i].index = i;
                actors[i].attackRegistry = new bool[actors.Capacity];
                actors[i].currentJob = 0;
                actors[i].waitTime = 200;
                actors[i].actorType = -1;
            }
            LoadMessage();
            for (int i = 0; i < actors.Capacity; i++)
            {
                for (int j = 0; j < actors[i].attackRegistry.Length; j++)
                { actors[i].attackRegistry[j] = false; }
            }
            for (int i = 0; i < screenEffects.Length; i++)
            { screenEffects[i] = new HitSparks(0, -1); }
            LoadMessage();

            LoadMessage();
            Music.Initialize();

            LoadMessage();
            if (gameMode != -1)
            { ReadAnimations(); }
            LoadMessage();
        }
        #endregion

        protected override void UnloadContent()
        {
        }
        #endregion

        #region Triggering

        //Generic client stuff.
        public static void ClientInput(byte[] _buffer)
        {
            // The buffer must hold at least two bytes: byte 0 and byte 1 become player 1's input
            // values. A byte 1 of 4 or 6 sets the left stick fully left or right, and both sticks
            // are zeroed first so nothing carries over.
            Players[1].input.input = new Vector2(0f, 5f);
            Players[1].input.leftStick *= 0;
            Players[1].input.rightStick *= 0;

            Players[1].input.input.X = (int)_buffer[0];
            Players[1].input.input.Y = (int)_buffer[1];

            if (_buffer[1] == 4)
            { Players[1].input.leftStick.X = -1; }
            if (_buffer[1] == 6)
            { Players[1].input.leftStick.X = 1; }
            Console.WriteLine(_buffer[0].ToString() + " : " + _buffer[1].ToString());
        }

        /// <summary>
        /// Zeroes every event counter.
        /// </summary>
        public void ResetMothers()
        {
            for (int m = 0; m < eventMothers.Length; m++)
            { eventMothers[m] = 0; }
        }

        /// <summary>
        /// Counts the actor toward event _event only if it is on team 1, alive and not type 15.
        /// _event must be a valid index into eventMothers or -1.
        /// </summary>
        public void ReportToMother(int _actor, int _event)
        {
            if (_event != -1 && actors[_actor].actorType != 15 && actors[_actor].team == 1 && actors[_actor].health > 0)
            { eventMothers[_event]++; }
        }

        #endregion


        //Save stuff.
        public void ExitSave()
        {
        }

        #region ExitStuff
        /// <summary>
        /// ExitSave runs before the base exit handling.
        /// </summary>
        protected override void OnExiting(Object sender, EventArgs args)
        {
            ExitSave();
            base.OnExiting(sender, args);
        }
        #endregion
    }
}
