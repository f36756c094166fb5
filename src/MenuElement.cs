/*
 * A single menu entry that eases its position, bar size and bar colour toward target values and
 * draws itself as a bar, an optional cursor and a label. Setters such as SetShift,
 * SetCharacterName and the carousel methods snap fields to a starting state. Update,
 * CharacterUpdate or CharacterNameUpdate then close a fixed fraction of the remaining gap on each
 * call. Draw, DrawTitle, DrawStage or DrawCharacter render the result. Update resets the targets
 * on every call and lets SetCurrentIndex override them, so the highlight follows currentIndex only
 * through Update. fontFlash fades by repeated multiplication, which gives a decaying flash over
 * the label and cursor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Aces_Wild_Proto
{
    class MenuElement
    {
        #region Assets
        /// <summary>
        /// Fraction of the remaining gap closed per call; at 0.37, each call moves position 37% of
        /// the way to its target.
        /// </summary>
        public static float shiftSpeed = 0.37f;
        public static float rectShiftSpeed = 0.4f;
        public static float cursorFlashSpeed = 0.85f;
        public static float rectColorShiftSpeed = 0.2f;

        /// <summary>
        /// Offset of the bar from position in Draw, multiplied by scale.
        /// </summary>
        public static Vector2 rectOffset=new Vector2(-1, 38);
        #endregion
        #region Attributes
        public Vector2 position;
        public Vector2 targetPosition;
        public Vector2 rectScale = new Vector2(2000, 40);
        public Vector2 targetRectScale = new Vector2(2000, 29);
        public Vector2 textOffset;
        public Vector2 scale;
        public Vector2 shiftPosition = new Vector2(0, 0);
        public Color rectColor = new Color(0, 0, 0, 160);
        public Color rectTargetColor;
        public Color fontFlash;
        public string name = "menu";
        public int indexX;
        public int indexY;
        public bool currentIndex;
        #endregion
        #region methods
        /// <summary>
        /// Stores the grid indices and takes the label from Menu.GetTypeName().
        /// </summary>
        public void Initialize(int _x, int _y)
        {
            indexX = _x;
            indexY = _y;
            scale = new Vector2(1f, 1f);
            name = Menu.GetTypeName();
        }
        /// <summary>
        /// Targets are reset to the plain look on every call, so the highlight only lasts while
        /// currentIndex stays true.
        /// </summary>
        public void Update()
        {
            rectTargetColor = new Color(0, 0, 0, 160);
            targetRectScale.Y = 29f;
            shiftPosition = new Vector2(0f, 0f);
            if (currentIndex == true)
            {
                SetCurrentIndex();
            }
            ShiftAttributes();
        }
        public void CharacterUpdate()
        {
            shiftPosition = new Vector2(0f, 0f);
            ShiftCharacterAttributes();
        }
        public void CharacterNameUpdate()
        {
            ShiftCharacterNameAttributes();
        }
        public void ShiftAttributes()
        {
            // Example: rectScale.Y 40 with target 29 at 0.4 becomes 35.6, then 32.96, and so on
            // toward 29.
            rectScale += (targetRectScale - rectScale) * rectShiftSpeed;
            // An indexX of -1 eases straight to targetPosition. Every other entry aims at
            // targetPosition plus Menu.position plus shiftPosition, so it follows the menu's
            // movement.
            if (indexX != -1)
            {
                position += (targetPosition - position + Menu.position + shiftPosition) * shiftSpeed;
            }
            else
            {
                position += (targetPosition - position) * shiftSpeed;

            }
            // Each channel step is truncated toward zero when cast to byte, so a small gap stops
            // moving: a gap of 4 at 0.2 gives 0.8, which truncates to 0.
            rectColor.R += (byte)((float)(rectTargetColor.R - rectColor.R) * rectColorShiftSpeed);
            rectColor.G += (byte)((float)(rectTargetColor.G - rectColor.G) * rectColorShiftSpeed);
            rectColor.B += (byte)((float)(rectTargetColor.B - rectColor.B) * rectColorShiftSpeed);
            rectColor.A += (byte)((float)(rectTargetColor.A - rectColor.A) * rectColorShiftSpeed);
            // Multiplying a Color by a float scales all four channels, including alpha; at 0.85,
            // 255 falls to about 216, then 184.
            fontFlash *= cursorFlashSpeed;
        }
        /// <summary>
        /// The character screen uses fixed rates of 0.15 for position and 0.1 for colour, and fades
        /// the flash by half on each call.
        /// </summary>
        public void ShiftCharacterAttributes()
        {
            rectScale += (targetRectScale - rectScale) * rectShiftSpeed;
            position += (targetPosition - position + Menu.position) * 0.15f;
            rectColor.R += (byte)((float)(rectTargetColor.R - rectColor.R) * 0.1f);
            rectColor.G += (byte)((float)(rectTargetColor.G - rectColor.G) * 0.1f);
            rectColor.B += (byte)((float)(rectTargetColor.B - rectColor.B) * 0.1f);
            rectColor.A += (byte)((float)(rectTargetColor.A - rectColor.A) * 0.1f);
            fontFlash *= 0.5f;
        }
        /// <summary>
        /// Unlike ShiftAttributes, this ignores Menu.position and eases toward targetPosition plus
        /// the shiftPosition set in SetCharacterName.
        /// </summary>
        public void ShiftCharacterNameAttributes()
        {
            rectScale += (targetRectScale - rectScale) * rectShiftSpeed;
            position += (targetPosition - position + shiftPosition) * shiftSpeed;
            rectColor.R += (byte)((float)(rectTargetColor.R - rectColor.R) * rectColorShiftSpeed);
            rectColor.G += (byte)((float)(rectTargetColor.G - rectColor.G) * rectColorShiftSpeed);
            rectColor.B += (byte)((float)(rectTargetColor.B - rectColor.B) * rectColorShiftSpeed);
            rectColor.A += (byte)((float)(rectTargetColor.A - rectColor.A) * rectColorShiftSpeed);
            fontFlash *= cursorFlashSpeed;
        }
        /// <summary>
        /// The character select and start game menus keep the plain look. Every other menu type
        /// turns the highlighted entry's bar orange, thins it toward 15, and shifts it 40 pixels
        /// left.
        /// </summary>
        public void SetCurrentIndex()
        {
            switch (Menu.type)
            {
                case (Menu.CHARACTER_SELECT):
                case (Menu.START_GAME):
                    break;
                default:
                    rectTargetColor = new Color(255, 55, 0, 255);
                    targetRectScale.Y = 15f;
                    shiftPosition = new Vector2(-40, 0);
                    break;

            }
        }
        /// <summary>
        /// Snaps the bar to 60 high and yellow and restarts the flash. The next update eases both
        /// back toward their targets.
        /// </summary>
        public void SetShift()
        {
            rectScale.Y = 60f;
            rectColor = new Color(255, 255, 0, 255);
            fontFlash = new Color(255, 255, 255, 0);
        }
        public void Flash(Color _flash)
        {
            rectColor = _flash;
        }

        /// <summary>
        /// The name slides in from 1000 pixels off-screen: from the left for player 0 and from the
        /// right for player 1. Its target sits 42.2% of the width in from that side, and the two
        /// shifts mirror each other. textOffset centres the text on position using half its
        /// measured width. A _player other than 0 or 1 keeps the current position and targets.
        /// </summary>
        public void SetCharacterName(int _indexX, int _player)
        {
            name = Game1.GetCharacterName(_indexX);
            rectScale.X = 10;
            targetRectScale.X = 800;
            fontFlash = new Color(255, 255, 255, 0);
            rectColor = new Color(0, 0, 0, 160);
            rectTargetColor = new Color(0, 0, 0, 160);
            textOffset = new Vector2(-Game1.font.MeasureString(name).X * 0.5f, 0f);
            if (_player == 0)
            {
                position = new Vector2(-1000, Game1.gameHeight * 0.8f);
                targetPosition = new Vector2(Game1.gameWidth * 0.422f, Game1.gameHeight * 0.8f);
                shiftPosition = new Vector2(-(targetRectScale.X * 0.5f) + (Game1.font.MeasureString(name).X * 0.5f) + 1, 0);
            }
            else if (_player == 1)
            {
                position = new Vector2(Game1.gameWidth + 1000, Game1.gameHeight * 0.8f);
                targetPosition = new Vector2(Game1.gameWidth - Game1.gameWidth * 0.422f, Game1.gameHeight * 0.8f);
                shiftPosition = new Vector2((targetRectScale.X*0.5f) - (Game1.font.MeasureString(name).X * 0.5f) - 1, 0);
            }
        }
        /// <summary>
        /// Moves the entry to X = 1000, so that the next easing slides it back in, and restarts the
        /// flash.
        /// </summary>
        public void SetCarouselShift()
        {
            position.X = 1000f;
            fontFlash = new Color(255, 255, 255, 0);
        }
        /// <summary>
        /// Starts the stage label from X = -1000. Outside arena mode the label gets a 1-based
        /// prefix; for example, index 0 becomes "Stage 1 : " followed by the zone name.
        /// </summary>
        public void SetStageCarouselShift(int _index)
        {
            position.X = -1000f;
            fontFlash = new Color(255, 255, 255, 0);
            name = Game1.GetZoneName(_index);
            if (Game1.arena == false)
            {
                name = "Stage " + (_index + 1) + " : " + Game1.GetZoneName(_index);
            }
        }
        /// <summary>
        /// The bar is drawn with a vertical origin of 0.5, so it is centred on its offset. The
        /// label is drawn twice: white in the normal font, then in flatFont tinted by fontFlash as
        /// an overlay.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.blankTex, position + rectOffset*scale, null, rectColor, 0, new Vector2(0, 0.5f), rectScale*scale, SpriteEffects.None, 0f);
            if (currentIndex == true)
            {
                spriteBatch.Draw(Game1.titleCursor, position + new Vector2(19, 19) * scale, null, Color.White, 0, new Vector2(Game1.titleCursor.Width / 2, Game1.titleCursor.Height / 2), new Vector2(0.6f, 0.6f)*scale, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.titleCursorFlash, position + new Vector2(19, 19) * scale, null, fontFlash, 0, new Vector2(Game1.titleCursor.Width / 2, Game1.titleCursor.Height / 2), new Vector2(0.6f, 0.6f)*scale, SpriteEffects.None, 0f);

            }
            spriteBatch.DrawString(Game1.font, name, position, Color.White,0,new Vector2(0f,0f),scale,SpriteEffects.None,0f);
            spriteBatch.DrawString(Game1.flatFont, name, position, fontFlash,0,new Vector2(0,0),scale,SpriteEffects.None,0f);
           
        }
        /// <summary>
        /// The bar is anchored to targetPosition, not position, so it stays in place while the text
        /// eases in; scale is not applied.
        /// </summary>
        public void DrawTitle(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.blankTex, targetPosition + new Vector2(-200, 38), null, rectColor, 0, new Vector2(0, 0.5f), rectScale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font, name, position, Color.White);
        }
        public void DrawStage(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Game1.font, name, position, Color.White);
        }
        /// <summary>
        /// Ignores scale. The cursor and both text layers use textOffset to centre on position, and
        /// the bar adds shiftPosition with a centred origin.
        /// </summary>
        public void DrawCharacter(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.blankTex, position + new Vector2(0, 38) + shiftPosition, null, rectColor, 0, new Vector2(0.5f, 0.5f), rectScale, SpriteEffects.None, 0f);
            spriteBatch.Draw(Game1.titleCursor, position + new Vector2(19, 19) + textOffset, null, Color.White, 0, new Vector2(Game1.titleCursor.Width / 2, Game1.titleCursor.Height / 2), new Vector2(0.6f, 0.6f), SpriteEffects.None, 0f);
            spriteBatch.Draw(Game1.titleCursorFlash, position + new Vector2(19, 19) + textOffset, null, fontFlash, 0, new Vector2(Game1.titleCursor.Width / 2, Game1.titleCursor.Height / 2), new Vector2(0.6f, 0.6f), SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font, name, position + textOffset, Color.White);
            spriteBatch.DrawString(Game1.flatFont, name, position + textOffset, fontFlash);
        }
        #endregion
    }
}
