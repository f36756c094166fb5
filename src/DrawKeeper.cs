/*
 * Holds two public fields, a float zLayer and an integer index.
 */
namespace Aces_Wild_Proto
{
    class DrawKeeper
    {
        public float zLayer;
        public int index;
    }
}
