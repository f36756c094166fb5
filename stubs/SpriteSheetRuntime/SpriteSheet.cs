// SpriteSheet: one texture holding many sprites, each sprite's rectangle by index and its index by
// name. Stands in for the runtime half of XNA's Sprite Sheet sample, which no registry serves; it has
// only the members the game calls. SpriteSheetReader loads the .xnb files that
// stubs/SpriteSheetWriter writes: the texture, the rectangles, then the names.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    public class SpriteSheet
    {
        internal Texture2D texture;
        internal List<Rectangle> spriteRectangles = new List<Rectangle>();
        internal Dictionary<string, int> spriteNames = new Dictionary<string, int>();

        public Texture2D Texture
        {
            get { return texture; }
        }

        public Rectangle SourceRectangle(int spriteIndex)
        {
            return spriteRectangles[spriteIndex];
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException.
        /// </summary>
        public Rectangle SourceRectangle(string spriteName)
        {
            return spriteRectangles[spriteNames[spriteName]];
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException.
        /// </summary>
        public int GetIndex(string spriteName)
        {
            return spriteNames[spriteName];
        }
    }

    public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
    {
        protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
        {
            SpriteSheet sheet = new SpriteSheet();
            sheet.texture = input.ReadObject<Texture2D>();
            for (int i = input.ReadInt32(); i > 0; i--)
            {
                sheet.spriteRectangles.Add(new Rectangle(input.ReadInt32(), input.ReadInt32(), input.ReadInt32(), input.ReadInt32()));
            }
            for (int i = input.ReadInt32(); i > 0; i--)
            {
                sheet.spriteNames.Add(input.ReadString(), input.ReadInt32());
            }
            return sheet;
        }
    }
}
