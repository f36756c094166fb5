/*
 * Holds one rectangular map region with a flag, a layer, a trigger value, a location, up to 32
 * script lines and run-time state: active, wait time, current script frame and whether the player
 * is inside. Callers fill it through the setters and read it through the getters. Initialize
 * restores the same run-time state the constructor sets and blanks every script line. It leaves
 * area, flag, layer, loc and the buck fields as they were.
 */
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    class Area
    {
        public Rectangle area;
        public int flag = -1;
        public int layer;
        public int trigger;
        public bool active;
        public int waitTime;
        public int scriptFrame;
        /// <summary>
        /// Fixed at 32 entries. SetScript indexes it directly, so s must be 0 to 31 or it throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string[] script = new string[32];
        public bool playerIn;
        public Vector2 loc;

        public int buckType = 0;
        public int buckRank = 0;
        public int buckSize = 0;
        public Vector2 buckLoc = new Vector2();

        public Area()
        {
            active = false;
            waitTime = 0;
            scriptFrame = 0;
            playerIn = false;
            trigger = 0;

            for (int s = 0; s < script.Length; s++)
            {
                script[s] = "";
            }
        }

        public void Initialize()
        {
            active = false;
            waitTime = 0;
            scriptFrame = 0;
            playerIn = false;
            trigger = 0;

            for (int s = 0; s < script.Length; s++)
            {
                script[s] = "";
            }
        }

        public Rectangle GetArea()
        {
            return (area);
        }

        public int GetFlag()
        {
            return (flag);
        }

        public int GetLayer()
        {
            return (layer);
        }

        public void SetTrigger(int _trig)
        {
            trigger = _trig;
        }

        public void SetLoc(Vector2 _loc)
        {
            loc = _loc;
        }

        public void SetScript(int s, string _scr)
        {
            script[s] = _scr;
        }

        public void SetArea(Rectangle _area)
        {
            area = _area;
        }

        public void SetFlag(int _flag)
        {
            flag = _flag;
        }

        public void SetLayer(int _layer)
        {
            layer = _layer;
        }
    }
}
