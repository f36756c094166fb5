/*
 * A plain data record for a checkpoint: an active flag, a position, three bounding rectangles, and
 * fixed 32-slot arrays of trigger flags and areas.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Aces_Wild_Proto.Character;

namespace Aces_Wild_Proto
{
    class Checkpoint
    {
        public bool active;
        public Vector2 position;
        public Rectangle currentBounds;
        public Rectangle prevBounds;
        public Rectangle cameraBounds;
        public bool[] triggers = new bool[32];
        public Area[] areas = new Area[32];
    }
}
