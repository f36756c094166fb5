/*
 * Plain data holder for one part: location, rotation, color, flip flag, scale starting at (1, 1),
 * sprite and character indices, and an index starting at -1.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto.Character
{
	class Part
	{
		public Vector2 location;
		public float rotation;
		public Color color;
		public Boolean flip;
		public Vector2 scale = new Vector2(1.0f, 1.0f);
		public int spriteIndex;
		public int charaIndex;
		public int index = -1;
	}
}
