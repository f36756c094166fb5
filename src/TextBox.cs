/*
 * Shows a block of text lines one character at a time and draws the shown part over dark bands.
 * Initialize copies the lines and restarts the reveal. Update adds one character every textDelay +
 * 1 calls and moves to the next line only when the current one is finished. Draw shows every
 * earlier line in full and the current line up to frame characters, and skips the lines after it
 * until they are reached.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    class TextBox
    {
        #region Attributes
        public string[] text;
        /// <summary>
        /// frame counts the characters shown on currentLine. stringLength is the summed length of
        /// all lines.
        /// </summary>
        public int frame, stringLength, currentLine;
        public static int textDelay = 1;
        public int textDelayFrame = textDelay;
        public Vector2 position, scale = new Vector2(0.95f,0.95f);
        public bool active;
        public float lineSpacing = 40;
        #endregion


        /// <summary>
        /// Sets up the text box from premade lines.
        /// </summary>
        /// <param name="_text">One entry per line</param>
        public void Initialize(string[] _text, Vector2 _pos)
        {
            text = new string[_text.Length];

            stringLength = 0;
            for (int i = 0; i < _text.Length; i++)
            {
                text[i] = _text[i];
                // Each entry's Length is read here, so a null line throws.
                stringLength += text[i].Length;
            }

            frame = 0;
            currentLine = 0;

            position = _pos;

            active = true;

            // Zeroing the delay counter makes the first Update wait before the first character
            // appears.
            textDelayFrame = 0;
        }

        public void Update()
        {
            //Delay a bit for dramatic effect
            if (textDelayFrame < textDelay)
            {
                // With textDelay 1 the counter goes from 0 to 1 and returns; the next call resets
                // it and shows a character. That gives one character per two calls.
                textDelayFrame++;
                return;
            }

            textDelayFrame = 0;

            if (frame < text[currentLine].Length)
                frame++;
            else
            { 
            //next line when current line complete
                if (currentLine < text.Length - 1)
                {
                    currentLine++;
                    frame = 0;
                }
            }
        }

        public void DeActivate()
        {
            active = false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (active)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (i <= currentLine)
                    {
                        if (i == currentLine)
                        {
                            if (text[i] != "")
                            {
                                // The band is turned a quarter turn and stretched by 1.25 per
                                // shown character, so it grows with the text. With frame 8 its
                                // scale is 8 × 1.25 = 10. It is placed one lineSpacing below the
                                // line's top, and empty lines get no band.
                                spriteBatch.Draw(Game1.gradient,
                                new Vector2(position.X - 4, position.Y + i * lineSpacing + lineSpacing),
                                new Rectangle(4, 0, 26, 38),
                                Color.Black, MathHelper.PiOver2, new Vector2(17, 38), new Vector2(1.1f, text[i].Substring(0, frame).Length * 1.25f), SpriteEffects.None, 0f);
                            }


                            spriteBatch.DrawString(Game1.font,
                                text[i].Substring(0, frame),
                                new Vector2(position.X, position.Y + i * lineSpacing),
                                Color.White, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);

                        }

                        else
                        {
                            if (text[i] != "")
                            {
                                // Finished lines get a band sized to their full length.
                                spriteBatch.Draw(Game1.gradient,
                                new Vector2(position.X - 4, position.Y + i * lineSpacing + lineSpacing),
                                new Rectangle(4, 0, 26, 38),
                                Color.Black, MathHelper.PiOver2, new Vector2(17, 38), new Vector2(1.1f, text[i].Length * 1.25f), SpriteEffects.None, 0f);
                            }

                            spriteBatch.DrawString(Game1.font,
                                text[i],
                                new Vector2(position.X, position.Y + i * lineSpacing),
                                Color.White, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);
                        }
                    }
                }
            }
        }
    }
}
