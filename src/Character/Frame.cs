/*
 * Groups a frame index with fixed arrays of six parts and two hitboxes, all created up front.
 */
namespace Aces_Wild_Proto.Character
{
    class Frame
    {
        public int index = -1;
        public Part[] parts;
        public Hitbox[] hitBoxes;

        public Frame()
        {
            // Each slot gets its own instance, so no element starts out null.
            parts = new Part[6];
            for(int i = 0; i < parts.Length; i++)
            {
                parts[i] = new Part();
            }

            hitBoxes = new Hitbox[2];
            for (int i = 0; i < hitBoxes.Length; i++)
            {
                hitBoxes[i] = new Hitbox();
            }
        }
    }
}
