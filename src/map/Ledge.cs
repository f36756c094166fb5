/*
 * Stores a ledge as up to sixteen Vector2 nodes, with a node count and flags.
 */
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto.map
{
    public class Ledge
    {
        public Vector2[] node = new Vector2[16];

        public int totalNodes;

        public int flags;

        /// <summary>
        /// Indexes outside 0 to 15 throw; totalNodes is not consulted.
        /// </summary>
        public Vector2 GetNode(int i)
        {
            return this.node[i];
        }

        public void SetNode(int i, Vector2 v)
        {
            this.node[i] = v;
        }

    }
}
