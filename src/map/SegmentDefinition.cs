/*
 * Holds a map segment's name, source index, source rectangle and flags, set in the constructor and
 * then only read through getters.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.DirectX.DirectInput;
using Xbox = Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto.map
{
	class SegmentDefinition
	{
		string name;
		int    srcIdx;
		Rectangle srcRect;
		int flags;

        public SegmentDefinition(string _name, int _srcIdx, Rectangle _srcRect, int _flags)
		{
			name = _name;
			srcIdx = _srcIdx;
			srcRect = _srcRect;
			flags = _flags;
        }

		public string GetName() { return name; }
		public int GetSrcIdx() { return srcIdx; }
		/// <summary>
		/// Rectangle is a struct, so callers get a copy and cannot change the stored rectangle.
		/// </summary>
		public Rectangle GetSrcRect() { return srcRect; }
		public int GetFlags() { return flags; }
	}
}
