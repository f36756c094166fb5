/*
 * Holds a fixed table of 128 frames for one animation and counts the frames in use as those whose
 * index isn't -1; the constructor fills every slot and gives the first frame index 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto.Character
{
    class Animation
    {
        public Frame[] frames;
        public int maxFrames;

        public Animation()
        {
            frames = new Frame[128];
            for (int i = 0; i < frames.Length; i++)
            {
                frames[i] = new Frame();
            }
            frames[0].index = 0;
        }

        public int frameSize()
        {
            int count = 0;
            for (int i = 0; i < frames.Length; i++)
            {
                if (frames[i].index != -1)
                    count++;
            }

            return count;
        }
    }
}
