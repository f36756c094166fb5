/*
 * Holds a named zone with its sub-zones, a fixed set of score elements, and a current and a target
 * position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Aces_Wild_Proto
{
    class Zone
    {
        public SubZone[] subZones;
        public static byte scoreSize = 5;
        /// <summary>
        /// Each array gets its size from scoreSize when a Zone is created.
        /// </summary>
        public ScoreElement[] scores = new ScoreElement[scoreSize];

        public float position;
        public float targetPosition;
        public string name = "";

        /// <summary>
        /// This only sets the target and does not move position.
        /// </summary>
        public void SetTargetPosition(float _value)
        {
            targetPosition = _value;
        }
    }
}
