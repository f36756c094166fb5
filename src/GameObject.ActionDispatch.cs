/*
 * Resolves a game object's overlaps against a single rectangle, against the active map segments
 * flagged 1 in rows 2 and 3 of mapSeg, and against the level's hard bounds, and runs the per-tick
 * action routine chosen by currentAction. The collision routines move position out along the axis
 * of least penetration, set collision (and collideSide or bounds), and then zero, repel or reverse
 * velocity depending on impact, hitBounce, firmObject and hitStun. A reversal sets impact, so a
 * later contact while impact is still set stops the object instead of bouncing it again.
 * UpdateAction calls the chosen routine, then advances curActionFrame and skillTimer and refreshes
 * the hitbox, so routines key their steps on frame counts. The Eagle clone routines use those
 * counters: the maker spawns dash clones at a fixed cadence, and the emitter rides on its target
 * and hits it on a fixed schedule before dying.
 */
namespace Aces_Wild_Proto
{
    internal partial class GameObject
    {
        /// <summary>
        /// Resolves overlap with one rectangle. It measures penetration on each axis, then grows
        /// trueCol by the hitbox's size and by the hitbox's offset from position, so that position
        /// itself can be snapped to an edge of the grown box and leave the hitbox just touching the
        /// original rectangle. The shallower axis is resolved; on a tie the vertical axis is used.
        /// </summary>
        public void ObjectCollision(Microsoft.Xna.Framework.Rectangle trueCol)
        {
            // Refreshes first so the intersection test uses the current position rather than last
            // tick's box.
            UpdateHitbox();
            if (hitBox.Intersects(trueCol))
            {
                // Horizontal penetration is the sum of the half-widths minus the distance between
                // centres, with integer halves. Example: hitbox 20 wide centred at x 100 and
                // trueCol 40 wide centred at 120 gives 10 + 20 - 20 = 10.
                int num = hitBox.Width / 2 + trueCol.Width / 2 - System.Math.Abs(
                    hitBox.Center.X - trueCol.Center.X);
                int num2 = hitBox.Height / 2 + trueCol.Height / 2 - System.Math.Abs(
                    hitBox.Center.Y - trueCol.Center.Y);
                // Shifts the rectangle by the hitbox's offset from position, using the left edge
                // when facing right and the right edge when facing left. Example: position.X 100,
                // hitBox.X 90 and width 20 move trueCol.X back by 10, and with the width increase
                // below, the grown box runs from X-10 to Right+10. Snapping position to either
                // edge then leaves the hitbox flush with the original rectangle.
                if (!facingLeft)
                {
                    trueCol.X += hitBox.X - (int)position.X;
                }
                else
                {
                    trueCol.X -= hitBox.Right - (int)position.X;
                }
                // Same idea vertically, measured from the hitbox bottom. With position.Y equal to
                // the hitbox bottom, Top stays put and Bottom grows by the hitbox height. Snapping
                // position.Y to Top rests the hitbox on the rectangle, and snapping to Bottom puts
                // the hitbox's top at the rectangle's bottom.
                trueCol.Y -= hitBox.Bottom - (int)position.Y;
                trueCol.Width += hitBox.Width;
                trueCol.Height += hitBox.Height;
                // When X penetration is at least as large as Y penetration, Y is the shallower
                // axis and the contact is treated as floor or ceiling.
                if (num >= num2)
                {
                    // The side is chosen from the previous position, not the current one, so a
                    // fast object that has already passed the centre still resolves toward the
                    // side it came from.
                    if (prevPosition.Y <= trueCol.Center.Y)
                    {
                        // Only a falling object lands. If it is above the centre but moving up,
                        // nothing changes here and only the final hitbox refresh runs.
                        if (velocity.Y > 0f)
                        {
                            // Landing clears the aerial state and refills jumps and dashes to
                            // their class-wide maxima.
                            arial = false;
                            jumps = GameObject.jumpMax;
                            dashes = GameObject.dashMax;
                            position.Y = (float)trueCol.Top;
                            collision = true;
                            // Velocity is zeroed if this is a repeat contact during an impact, if
                            // the object does not bounce, or if it is firm. Otherwise the first
                            // contact reverses velocity and sets impact.
                            if (impact || !hitBounce || firmObject)
                            {
                                velocity.Y = 0f;
                            }
                            else
                            {
                                impact = true;
                                if (hitBounce)
                                {
                                    // Reversing Y sends a falling object back upward off the top
                                    // face.
                                    velocity.Y *= -1f;
                                    // The spark and sound play only while in hit stun and never
                                    // for actorType 34.
                                    if (hitStun > 0 && actorType != 34)
                                    {
                                        Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2(position.X, (float)trueCol.Top), 12);
                                        Audio.PlayCue("slam");
                                    }
                                }
                                // Returning here skips the trailing UpdateHitbox, so hitBox keeps
                                // the pre-snap position until the next refresh.
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Contact from below: snapping to the grown box's bottom puts the hitbox
                        // top against the rectangle's bottom. There is no check on the direction
                        // of velocity here.
                        position.Y = (float)trueCol.Bottom;
                        collision = true;
                        if (impact || !hitBounce || firmObject)
                        {
                            velocity.Y = 0f;
                        }
                        else
                        {
                            impact = true;
                            if (hitBounce)
                            {
                                velocity.Y *= -1f;
                                // On this face the collision effect plays on every bounce, and
                                // only the sound depends on hit stun and actorType.
                                Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2(position.X, (float)trueCol.Bottom), 6);
                                if (hitStun > 0 && actorType != 34)
                                {
                                    Audio.PlayCue("slam");
                                }
                            }
                            return;
                        }
                    }
                }
                else if (prevPosition.X < trueCol.Center.X)
                {
                    // Snapping to the grown box's left edge leaves the hitbox's right side against
                    // the rectangle's left side.
                    position.X = (float)trueCol.Left;
                    collision = true;
                    if (impact || !hitBounce || firmObject)
                    {
                        velocity.X = 0f;
                    }
                    else
                    {
                        impact = true;
                        if (hitBounce)
                        {
                            velocity.X *= -1f;
                            if (hitStun > 0 && actorType != 34)
                            {
                                Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2((float)trueCol.Left, position.Y), 9);
                                Audio.PlayCue("slam");
                            }
                        }
                        return;
                    }
                }
                else
                {
                    // Snapping to the grown box's right edge leaves the hitbox's left side against
                    // the rectangle's right side.
                    position.X = (float)trueCol.Right;
                    collision = true;
                    if (impact || !hitBounce || firmObject)
                    {
                        velocity.X = 0f;
                    }
                    else
                    {
                        impact = true;
                        if (hitBounce)
                        {
                            velocity.X *= -1f;
                            if (hitStun > 0 && actorType != 34)
                            {
                                Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2((float)trueCol.Right, position.Y), 3);
                                Audio.PlayCue("slam");
                            }
                        }
                        return;
                    }
                }
            }
            UpdateHitbox();
        }

        /// <summary>
        /// Horizontal pass over map segments. For each active segment with flag 1 in rows 2 and 3,
        /// it tests centre distance against summed half-sizes. When X is the shallower overlap it
        /// pushes the object out sideways and applies the stop, repel or bounce rules. Otherwise it
        /// only records the top or bottom side and leaves X alone, because AABBCollideY applies the
        /// same tests with the axes' roles swapped.
        /// </summary>
        public void AABBCollideX()
        {
            // Cleared up front, so when no segment qualifies trueBox ends as an empty rectangle.
            trueBox = new Microsoft.Xna.Framework.Rectangle();
            // Only rows 2 and 3 of mapSeg are scanned; each row is walked across segmentSize
            // entries.
            for (int i = 2; i < 4; i++)
            {
                for (int j = 0; j < map.Map.segmentSize; j++)
                {
                    if (map.Map.mapSeg[i, j].active && map.Map.mapSeg[i, j].GetFlag() == 1)
                    {
                        // Refreshed for every segment because an earlier segment in the loop may
                        // already have moved position.
                        UpdateHitbox();
                        trueBox = map.Map.mapSeg[i, j].GetHitBox();
                        float num = trueBox.Center.X;
                        float num2 = trueBox.Center.Y;
                        // Half sizes use integer division before the float conversion, so a width
                        // of 25 gives 12.
                        float num3 = trueBox.Width / 2;
                        float num4 = trueBox.Height / 2;
                        // Signed centre offset: a negative value means the object's centre lies
                        // left of the segment's centre.
                        float num5 = hitBox.Center.X - num;
                        // Example: segment 64 wide centred at 100 and hitbox 20 wide centred at 80
                        // gives num5 = -20 and num6 = 32 + 10 - 20 = 22 pixels of overlap.
                        float num6 = num3 + hitBox.Width / 2 - System.Math.Abs(num5);
                        if (num6 > 0f)
                        {
                            float num7 = hitBox.Center.Y - num2;
                            float num8 = num4 + hitBox.Height / 2 - System.Math.Abs(num7);
                            if (num8 > 0f)
                            {
                                // The strict comparison sends ties to the vertical branch, where X
                                // is not corrected.
                                if (num6 < num8)
                                {
                                    // The object is left of centre, so it is recorded as
                                    // collideSide 3 and later pushed left by negating num6.
                                    if (num5 < 0f)
                                    {
                                        collideSide = 3;
                                        collision = true;
                                        if (impact || !hitBounce || firmObject)
                                        {
                                            // During hit stun without impact, wallRepel pushes
                                            // the object away from the wall.
                                            if (hitStun > 0 && !impact)
                                            {
                                                velocity.X -= GameObject.wallRepel;
                                            }
                                            else
                                            {
                                                // Repeat contacts during an impact, and non-bouncing
                                                // or firm objects outside hit stun, simply stop
                                                // horizontally.
                                                velocity.X = 0f;
                                            }
                                        }
                                        else
                                        {
                                            impact = true;
                                            if (hitBounce)
                                            {
                                                // The first bouncing contact reverses horizontal
                                                // speed; impact is already set, so the next contact
                                                // takes the stop or repel branch.
                                                velocity.X *= -1f;
                                                if (hitStun > 0 && actorType != 34)
                                                {
                                                    // This local shadows the hitBox field. It holds the
                                                    // segment's rectangle and is used only to place the
                                                    // spark at the segment's left edge.
                                                    Microsoft.Xna.Framework.Rectangle hitBox = map.Map.mapSeg[i, j].GetHitBox();
                                                    Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2((float)hitBox.Left, position.Y), 9);
                                                    // Positional cue tied to this object's index.
                                                    Audio.Play3DCue("slam", index, 0);
                                                }
                                            }
                                        }
                                        // Turning the overlap negative makes the push move left.
                                        // Example: 22 pixels of overlap gives position.X -= 22,
                                        // leaving the hitbox's right edge on the segment's left
                                        // edge.
                                        num6 *= -1f;
                                    }
                                    else
                                    {
                                        // A centre offset of zero or more lands here: collideSide
                                        // 9, and the push goes right because num6 stays positive.
                                        collideSide = 9;
                                        collision = true;
                                        if (impact || !hitBounce || firmObject)
                                        {
                                            if (hitStun > 0 && !impact)
                                            {
                                                // Mirror of the left-side repel: the push here adds
                                                // wallRepel, driving the object to the right.
                                                velocity.X += GameObject.wallRepel;
                                            }
                                            else
                                            {
                                                velocity.X = 0f;
                                            }
                                        }
                                        else
                                        {
                                            impact = true;
                                            if (hitBounce)
                                            {
                                                velocity.X *= -1f;
                                                if (hitStun > 0 && actorType != 34)
                                                {
                                                    Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2((float)map.Map.mapSeg[i, j].
                                                        GetHitBox().Right, position.Y), 3);
                                                    Audio.Play3DCue("slam", index, 0);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Y is the shallower overlap, so this pass only records which
                                    // face was touched (12 when above the centre, 6 when below)
                                    // and cancels the X push.
                                    if (num7 < 0f)
                                    {
                                        collideSide = 12;
                                    }
                                    else
                                    {
                                        collideSide = 6;
                                    }
                                    collision = true;
                                    num6 = 0f;
                                }
                                // Applies the signed correction (zero when Y was shallower) and
                                // refreshes so the next segment tests the moved box.
                                position.X += num6;
                                UpdateHitbox();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of AABBCollideX over the same segments. When X is the shallower
        /// overlap it records side 9 or 3 and cancels the Y push. When Y is shallower it pushes the
        /// object up or down. A landing on the top face also sets jumps, arial and stepDown.
        /// </summary>
        public void AABBCollideY()
        {
            trueBox = new Microsoft.Xna.Framework.Rectangle();
            for (int i = 2; i < 4; i++)
            {
                for (int j = 0; j < map.Map.segmentSize; j++)
                {
                    if (map.Map.mapSeg[i, j].active && map.Map.mapSeg[i, j].GetFlag() == 1)
                    {
                        UpdateHitbox();
                        trueBox = map.Map.mapSeg[i, j].GetHitBox();
                        float num = trueBox.Center.X;
                        float num2 = trueBox.Center.Y;
                        float num3 = trueBox.Width / 2;
                        float num4 = trueBox.Height / 2;
                        float num5 = hitBox.Center.X - num;
                        float num6 = num3 + hitBox.Width / 2 - System.Math.Abs(num5);
                        if (num6 > 0f)
                        {
                            float num7 = hitBox.Center.Y - num2;
                            float num8 = num4 + hitBox.Height / 2 - System.Math.Abs(num7);
                            if (num8 > 0f)
                            {
                                // The X-shallower case only records the side; the sideways push
                                // belongs to AABBCollideX.
                                if (num6 < num8)
                                {
                                    if (num5 < 0f)
                                    {
                                        collideSide = 9;
                                        collision = true;
                                        num8 = 0f;
                                    }
                                    else
                                    {
                                        collideSide = 3;
                                        collision = true;
                                        num8 = 0f;
                                    }
                                }
                                else
                                {
                                    // A negative offset means the object's centre is above the
                                    // segment's centre, so this is a landing on the top face.
                                    if (num7 < 0f)
                                    {
                                        collideSide = 12;
                                        collision = true;
                                        // Unlike the X pass, there is no wallRepel here. A
                                        // non-bouncing or firm object has its vertical speed
                                        // zeroed only when impact is not set, so during an impact
                                        // its Y velocity is left as it is.
                                        if (impact || !hitBounce || firmObject)
                                        {
                                            if (!impact)
                                            {
                                                velocity.Y = 0f;
                                            }
                                        }
                                        else
                                        {
                                            impact = true;
                                            if (hitBounce)
                                            {
                                                velocity.Y *= -1f;
                                                if (hitStun > 0 && actorType != 34)
                                                {
                                                    Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2(position.X, (float)map.Map.mapSeg[i, j].
                                                        GetHitBox().Top), 12);
                                                    Audio.Play3DCue("slam", index, 0);
                                                }
                                            }
                                        }
                                        // Every top-face landing sets jumps to 1, clears arial and
                                        // sets stepDown to 5, whichever velocity branch ran above.
                                        jumps = 1;
                                        arial = false;
                                        stepDown = 5;
                                        // Negated so the object moves up. Example: 6 pixels of
                                        // overlap gives position.Y -= 6, putting the hitbox bottom
                                        // on the segment's top.
                                        num8 *= -1f;
                                    }
                                    else
                                    {
                                        // Below the centre, the object is pushed down by the
                                        // positive overlap. No jump or aerial state changes on
                                        // this face.
                                        collideSide = 6;
                                        collision = true;
                                        if (impact || !hitBounce || firmObject)
                                        {
                                            if (!impact)
                                            {
                                                velocity.Y = 0f;
                                            }
                                        }
                                        else
                                        {
                                            impact = true;
                                            if (hitBounce)
                                            {
                                                velocity.Y *= -1f;
                                                if (hitStun > 0 && actorType != 34)
                                                {
                                                    Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2(position.X, (float)map.Map.mapSeg[i, j].
                                                        GetHitBox().Bottom), 6);
                                                    Audio.Play3DCue("slam", index, 0);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Applies the signed vertical correction (zero in the side-contact
                                // case) and refreshes for the next segment.
                                position.Y += num8;
                                UpdateHitbox();
                            }
                        }
                    }
                }
            }
        }

        public void NewCollision()
        {
            for (int i = 2; i < 4; i++)
            {
                for (int j = 0; j < map.Map.segmentSize; j++)
                {
                    // This check uses a non-null test where the AABB passes use the active flag.
                    if (map.Map.mapSeg[i, j] != null && map.Map.mapSeg[i, j].GetFlag() == 1)
                    {
                        UpdateHitbox();
                        _ = (hitBox.Intersects(map.Map.mapSeg[i, j].GetHitBox()));
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the hitbox inside Game1.currentBounds when hard bounds are on. It shifts position,
        /// and tPx or tPy by the same amount, by exactly the overshoot on each edge, and sets
        /// collision and bounds; velocity is not touched. The edges are checked in order, so if the
        /// hitbox is wider than the bounds the right-edge correction wins. Example: bounds 0..100
        /// and a 120-wide box at -10 is moved to 0..120, then to -20..100.
        /// </summary>
        public void BoundsCollision()
        {
            if (Game1.hardBounds)
            {
                if (actorType == 26 && actorType == 2)
                {
                    return;
                }
                if (actorType == 26 && actorType == 3 && dormant)
                {
                    return;
                }
                if (hitBox.Left < Game1.currentBounds.Left)
                {
                    // tPx receives the same offset as position.X, so the two stay the same
                    // distance apart.
                    tPx += Game1.currentBounds.Left - hitBox.Left;
                    position.X += Game1.currentBounds.Left - hitBox.Left;
                    collision = true;
                    bounds = true;
                    // Refreshed after each edge so the following edge checks see the moved box.
                    UpdateHitbox();
                }
                if (hitBox.Right > Game1.currentBounds.Right)
                {
                    tPx += Game1.currentBounds.Right - hitBox.Right;
                    position.X += Game1.currentBounds.Right - hitBox.Right;
                    collision = true;
                    bounds = true;
                    UpdateHitbox();
                }
                // Bottom is checked before top, so if the box is taller than the bounds the top
                // correction is applied last and wins.
                if (hitBox.Bottom > Game1.currentBounds.Bottom)
                {
                    tPy += Game1.currentBounds.Bottom - hitBox.Bottom;
                    position.Y += Game1.currentBounds.Bottom - hitBox.Bottom;
                    collision = true;
                    bounds = true;
                    UpdateHitbox();
                }
                if (hitBox.Top < Game1.currentBounds.Top)
                {
                    tPy += Game1.currentBounds.Top - hitBox.Top;
                    position.Y += Game1.currentBounds.Top - hitBox.Top;
                    collision = true;
                    bounds = true;
                    UpdateHitbox();
                }
            }
        }

        /// <summary>
        /// Clamps using position plus or minus half the hitbox size, treating the hitbox as centred
        /// on position, and applies the same stop or bounce rules as the other collision routines,
        /// calling WallStick after a bounce. Every bounce branch returns, so a call makes at most
        /// one bounce, while the stop branches of the left, right and bottom checks fall through to
        /// the remaining edges.
        /// </summary>
        public void BoundsCollisionOLD()
        {
            if (Game1.hardBounds)
            {
                if (actorType == 26 && actorType == 2)
                {
                    return;
                }
                if (actorType == 26 && actorType == 3 && dormant)
                {
                    return;
                }
                if (position.X - hitBox.Width / 2 < Game1.currentBounds.Left)
                {
                    // Places the centre half a width inside the left bound; integer division
                    // truncates odd widths.
                    position.X = Game1.currentBounds.Left + hitBox.Width / 2;
                    collision = true;
                    if (impact || !hitBounce || firmObject)
                    {
                        velocity.X = 0f;
                    }
                    else
                    {
                        impact = true;
                        if (hitBounce)
                        {
                            velocity.X *= -1f;
                            if (hitStun > 0 && actorType != 34)
                            {
                                Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2((float)Game1.currentBounds.Left, position.Y), 3);
                                Audio.Play3DCue("slam", index, 0);
                            }
                            // WallStick runs only after a reversal, never on the plain stop path.
                            WallStick();
                        }
                        return;
                    }
                }
                if (position.X + hitBox.Width / 2 > Game1.currentBounds.Right)
                {
                    position.X = Game1.currentBounds.Right - hitBox.Width / 2;
                    collision = true;
                    if (impact || !hitBounce || firmObject)
                    {
                        velocity.X = 0f;
                    }
                    else
                    {
                        impact = true;
                        collision = true;
                        if (hitBounce)
                        {
                            velocity.X *= -1f;
                            if (hitStun > 0 && actorType != 34)
                            {
                                Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2((float)Game1.currentBounds.Right, position.Y), 9);
                                Audio.Play3DCue("slam", index, 0);
                            }
                            WallStick();
                        }
                        return;
                    }
                }
                if (position.Y + hitBox.Height / 2 > Game1.currentBounds.Bottom)
                {
                    // Touching the bottom bound counts as landing: aerial state is cleared and
                    // jumps and dashes are refilled to their maxima.
                    arial = false;
                    jumps = GameObject.jumpMax;
                    dashes = GameObject.dashMax;
                    position.Y = Game1.currentBounds.Bottom - hitBox.Height / 2;
                    collision = true;
                    velocity.Y = 0f;
                    if (impact || !hitBounce || firmObject)
                    {
                        velocity.Y = 0f;
                    }
                    else
                    {
                        impact = true;
                        if (hitBounce)
                        {
                            velocity.Y *= -1f;
                            if (hitStun > 0 && actorType != 34)
                            {
                                Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2(position.X, (float)Game1.currentBounds.Bottom), 12);
                                Audio.Play3DCue("slam", index, 0);
                            }
                        }
                        WallStick();
                        return;
                    }
                }
                if (position.Y - hitBox.Height / 2 < Game1.currentBounds.Top)
                {
                    position.Y = Game1.currentBounds.Top + hitBox.Height / 2;
                    collision = true;
                    // The top edge is checked last, so its stop branch can return without skipping
                    // any other edge.
                    if (impact || !hitBounce || firmObject)
                    {
                        velocity.Y = 0f;
                        return;
                    }
                    impact = true;
                    if (hitBounce)
                    {
                        velocity.Y *= -1f;
                        if (hitStun > 0 && actorType != 34)
                        {
                            Game1.CollisionEffect(new Microsoft.Xna.Framework.Vector2(position.X, (float)Game1.currentBounds.Top), 6);
                            Audio.Play3DCue("slam", index, 0);
                        }
                    }
                    WallStick();
                }
            }
        }

        /// <summary>
        /// Computes one rectangle that covers every part of every frame of animation _index. Each
        /// part spans its location plus and minus its sprite's size times its scale on each axis,
        /// with sizes read from palette slot 0 for the part's character and sprite. The minimum and
        /// maximum both start at 0, so the result always contains the origin. Example: a single
        /// part at (10, -5), sprite 8×4, scale (2, 1) spans x -6..26 and y -9..-1; with the 0
        /// start, the result is (-6, -9, 32, 9).
        /// </summary>
        public static Microsoft.Xna.Framework.Rectangle GetAnimationBounds(int _index)
        {
            float num = 0f;
            float num2 = 0f;
            float num3 = 0f;
            float num4 = 0f;
            // Walks maxFrames frames of the animation and, inside each, every entry of its parts
            // array.
            for (int i = 0; i < animations[_index].maxFrames; i++)
            {
                for (int j = 0; j < animations[_index].frames[i].parts.Length; j++)
                {
                    Character.Part part = animations[_index].frames[i].parts[j];
                    // Extends the right extent when this part reaches further right than any part
                    // seen so far.
                    if (part.location.X + palettes[part.charaIndex, 0, part.spriteIndex].Width * part.scale.X > num2)
                    {
                        num2 = part.location.X + palettes[part.charaIndex, 0, part.spriteIndex].Width * part.scale.X;
                    }
                    if (part.location.X - palettes[part.charaIndex, 0, part.spriteIndex].Width * part.scale.X < num)
                    {
                        num = part.location.X - palettes[part.charaIndex, 0, part.spriteIndex].Width * part.scale.X;
                    }
                    // The top extent uses the same symmetric span on Y, location minus height
                    // times scale.
                    if (part.location.Y - palettes[part.charaIndex, 0, part.spriteIndex].Height * part.scale.Y < num3)
                    {
                        num3 = part.location.Y - palettes[part.charaIndex, 0, part.spriteIndex].Height * part.scale.Y;
                    }
                    if (part.location.Y + palettes[part.charaIndex, 0, part.spriteIndex].Height * part.scale.Y > num4)
                    {
                        num4 = part.location.Y + palettes[part.charaIndex, 0, part.spriteIndex].Height * part.scale.Y;
                    }
                }
            }
            // Each bound is truncated toward zero before subtracting, so fractional extents lose
            // up to a pixel on each side.
            return new Microsoft.Xna.Framework.Rectangle((int)num, (int)num3, (int)num2 - (int)num, (int)num4 - (int)num3);
        }

        /// <summary>
        /// Advances currentFrame by one per call and holds it at 62 once it gets there.
        /// </summary>
        public void UpdateAnimation()
        {
            if (currentFrame < 62)
            {
                currentFrame++;
            }
        }

        /// <summary>
        /// Runs one tick of the current action. Hit stun forces action 3, and a negative
        /// attackTarget defaults to the object's own index; then the matching routine is called.
        /// Values with no case, such as 2 or 4, call nothing, but the counters still advance. After
        /// the routine, curActionFrame and skillTimer go up by one and the hitbox is refreshed.
        /// </summary>
        public void UpdateAction()
        {
            // Any positive hitStun replaces the chosen action with action 3 on every tick, except
            // for actorType 33.
            if (hitStun > 0 && actorType != 33)
            {
                currentAction = 3;
            }
            // Negative targets are replaced with the object's own index, so routines always index
            // the actor tables with a value of 0 or more.
            if (attackTarget < 0)
            {
                attackTarget = index;
            }
            switch (currentAction)
            {
                // Actions 0 and 1 both run IdleAction.
                case 0:
                    IdleAction();
                    break;

                case 1:
                    IdleAction();
                    break;

                case 3:
                    GettingHit();
                    break;

                case 5:
                    JumpAction();
                    break;

                case 7:
                    KO();
                    break;

                case 8:
                    WalkAction();
                    break;

                case 9:
                    AceDash();
                    break;

                case 10:
                    AceCross();
                    break;

                case 13:
                    AceDoubleSide();
                    break;

                case 14:
                    AceGuardianUpper();
                    break;

                case 15:
                    AceEighties();
                    break;

                case 16:
                    AceDodge();
                    break;

                case 17:
                    AceUpRock();
                    break;

                case 18:
                    AceMeteorKnuckle();
                    break;

                case 19:
                    AceJab();
                    break;

                case 20:
                    AceUpper();
                    break;

                case 21:
                    AceAxeHandle();
                    break;

                case 22:
                    AceShortUpper();
                    break;

                case 23:
                    AceHook();
                    break;

                case 24:
                    AceStraight();
                    break;

                case 25:
                    AceDandy();
                    break;

                case 26:
                    AceRoosterKick();
                    break;

                case 27:
                    AceBreaka();
                    break;

                case 29:
                    AceThunder();
                    break;

                case 32:
                    AceDong();
                    break;

                case 33:
                    AcePileBunker();
                    break;

                case 37:
                    AceBigDiveFist();
                    break;

                case 38:
                    AceJetKick();
                    break;

                case 39:
                    AceBike();
                    break;

                case 40:
                    AceBicycleKick();
                    break;

                case 41:
                    AceDeepKick();
                    break;

                case 44:
                    Grappling();
                    break;

                case 46:
                    AceMuscleBuster();
                    break;

                case 48:
                    AceSuperman();
                    break;

                case 49:
                    AceReverse();
                    break;

                case 50:
                    AcePlatinum();
                    break;

                case 51:
                    AceUpPunch();
                    break;

                case 52:
                    AceVertKick();
                    break;

                case 53:
                    AceOra();
                    break;

                case 54:
                    AceGeki();
                    break;

                case 55:
                    AceShuttle();
                    break;

                case 56:
                    AceDrive();
                    break;

                case 57:
                    NinjaTurnSlash();
                    break;

                case 58:
                    NinjaDirectSlash2();
                    break;

                case 59:
                    NinjaDirectSlash();
                    break;

                case 60:
                    NinjaRunSlash();
                    break;

                case 61:
                    NinjaBackSlash();
                    break;

                case 62:
                    NinjaPoseSlash();
                    break;

                case 63:
                    NinjaPound();
                    break;

                case 64:
                    NinjaFlip();
                    break;

                case 65:
                    NinjaDiveKick();
                    break;

                case 66:
                    NinjaVanish();
                    break;

                case 68:
                    NinjaToss();
                    break;

                case 69:
                    NinjaSeek();
                    break;

                case 70:
                    NinjaTwinSlash();
                    break;

                case 71:
                    SamsUSSk();
                    break;

                case 72:
                    SamsQuickSlash();
                    break;

                case 73:
                    SamsSecondSlash();
                    break;

                case 74:
                    SamsStampede();
                    break;

                case 75:
                    SamsChop();
                    break;

                case 76:
                    SamsRising();
                    break;

                case 77:
                    SamsSurf();
                    break;

                case 78:
                    SamsReach();
                    break;

                case 79:
                    SamsPitch();
                    break;

                case 80:
                    SamsLift();
                    break;

                case 81:
                    SamsLeapGorilla();
                    break;

                case 82:
                    SamsFrog();
                    break;

                case 83:
                    SamsDevil();
                    break;

                case 84:
                    SamsCross();
                    break;

                case 85:
                    MechMove();
                    break;

                case 86:
                    MechMacross();
                    break;

                case 87:
                    MechTackle();
                    break;

                case 88:
                    SamsCounter();
                    break;

                case 89:
                    SamsCadilac();
                    break;

                case 90:
                    SamsDash();
                    break;

                case 91:
                    SamsBackdash();
                    break;

                case 98:
                    EntryPoof();
                    break;

                case 99:
                    KillProjectile();
                    break;

                case 103:
                    Kunai();
                    break;

                case 106:
                    HomingKunai();
                    break;

                case 108:
                    NinjaUpper();
                    break;

                case 109:
                    NinjaBackHandSpring();
                    break;

                case 110:
                    NinjaMoonSault();
                    break;

                case 111:
                    MechShoot();
                    break;

                case 112:
                    DogGrowl();
                    break;

                case 113:
                    DogDash();
                    break;

                case 114:
                    DogBite();
                    break;

                case 118:
                    DogPee();
                    break;

                case 119:
                    DogSpit();
                    break;

                case 138:
                    LeslieBossIntro();
                    break;

                case 139:
                    LeslieDash();
                    break;

                case 150:
                    Bullet();
                    break;

                case 151:
                    Missile1();
                    break;

                case 152:
                    MechFireMissile();
                    break;

                case 153:
                    MechFireMicroMissile();
                    break;

                case 154:
                    MechFireBomb();
                    break;

                case 155:
                    MicroMissile();
                    break;

                case 156:
                    BounceBomb();
                    break;

                case 157:
                    MechAppear();
                    break;

                case 158:
                    IronReverse();
                    break;

                case 159:
                    IronDive();
                    break;

                case 160:
                    IronJab();
                    break;

                case 161:
                    IronHook();
                    break;

                case 162:
                    IronPunch();
                    break;

                case 163:
                    IronPound();
                    break;

                case 164:
                    IronKick();
                    break;

                case 165:
                    IronDoubleKick();
                    break;

                case 166:
                    IronTackle();
                    break;

                case 167:
                    IronStep();
                    break;

                case 168:
                    IronRoll();
                    break;

                case 169:
                    IronDash();
                    break;

                case 170:
                    DeadSlash();
                    break;

                case 171:
                    DeadThrow();
                    break;

                case 172:
                    DeadDash();
                    break;

                case 173:
                    DeadFlash();
                    break;

                case 174:
                    DeadSlasherAct();
                    break;

                case 175:
                    IronBike();
                    break;

                case 180:
                    FoxStab();
                    break;

                case 181:
                    FoxAppear();
                    break;

                case 182:
                    FoxDisappear();
                    break;

                case 183:
                    FoxAirStab();
                    break;

                case 184:
                    FoxInvisible();
                    break;

                case 190:
                    FiddlerPunch();
                    break;

                case 191:
                    FiddlerUpper();
                    break;

                case 192:
                    FiddlerPound();
                    break;

                case 193:
                    FiddlerRoll();
                    break;

                case 200:
                    BouncyBall();
                    break;

                case 201:
                    ShockwaveEmitter();
                    break;

                case 202:
                    Shockwave();
                    break;

                case 205:
                    BernardJab();
                    break;

                case 206:
                    BernardCross();
                    break;

                case 207:
                    BernardDandy();
                    break;

                case 208:
                    BernardDash();
                    break;

                case 209:
                    BernardStraight();
                    break;

                case 210:
                    BernardAtlasUpper();
                    break;

                case 211:
                    BernardBodyBlow();
                    break;

                case 212:
                    BernardStomp();
                    break;

                case 213:
                    BernardHaymaker();
                    break;

                case 214:
                    BernardDuckHunting();
                    break;

                case 215:
                    BernardCruiser();
                    break;

                case 216:
                    BernardGuts();
                    break;

                case 217:
                    BernardWeakened();
                    break;

                case 218:
                    BernardFallLanding();
                    break;

                case 219:
                    BernardGetup();
                    break;

                case 221:
                    HealthTrack();
                    break;

                case 222:
                    ProjectileFlip();
                    break;

                case 223:
                    CoinAct();
                    break;

                case 224:
                    FlameAct();
                    break;

                case 225:
                    PeeLaserAct();
                    break;

                case 226:
                    FireboltAct();
                    break;

                case 227:
                    PeesplosionAct();
                    break;

                case 228:
                    DogBurrowIntro();
                    break;

                case 229:
                    OrbAct();
                    break;

                case 230:
                    DogHowl();
                    break;

                case 239:
                    JoanSkyEdge();
                    break;

                case 240:
                    JoanDash();
                    break;

                case 241:
                    JoanTurnSide();
                    break;

                case 242:
                    JoanVulcan();
                    break;

                case 243:
                    JoanDiveKick();
                    break;

                case 244:
                    JoanJetKick();
                    break;

                case 245:
                    JoanRolling();
                    break;

                case 246:
                    JoanBullet();
                    break;

                case 247:
                    JoanBurstKick();
                    break;

                case 248:
                    JoanVertKick();
                    break;

                case 249:
                    JoanRocketKick();
                    break;

                case 250:
                    JoanFlakKick();
                    break;

                case 251:
                    AceCloneActPlatinum();
                    break;

                case 252:
                    AceWildBomber();
                    break;

                case 253:
                    CrateExplode();
                    break;

                case 254:
                    LeslieGeyser();
                    break;

                case 255:
                    GeneProjectile();
                    break;

                case 260:
                    CyboGatling();
                    break;

                case 261:
                    CyboLauncher();
                    break;

                case 262:
                    CyboPod();
                    break;

                case 263:
                    CyboBullet();
                    break;

                case 264:
                    CyboPod2();
                    break;

                case 265:
                    CyboLeap();
                    break;

                case 266:
                    CyboPaw();
                    break;

                case 270:
                    RexDouble();
                    break;

                case 271:
                    RexDash();
                    break;

                case 272:
                    RexUpper();
                    break;

                case 273:
                    RexDive();
                    break;

                case 274:
                    RexToss();
                    break;

                case 275:
                    RexBackDash();
                    break;

                case 276:
                    RexBombReversal();
                    break;

                case 280:
                    CyboMissile();
                    break;

                case 282:
                    SamsSwordSpin();
                    break;

                case 284:
                    SamsSwordEntry();
                    break;

                case 292:
                    SamsonJump();
                    break;

                case 300:
                    JoanFlakBulletAct();
                    break;

                case 301:
                    JoanMissileAct();
                    break;

                case 304:
                    DeadBlink();
                    break;

                case 305:
                    DeadBrellaAttack();
                    break;

                case 306:
                    DeadBrellaIntro();
                    break;

                case 307:
                    ShurikenAct();
                    break;

                case 310:
                    RoadToss();
                    break;

                case 311:
                    RoadFlip();
                    break;

                case 320:
                    NinjaDownSlash();
                    break;

                case 321:
                    NinjaUpSlash();
                    break;

                case 323:
                    NinjaSlowToss();
                    break;

                case 324:
                    NinjaRapidToss();
                    break;

                case 325:
                    NinjaDash();
                    break;

                case 326:
                    NinjaExplosionAct();
                    break;

                case 327:
                    NinjaDodge();
                    break;

                case 329:
                    NinjaBomber();
                    break;

                case 330:
                    HazardAct();
                    break;

                case 331:
                    EagleCloneMakerDashAct();
                    break;

                case 332:
                    EagleCloneDashAct();
                    break;

                case 333:
                    EagleCloneTurnAct();
                    break;

                case 334:
                    EagleCloneEmitterAct();
                    break;

                case 335:
                    ValkSlash();
                    break;

                case 336:
                    ValkStab();
                    break;

                case 340:
                    NinjaTurnSlashAlt();
                    break;

                case 341:
                    EagleToss();
                    break;
            }
            // Incremented after the routine runs, so a routine that starts at curActionFrame 0
            // sees 0 on its first call and n on call n+1. For example, the maker's case 76 runs on
            // its 77th tick.
            curActionFrame++;
            skillTimer++;
            // Refreshes the hitbox because the routine may have moved the object or changed its
            // state.
            UpdateHitbox();
        }

        /// <summary>
        /// Each tick it takes the owner's current target and dies if that target's type is negative
        /// or its health is at most zero. While the target lives, it spawns an object running
        /// action 332 (EagleCloneDashAct) beside the target whenever skillTimer is a multiple of
        /// 10. Its first frame turns it into an invisible, invincible, gravity-free spawner, and it
        /// dies at frame 76.
        /// </summary>
        public void EagleCloneMakerDashAct()
        {
            // Re-read every tick, so the clones follow whatever the owner is targeting now.
            attackTarget = Game1.GetActorTarget(owner);
            if (Game1.GetActorType(attackTarget) < 0 || Game1.GetActorHealth(attackTarget) <= 0f)
            {
                Death();
                return;
            }
            // Spawns alternate sides. When skillTimer is a multiple of 20 (0, 20, 40) the clone is
            // placed 200 pixels out with a positive random X; at 10, 30 or 50 it is placed 300
            // pixels out with a negative X. Y jitter within ±0.01 is added before normalising.
            if (skillTimer % 10 == 0)
            {
                if (skillTimer % 20 == 0)
                {
                    // The spawned object carries this object's team and owner, and 332 is its
                    // starting action.
                    Game1.GetNewObject(81, 0, Game1.GetActorPosition(attackTarget) + Microsoft.Xna.Framework.Vector2.Normalize(Rand.GetRandomVector2(0f, 1f, -0.01f, 0.01f)) * 200f, team, owner, 332, 0, 0, -1);
                }
                else
                {
                    Game1.GetNewObject(81, 0, Game1.GetActorPosition(attackTarget) + Microsoft.Xna.Framework.Vector2.Normalize(Rand.GetRandomVector2(-1f, 0f, -0.01f, 0.01f)) * 300f, team, owner, 332, 0, 0, -1);
                }
            }
            switch (curActionFrame)
            {
                // The maker occupies no visible or hittable presence: it is hidden, cannot be
                // hurt, ignores gravity and is marked ethereal and wisp.
                case 0:
                    ignoreGravity = true;
                    invisible = true;
                    invincible = true;
                    ethereal = true;
                    wisp = true;
                    return;

                case 76:
                    Death();
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// Resets dodgeCounter and fills attackRegistry with true except at the attackTarget slot,
        /// which is set to false. If attackTarget is outside the array's range, every slot ends up
        /// true.
        /// </summary>
        public void EagleCloneRegistry()
        {
            dodgeCounter = 0;
            for (int i = 0; i < attackRegistry.Length; i++)
            {
                attackRegistry[i] = true;
                if (i == attackTarget)
                {
                    attackRegistry[i] = false;
                }
            }
        }

        /// <summary>
        /// Hit emitter that rides on the actor whose index is stored in subType. It sets up attack
        /// stats on frame 0, hits that actor on frames 7, 15, 23 and 31, and dies at frame 33. From
        /// frame 25 on, its hits become randomly directed spinning power attacks.
        /// </summary>
        public void EagleCloneEmitterAct()
        {
            attackTarget = subType;
            if (attackTarget == -1 || Game1.GetActorType(attackTarget) == -1 || Game1.GetActorHealth(attackTarget) <= 0f)
            {
                Death();
            }
            position.Y = Game1.GetActorPosition(attackTarget).Y;
            position.X = (Game1.GetActorPosition(attackTarget).X - 200f) + curActionFrame * 20;
            // Ends locked to the target's position, and both 20×20 boxes below are placed with
            // their top-left corner there.
            position = Game1.GetActorPosition(attackTarget);
            attackBox = new Microsoft.Xna.Framework.Rectangle((int)position.X, (int)position.Y, 20, 20);
            hitBox = new Microsoft.Xna.Framework.Rectangle((int)position.X, (int)position.Y, 20, 20);
            switch (curActionFrame)
            {
                case 0:
                    zLayer = 1.9f;
                    // Copies the owner's colour palette and Wild value so the effect matches the
                    // owner.
                    colorPal = Game1.GetActorColorPal(owner);
                    projectile = true;
                    ethereal = true;
                    invincible = true;
                    powerAttack = false;
                    // Leaves only the target's registry slot false.
                    EagleCloneRegistry();
                    ignoreCamera = true;
                    ignorePinata = true;
                    attackSound = 5;
                    attackSpark = 5;
                    currentAnimation = 63;
                    // Faces opposite to the owner.
                    facingLeft = !Game1.GetActorFacing(owner);
                    Wild = Game1.GetActorWild(owner);
                    SetRapidDamage(false);
                    attackStun = 10;
                    // Clearing hitStun keeps UpdateAction from switching this object to action 3
                    // on the following ticks.
                    hitStun = 0;
                    attackPower = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                    attackPower.Normalize();
                    attackPower *= 10f;
                    // The early hits use a fixed power of (1, -9.25): a small push on X and a
                    // strong upward launch on Y.
                    attackPower.X = 1f;
                    attackPower.Y = -9.25f;
                    break;

                // Frame 33 comes after the last scheduled hit on frame 31.
                case 33:
                    Death();
                    break;

                default:
                    break;
            }
            if (curActionFrame > 0)
            {
                // From frame 25 the power becomes a random direction of length 10, rerolled each
                // tick, and hits switch to spin and bounce power attacks with spark and sound 6.
                if (curActionFrame > 24)
                {
                    attackPower = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                    attackPower.Normalize();
                    attackPower *= 10f;
                    powerAttack = true;
                    spinAttack = true;
                    attackSpark = 6;
                    attackSound = 6;
                    attackBounce = true;
                }
                // On frames 8, 16 and 24, highAttack flips and the sound alternates between 4 and
                // 5. The frame-32 toggle is excluded by the frame limit of 27.
                if (curActionFrame % 8 == 0 && curActionFrame < 27)
                {
                    if (highAttack)
                    {
                        highAttack = false;
                        attackSound = 5;
                    }
                    else
                    {
                        highAttack = true;
                        attackSound = 4;
                    }
                }
                // Hits land on frames 7, 15, 23 and 31. The first three use the fixed launch, and
                // the frame-31 hit uses the random power set from frame 25 on.
                if (curActionFrame % 8 == 7)
                {
                    Game1.HitActor(attackTarget, index);
                }
            }
        }
    }
}
