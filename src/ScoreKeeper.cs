/*
 * Holds one on-screen score entry that slides in from the right and fades. Reset or Initialize
 * picks a target slot and puts the entry one game width to the right of it. Each update then moves
 * the entry a fifth of the remaining distance toward that slot and fades either its main color or
 * its flash overlay.
 */
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    class ScoreKeeper
    {
        public static int rowWidth = 30;
        public static int columnWidth = 110;
        public static byte flashRate = 5;
        public static byte scoreflashRate = 2 * 7;
        public static int posX = 75;
        public static int posY = 125;

        public Vector2 position;
        public Vector2 scale = new Vector2(0.6f, 0.7f);
        public Vector2 origin = new Vector2(0, 0);
        public Vector2 targetPosition;
        public string data = "";
        public Color color = Color.White;
        public Color flash = new Color(0, 0, 0, 0);

        public int frame = -1;

        /// <summary>
        /// Columns run along X and rows along Y; for example, column 1 and row 2 give a target of
        /// (185, 185).
        /// </summary>
        public void Reset(int _column, int _interval)
        {
            frame = -1;
            color = Color.White;
            flash = new Color(0, 0, 0, 0);
            targetPosition = new Vector2(posX, posY);
            targetPosition.X += _column * columnWidth;
            targetPosition.Y += _interval * rowWidth;
            position = targetPosition;
            position.X += Game1.gameWidth;
        }

        public void Initialize(string _data, int _interval, int _column, int _index)
        {
            if (_interval == 1 && Game1.arena)
            {
                data = "";
                return;
            }
            // Rows at or past Player.keeperSize keep their old text, color and target, and only
            // move off screen again.
            if (_interval < Player.keeperSize)
            {
                frame = 0;
                color = Color.White;
                // For example, row 1 and column 0 give (147, 217, 175).
                color = new Color(
                    (int)(67 + (_interval * 80) + ((_column) * 20)),
                    (int)(217 - ((_column) * 20)),
                    (int)(255 - ((_interval) * 80)));

                scale = new Vector2(0.7f, 0.7f);

                data = _data;

                if (_interval == 0)
                    scale = new Vector2(1f, 1f);

                if (_interval == 2) scale = new Vector2(.95f, .95f);

                targetPosition = new Vector2(posX, posY);

                // Unlike Reset, both column and row shift Y here, and every row except the first
                // is moved 100 to the right.
                targetPosition.Y += _column * columnWidth;
                targetPosition.Y += _interval * rowWidth;

                if (_interval != 0)
                    targetPosition.X += 100;
            }

            position = targetPosition;
            position.X += Game1.gameWidth;
        }

        /// <summary>
        /// Lowers red and green by 14 and blue by 42 on each call, stopping at zero.
        /// </summary>
        public void ScoreFlashUpdate()
        {
            flash.R = (byte)MathHelper.Clamp(flash.R - scoreflashRate, 0, 255);
            flash.G = (byte)MathHelper.Clamp(flash.G - (scoreflashRate * 1), 0, 255);
            flash.B = (byte)MathHelper.Clamp(flash.B - (scoreflashRate * 3), 0, 255);
        }

        /// <summary>
        /// At 5 per channel on each call, white reaches black after 51 calls.
        /// </summary>
        public void UpdateFlash()
        {
            frame++;

            position += (targetPosition - position) * 0.2f;

            color.R = (byte)MathHelper.Clamp(color.R - flashRate, 0, 255);
            color.G = (byte)MathHelper.Clamp(color.G - flashRate, 0, 255);
            color.B = (byte)MathHelper.Clamp(color.B - flashRate, 0, 255);
        }

        public void Update()
        {
            position += (targetPosition - position) * 0.2f;
            ScoreFlashUpdate();
            frame++;
        }
    }
}
