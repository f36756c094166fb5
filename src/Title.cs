/*
 * Runs the opening story, the title screen and the end-of-game epilogue and credits as a
 * frame-counted state machine, driven by one Update call per frame. stage picks the mode: 0 plays
 * story pages chosen by storyStage, and 2 runs the title screen timeline on frame. Each story page
 * fades in, opens a text box through Game1, holds long enough for the text to be typed, may step
 * through several text boxes, then fades out before storyStage advances. EndGame re-enters the
 * story at the epilogue, and the page after the credits sets Game1's reset flag.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    class Title
    {
        /// <summary>
        /// storyFrame counts frames within the current page and storyStage picks the page. textStep
        /// and textMax step through several text boxes on one page.
        /// </summary>
        public int storyFrame, storyStage, textStep, textMax;
        public byte storyFade;
        /// <summary>
        /// This field is static, so every Title shares it. It is recomputed whenever a page's
        /// content is set up, which replaces the initial 420 on the first page.
        /// </summary>
        public static int storyFrameMax = 420;
        public int storyFadeTime = 27;
        public int frame = -10;
        public int stage;
        Vector2 titlePos = new Vector2(50, 435);

        public void Update()
        {
            // Story sets stage 1 when the opening ends. This turns it into the title screen with
            // frame 0 on the next call, so the title timeline starts from its frame-0 setup.
            if (stage == 1)
            {
                stage = 2;
                frame = 0;
            }

            switch (stage)
            {
                case (0):
                    Story();
                    break;
                case (1):
                    Intro();
                    break;
                case (2):
                    TitleScreen();
                    break;
            }

            // frame advances after the mode runs, so a mode that sets frame to -1 sees 0 on its
            // next call.
            frame++;
        }
        public void Story()
        {
            #region Text
            // A page's content is set up on the first frame after its fade-in, when storyFrame
            // equals storyFadeTime. It is set up again each time a multi-step page rewinds
            // storyFrame back to this point.
            if (storyFrame == storyFadeTime)
            {
                switch (storyStage)
                {
                    case (0):
                        // The first page opens no text box. It only starts music and uses the
                        // fixed 300-frame length set below.
                        Music.Play("levelclear");
                        break;
                    case (1):
                        Game1.InitializeTextBox(new string[] { "Quiet Island", "An ancient land home to Warrior Clans", "Mostly Ninjas" }, titlePos);
                        break;
                    case (2):
                        Game1.InitializeTextBox(new string[] { "Wilder Clan Law Dictates:", "Every 15 years a Battle Circuit", "is held to decide the mightest warrior", "The Maximus Circuit" }, titlePos);
                        break;
                    case (3):
                        Game1.InitializeTextBox(new string[] { "Last fighter standing on the island wins", "They are awarded cash money and the", "rights to the Wilder Ninja Clan Land", "For 500 years the Wilders have won" }, titlePos);
                        break;
                    case (4):
                        Game1.InitializeTextBox(new string[] { "Rex, One of two Wilder Clan Heirs,",  "has made a deal with key entrants",  "They will ensure Rex wins so he", "can sell the land to Ruter Corp", "and split the earnings" }, titlePos);
                        break;
                    case (5):
                        Game1.InitializeTextBox(new string[] { "But splitting the pot is for babies", "I'm the other heir and they'll", "have to get through me first", "I'll show them true maniac fighting!" }, titlePos);
                        // Music stops on the last opening page, before storyStage 6 hands over to
                        // the title screen.
                        Music.Stop();
                        break;
                        #region Case 7, Post game, The 3 opening characters        
                    // This page is reached through EndGame. textMax 1 shows two text boxes, steps
                    // 0 and 1, on this page.
                    case (7):
                        textMax = 1;
                        switch (textStep)
                        {
                            case (0):
                                Game1.InitializeTextBox(new string[] { "Congratulations!", "You are the champion", "of the", "Maximus Circuit!" }, titlePos);
                                break;
                            case (1):
                                Game1.InitializeTextBox(new string[] { "With Cash Money", "and", "Acres of Ninja Land", "What Will " + Game1.GetPlayerName(0) + " Do...?" }, titlePos);
                                break;
                        }
                        break;
                    case (8):
                        // The epilogue depends on player 0's character. For a value other than 0
                        // to 2, no text box is opened and textMax keeps the 0 set during the
                        // fade-in.
                        switch (Game1.GetPlayerCharacter(0))
                        {
                            case (0):
                                textMax = 1;
                                switch (textStep)
                                {
                                    case (0):
                                        Game1.InitializeTextBox(new string[] { "Having won the tournament,", "Ace can continue living Rent Free", "and maybe pay his student loans", "But with winning the land", "comes responsibility" }, titlePos);
                                        break;
                                    case (1):
                                        Game1.InitializeTextBox(new string[] { "Will leading the clan be worth it?", "Or will he shrug it off?",  "Ace is tired but excited for", "his next adventure!" }, titlePos);
                                        break;
                                }
                                break;
                            case (1):
                                textMax = 1;
                                switch (textStep)
                                {
                                    case (0):
                                        Game1.InitializeTextBox(new string[] { "Having claimed leadership of the", "Wilder Clan, Eagle can continue it's", "proud legacy of Warrior Culture,",  "Honor and Community Service" }, titlePos);
                                        break;
                                    case (1):
                                        Game1.InitializeTextBox(new string[] { "But will a Morris Ninja be", "accepted as a leader?", "Eagle is happy that his training,", "hard work, and loyalty has paid off!" }, titlePos);
                                        break;
                                }
                                break;
                            case (2):
                                textMax = 1;
                                switch (textStep)
                                {
                                    case (0):
                                        Game1.InitializeTextBox(new string[] { "Having traveled far from off", "the island, Gene was able to face", "all of the strong opponents he", "had heard about" }, titlePos);
                                        break;
                                    case (1):
                                        Game1.InitializeTextBox(new string[] { "But His bag is already packed",  "and with extra cash", "Abandoning the land and Wilder Leadership," ,  "Gene continues his search for", "strong opponents" }, titlePos);
                                        break;
                                }
                                break;
                        }
                        break;
                        #endregion
                    case (9):
                        #region Credits
                        // textMax 9 shows ten credit boxes, steps 0 through 9, on this page before
                        // it fades out.
                        textMax = 9;
                        switch (textStep)
                        {
                            case (0):
                                Game1.InitializeTextBox(new string[] { "Thank you so much for playing!" }, titlePos);
                                break;
                            case (1):
                                Game1.InitializeTextBox(new string[] { "Aces Wild", "Game and Art by Jordan Vale", "and", "Music by Casey Orr" }, titlePos);
                                break;
                            case (2):
                                Game1.InitializeTextBox(new string[] { "< Voice >", "Nils Amberg - Herman and Leslie Ruter", "Priya Lenton - Joan Heart", "Marcus Pell - Gene Drift", "Daniel Rowe - Eagle Morris/Ninja" }, titlePos);
                                break;
                            case (3):
                                Game1.InitializeTextBox(new string[] { "Anna Kepler - Rena Serena", "Owen 'Skyquill' Brandt - Ironside", "Peter Lund - Rex Wilder", "Laura Finch - Valkyrie", "Victor Hale - Low Level Ninja" }, titlePos);
                                break;
                            case (4):
                                Game1.InitializeTextBox(new string[] { "< Special Thanks >", "Pixelwren", "Lenslight", "Ray 'Ironleaf' Calder", "Tom 'Quillnix' Calder" }, titlePos);
                                break;
                            case (5):
                                Game1.InitializeTextBox(new string[] { "Varnox", "Emberwit", "oxyluma", "Elliot Sage", "Nora Quist" }, titlePos);
                                Music.Stop();
                                break;
                            case (6):
                                Game1.InitializeTextBox(new string[] { "Felix Marden", "ZolTrix", "Ivan Pratt", "Gus Loring", "Hugo Denn" }, titlePos);
                                Music.Stop();
                                break;
                            case (7):
                                Game1.InitializeTextBox(new string[] { "Mara Vale", "Lena Vale" }, titlePos);
                                break;
                            case (8):
                                Game1.InitializeTextBox(new string[] { "...and You!" }, titlePos);
                                break;
                            case (9):
                                Game1.InitializeTextBox(new string[] { "Thank You Again!",  "Believe In Yourself and Stay Wild"," ",  "(c)2013" ,  "Bright Hollow Games" }, titlePos);
                                break;
                        }
                        #endregion
                        break;
                }

                // The page length allows (textDelay + 2) frames per character, both fades and 120
                // frames of hold. For a text box length of 60 from Game1, that is 60 × 3 + 54 +
                // 120 = 354.
                storyFrameMax = Game1.GetTextBoxLength() * (TextBox.textDelay + 2) + (storyFadeTime * 2) + 120;

                if (storyStage == 0)
                {
                    storyFrameMax = 300;
                }
            }
            // storyStage 6 ends the opening story, and Update picks up stage 1 on its next call.
            if (storyStage == 6)
            {
                stage = 1;
                frame = -10;
            }

            if (storyStage == 10)//Special case for restarting game at end
            {
                Game1.resetSwitch = true;
            }
            #endregion
            #region fade
            // Each page has three phases by storyFrame. Below storyFadeTime the fade value falls
            // by 9 per frame. Up to storyFrameMax - storyFadeTime it is held at 0. After that it
            // rises by 9 per frame until the page ends.
            storyFrame++;
            if (storyFrame < storyFadeTime)
            {
                storyFade -= 9;
                MathHelper.Clamp(storyFade, 0, 255);
                // Clearing textStep and textMax on every fade-in frame starts each page at its
                // first text step. The page's setup then sets textMax on frame storyFadeTime.
                textStep = 0;
                textMax = 0;
            }
            else if (storyFrame <= (storyFrameMax - storyFadeTime))
            {
                storyFade = 0;
            }
            else if (storyFrame > (storyFrameMax - storyFadeTime))
            {
                // The rewind goes to storyFadeTime - 1, not lower. The increment makes it
                // storyFadeTime on the next call, which skips the fade-in branch so textStep is
                // kept, and the call after that re-runs the setup for the new step. One lower
                // would land in the fade-in branch and reset textStep to 0.
                if (textStep < textMax)
                {
                    textStep++;
                    storyFrame = storyFadeTime - 1;
                }
                else
                {
                    storyFade += 9;
                    MathHelper.Clamp(storyFade, 0, 255);
                }
            }

            // When the page ends, the screen is left fully faded and the next page is chosen. Its
            // count restarts at 0, so its setup runs after a fresh fade-in.
            if (storyFrame >= storyFrameMax)
            {
                storyFade = 255;
                storyStage++;
                storyFrame = 0;
                Game1.DeactivateTextBox();
            }
            #endregion
        }
        public void Intro()
        {
            // Both checks hand over to the title screen with frame -1, which Update's increment
            // turns into 0, so TitleScreen begins with its frame-0 setup.
            if (frame == 0)//start game
            {
                Game1.ignoreInput = false;
                stage = 2;
                frame = -1;
                Game1.ClearScreenEffects();
            }

            if (frame == 160)//End game splash
            {
                stage = 2;
                frame = -1;
                Game1.ClearScreenEffects();
            }

        }
        public void EndGame()
        {
            // This re-enters story mode at the epilogue page. storyFrame 0 gives that page a fresh
            // fade-in.
            stage = 0;
            storyStage = 7;
            frame = 0;
            storyFrame = 0;
        }
        public void TitleScreen()
        {
            if (frame > 0)
            {
                // Every frame after 0 adds two effect-52 calls and back effect 110, plus back
                // effect 111 on frames 1, 11, 21 and so on.
                Game1.CallScreenEffect(52, new Vector2(200, 200), 0);
                Game1.CallScreenEffect(52, new Vector2(200, 200), 0);
                Game1.CallBackEffect(110, new Vector2(200, 200));
                //One flash
                if (frame % 10 == 1)
                {
                    Game1.CallBackEffect(111, new Vector2(200, 200));
                }

                // This randomly adds the same effect 135 used at frame 192, but only while
                // Menu.type is Menu.TITLE.
                if (Rand.GetRandomInt(0, 20) == 0 && Menu.type == Menu.TITLE)
                    Game1.CallScreenEffect(135, Vector2.Zero, 0);
            }

            if (frame == 0)
            {
                // Clear cuts any story music at once and resets the recorded name, so Play("menu")
                // at frame 161 starts the cue fresh.
                Music.Clear();
                Audio.PlayCue("titlesplash");
                //Called on screen initially
                Game1.CallScreenEffect(50, new Vector2(432, 233), 0);
            }

            if (frame == 180)
            {
                // Input is re-enabled here, at frame 180.
                Audio.PlayCue("acestitle");
                Game1.ignoreInput = false;
            }

            if (frame == 161)
            {
                // Frames 161 and 180 come before the loop point, so the menu music and the title
                // cue play once each time the title screen is entered.
                Music.Play("menu");
            }

            // Frames 205 to 212 fire one effect per frame, alternating the 60–63 series with the
            // 64–67 series.
            switch (frame)
            {
                case (192):
                    //Flash
                    //179-192 IDLE
                    Game1.CallScreenEffect(135, Vector2.Zero, 0);
                    break;
                case (205):
                    Game1.CallScreenEffect(60, new Vector2(200, 200), 0);
                    break;
                case (206):
                    Game1.CallScreenEffect(64, new Vector2(200, 200), 0);
                    break;
                case (207):
                    Game1.CallScreenEffect(61, new Vector2(200, 200), 0);
                    break;
                case (208):
                    Game1.CallScreenEffect(65, new Vector2(200, 200), 0);
                    break;
                case (209):
                    Game1.CallScreenEffect(62, new Vector2(200, 200), 0);
                    break;
                case (210):
                    Game1.CallScreenEffect(66, new Vector2(200, 200), 0);
                    break;
                case (211):
                    Game1.CallScreenEffect(63, new Vector2(200, 200), 0);
                    break;
                case (212):
                    Game1.CallScreenEffect(67, new Vector2(200, 200), 0);
                    break;
            }

            if (frame > 460)//462 frames total (7.7s)
            {
                // After the reset to 192, Update's increment resumes at 193. The loop therefore
                // replays frames 193 to 461, including the 205–212 sequence, but not the frame-192
                // effect or anything earlier.
                frame = 192;//After intro, Static title screen loop
            }
        }
    }
}
