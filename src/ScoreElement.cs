/*
 * Holds one result record: character, score, KOs, grade, fails, stage, timing and difficulty.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
namespace Aces_Wild_Proto
{
    class ScoreElement
    {
        public TimeKeeper time = new TimeKeeper();
        public int character;
        public int score;
        public int KOs;
        public int grade;
        public int fails;
        /// <summary>
        /// Copies Game1.difficulty when the object is created; later changes do not follow.
        /// </summary>
        public int difficulty = Game1.difficulty;
        public int stage;
    }
}
