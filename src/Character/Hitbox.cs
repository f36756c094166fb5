/*
 * A plain data record that pairs a rectangle with an attack flag and an index.
 */
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto.Character
{
    class Hitbox
    {
        public Rectangle hitBox;
        public bool attack;
        public int index = -1;
    }
}
