/*
 * Stores the draw and interaction settings of one map tile or placed object through plain getters
 * and setters, with no logic between them: location, source rectangle, tile set, definition index,
 * layer, color, scale, rotation, facing, flag and hit box. Nothing is derived. The hit box isn't
 * computed from the location or source rectangle, so it stays empty until SetHitBox is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto.map
{
    class MapSegment
    {
        #region Attributes
        /// <summary>
        /// Starts false, and only Activate and DeActivate change it.
        /// </summary>
        public bool active;
        Vector2 scale = new Vector2(1.0f, 1.0f);
        bool facingLeft;
        /// <summary>
        /// Stays -1 until SetLayer is called, which matches none of the listed layers.
        /// </summary>
        int layer = -1;//0 foreground, 1 lava, 2 bg
        float rotation;
        Vector2 loc;
        /// <summary>
        /// Defaults to opaque white until SetColor is called.
        /// </summary>
        Color RGBA = new Color(255, 255, 255, 255);
        int segDefIdx;//Definition Idx
        Rectangle sourceRect;
        Rectangle hitBox;//For items and bombs that need to act like objects and not tiles
        int flag;
        int tileSet;
        #endregion

        #region accessors
        public int GetLayer()
        {
            return layer;
        }
        #endregion

        #region mutators
        public void SetLayer(int _layer)
        {
            layer = _layer;
        }
        #endregion

        #region Gets
        /// <summary>
        /// Rectangle is a struct, so this returns a copy. Changing the copy leaves the stored box
        /// as it was; only SetHitBox updates it.
        /// </summary>
        public Rectangle GetHitBox()//For interaction with objects
        {
            return hitBox;
        }
        #endregion

        #region Sets
        public void SetHitBox(Rectangle _hit)
        {
            hitBox = _hit;
        }
        #endregion

        public MapSegment()
        {

        }
        public void Activate()
        { active = true; }
        public void DeActivate()
        { active = false; }
        #region set
        public void SetRot(float _rot)
        {
            rotation = _rot;
        }
        public void SetFacing(bool _faceLeft)
        {
            facingLeft = _faceLeft;
        }
        public void SetScale(Vector2 _scale)
        {
            scale = _scale;
        }
        public void SetLoc(Vector2 _loc)
        {
            loc = _loc;
        }
        public void SetSource(Rectangle _source)
        {
            sourceRect = _source;
        }
        public void SetFlag(int _flag)
        {
            flag = _flag;
        }
        public void SetColor(Color _rgba)
        {
            RGBA = _rgba;
        }
        public void SetDefIdx(int _defIdx)
        {
            segDefIdx = _defIdx;
        }

        public void SetTileSet(int _tileset)
        {
            tileSet = _tileset;
        }
        #endregion
        public int GetTileSet()
        {
            return tileSet;
        }
        public Color GetColor()
        {
            return RGBA;
        }
        public int GetFlag()
        {
            return flag;
        }
        public Rectangle GetSource()
        {
            return sourceRect;
        }
        public Vector2 GetScale()
        {
            return scale;
        }
        public bool GetFacing()
        {
            return facingLeft;
        }
        public float GetRot()
        {
            return rotation;
        }
        /// <summary>
        /// Like the other Vector2 and Rectangle getters, this returns a copy, so a changed location
        /// reaches the segment only through SetLoc.
        /// </summary>
        public Vector2 GetLoc()
        {
            return loc;
        }
        public int GetDefIdx()
        {
            return segDefIdx;
        }
    }
}
