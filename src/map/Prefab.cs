/*
 * Holds a placed map piece with its position, index, bounds, size, flag and fixed segment array.
 */
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto.map
{
    class Prefab
    {
        public Vector2 position;
        public int index;
        public bool multi;
        public int size;

        public Rectangle bounds;

        public MapSegment[] segments = new MapSegment[Map.segmentSize];
    }
}
