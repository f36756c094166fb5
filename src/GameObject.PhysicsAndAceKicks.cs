/*
 * Per-frame movement and map collision for a game object, plus a set of scripted actions (jump,
 * several kicks and strikes, a dodge) that each run one step per call, chosen by curActionFrame.
 * UpdatePhysics applies gravity, friction and the fall-speed cap, adds velocity and a decaying
 * pushBack to position, clears the contact flags, rebuilds the hitbox and then calls MapCollision,
 * which checks bounds and the flagged segments of the map. The action methods share class state
 * with it: velocity, facingLeft, ignoreGravity and ignoreFriction feed straight into
 * UpdatePhysics, while fields such as hitActive, attackPower, attackStun, hitQuantity and
 * canCancel are set at fixed frames. These methods read curActionFrame and sometimes reset it, but
 * never advance it. Each action ends by setting currentAction back to 0 at its final frame.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Order matters here: gravity is added before the fall-speed cap so the cap sees this
        /// frame's speed, and position moves before the flags are cleared and MapCollision runs, so
        /// collision can correct the new position. Example with assumed values gravity 0.5 and
        /// terminalVelocity 10: a fall speed of 9.8 becomes 10.3 and is clamped to 10.
        /// </summary>
        public void UpdatePhysics()                                 //General movement rules
        {
            // stepDown counts down only while the object was still airborne after last frame's
            // collision pass; wallDown counts down every frame and is the timer JumpAction tests
            // against 0 and 4.
            if (arial)
            {
                stepDown--;
            }
            wallDown--;
            if (!ignoreGravity)
            {
                velocity.Y += gravity;                                         //Apply gravity
            }

            // The terminal-velocity clamp sits inside this branch, so setting ignoreFriction also
            // removes the fall-speed cap; with the default friction of 0.8 a horizontal speed of 5
            // drops to 4 in one frame.
            if (!ignoreFriction)
            {
                // While smashed with hitStun above 1, velocity is left as it is, so neither
                // friction nor the fall-speed cap slows a launched object.
                if (smashed == true && hitStun > 1)
                {
                    velocity *= 1;
                }
                else
                {
                    velocity.X *= friction.X;                                      //General Friction, default 0.8
                    if (!ignoreTerminal && velocity.Y > terminalVelocity)                   //Terminal velocity
                    {
                        velocity.Y = terminalVelocity;
                    }
                }
            }

            // A living actorType 26 object does not move by its velocity unless objectType is 3;
            // the same test at the collision call keeps it out of map collision too.
            if (actorType != 26 || health <= 0 || objectType == 3)
            {
                position.X += velocity.X;                                      //Object movement, position output
                position.Y += velocity.Y;
            }

            // pushBack moves every object except actorType 26 and actorType 38 objects with
            // subType above 4, but it keeps decaying for all of them.
            if (actorType != 38 || subType <= 4)
            {
                if (actorType != 26) { position += pushBack; }
            }
            // pushBack loses 5% per frame and is snapped to zero below 0.001 on each axis; a push
            // of 2 takes about 148 frames to fall under that threshold and stop.
            pushBack *= 0.95f;
            if (Math.Abs(pushBack.X) < 0.001f)
            {
                pushBack.X = 0;
            }
            if (Math.Abs(pushBack.Y) < 0.001f)
            {
                pushBack.Y =0;
            }
            arial = true;                           //Object is default in the air (since next it runs collision)

            // These flags start false each frame so only contacts found by the collision pass
            // below can set them.
            collision = false;                      //Object can collide
            impact = false;
            bounds = false;                         //is out of base bounds
            // The hitbox is rebuilt after movement so MapCollision tests the object where it now
            // is, not where it was.
            UpdateHitbox();                         //Hitbox updating (xy, wxh)

            // tPx and tPy are cleared just before MapCollision on every frame, whether or not
            // collision runs.
            tPx = 0;
            tPy = 0;
            if (actorType != 26 || health <= 0 || objectType == 3)
            {
                MapCollision();                     //Map Collision check
            }
            
        }

        /// <summary>
        /// An ethereal object skips all map collision, including bounds; otherwise bounds are
        /// handled first and the hitbox rebuilt so the segment tests use any position
        /// BoundsCollision changed.
        /// </summary>
        public void MapCollision()                  //Map collision handling
        {

            if (!ethereal)
            {
                if (!ignoreBounds)
                {
                    BoundsCollision();
                    UpdateHitbox();
                }
                // Only rows 2 and 3 of mapSeg are scanned, across every column up to segmentSize;
                // a segment is tested only when it is active and its flag is 1, and segments are
                // handed to CollisionDetection in row then column order.
                for (int y = 2; y < 4; y++)
                {
                    for (int x = 0; x < map.Map.segmentSize; x++)
                    {
                        if (map.Map.mapSeg[y, x].active && map.Map.mapSeg[y, x].GetFlag() == 1)
                        {
                            CollisionDetection(map.Map.mapSeg[y, x].GetHitBox());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A jump is a timed script: frames 0 to 4 build launch strength while the jump button is
        /// held, frame 4 launches, frames 5 to 11 add extra lift if still held, and the action ends
        /// at frame 11 for actorType 0 or frame 20 otherwise.
        /// </summary>
        public void JumpAction()
        {

            // storedVelocity.Y is zeroed before the hold check below, so frame 0's charge counts;
            // holding through frames 0 to 4 adds -1.4 five times, giving -7.0 and a launch speed
            // of -6 + -7.0 = -13 at frame 4, while a tap launches at -6.
            if (curActionFrame == 0) { storedVelocity.Y = 0; }
            if (holdJump)
            {
                if (curActionFrame < 5)
                {
                    storedVelocity.Y -= 1.4f;
                }else if (curActionFrame < 12)
                {
                    // From frame 5 to 11 a held button pulls velocity directly by -0.8 per frame
                    // instead of charging storedVelocity.
                    velocity.Y -= 0.8f;
                }
            }
            // While wallDown is 4 or more, the stick adds no horizontal speed, so a jump right
            // after wall contact keeps its kick-off direction.
            if (wallDown < 4)
            {
                velocity.X += leftStickX * moveRate;
            }

            if (curActionFrame < 3) { NewSpark(147); NewSpark(147); NewSpark(147); }

            if (curActionFrame < 25) { NewSpark(149); }
            // Facing can only change in the first five frames; after that the jump keeps its
            // direction whatever the stick does.
            if (curActionFrame < 5)
            {
                if (leftStickX > 0.05f) { facingLeft = false; }
                if (leftStickX < -0.05f) { facingLeft = true; }
            }
            switch (curActionFrame)
            {
                case 0:
                    SparkTest(148, 5);
                    currentAnimation = 157;
                    if (actorType == 1) { currentAnimation = 416; }
                    currentAction = 5;
                    canCancel = false;
                    // A wall jump pushes away from the contact side: collideSide 9 gives +5 and 3
                    // gives -5 here, and frame 4 raises this to ±10.
                    if (wallDown > 0)
                    {
                        if (collideSide == 9) { velocity.X = 5; }
                        if (collideSide == 3) { velocity.X = -5; }
                    }
                    // actorType 1 gets an immediate -6 upward speed at frame 0 instead of waiting
                    // for the frame 4 launch only.
                    if (actorType == 1) { velocity.Y = -6; }
                    jumps = 0;
                    break;
                case 1:
                    break;
                case 2:
                    SparkTest(152, 30);
                    Audio.PlayCue("jump2");
                    break;
                case 3:
                    Audio.PlayCue("swingQuick");
                    break;
                case 4:
                    // The launch overwrites vertical speed rather than adding to it, so any fall
                    // speed before the jump is discarded.
                    velocity.Y = -6 + storedVelocity.Y;
                    if (wallDown > 0)
                    {
                        if (collideSide == 9) { velocity.X = 10; }
                        if (collideSide == 3) { velocity.X = -10; }
                        // A wall jump loses 1 of its lift, and collideSide is cleared so the same
                        // contact cannot trigger the wall push again.
                        velocity.Y += 1;
                        collideSide = 0;
                    }
                    break;
                // Jumps reset and cancel becomes allowed one frame after the launch.
                case 5:
                    jumps = 0;
                    canCancel = true;
                    break;

                // actorType 0 leaves the jump at frame 11; every other actor type runs on to frame
                // 20.
                case 11:
                    if (actorType == 0)
                    {
                        currentAction = 0;
                        curActionFrame = 0;
                    }
                    break;

                case 20:
                    currentAction = 0;
                    curActionFrame = 0;
                    break;
            }
        }
        /// <summary>
        /// Two-hit dash attack: gravity is off from frame 0 to 23, frame 2 dashes 10 units in the
        /// facing direction, the first hit is live from frame 10 to 13 and the second, a high hit,
        /// from 20 to 22.
        /// </summary>
        public void AceDoubleSide()
        {
            currentAnimation = 5;
            acting = true;
            currentAction = 13;
            switch (curActionFrame)
            {
                case 0:
                    NewRegistry();
                    attackDamage = 20;
                    hitQuantity = 1;
                    hitConfirm = false;
                    hitPause = 0;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    canCancel = false;
                    for (int x = 0; x < attackRegistry.Length; x++)
                    {
                        attackRegistry[x] = false;
                    }
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreGravity = true;
                    // Vertical speed is cut by 10% once at the start, and with gravity off it
                    // stays at that value through the dash.
                    velocity.Y *= 0.9f;
                    ComboMove();
                    break;
                case 1:
                    break;
                case 2:
                    if (facingLeft) { velocity.X -= 10; }
                    else { velocity.X += 10; }
                    break;
                case 3:
                    break;

                case 10:
                    hitActive = true;
                    hitQuantity = 1;
                    attackStun = 30;
                    attackPower.X = 2;
                    // Horizontal power grows with speed in the facing direction: facing right at
                    // velocity.X 8 gives 2 + 7.2 = 9.2, and facing left at -8 gives 2 - (-7.2) =
                    // 9.2, so forward motion always strengthens the hit.
                    if (facingLeft) { attackPower.X -= velocity.X * 0.9f; }
                    else { attackPower.X += velocity.X * 0.9f; }
                    // Vertical power starts at -2.5 and takes on the current vertical speed, so an
                    // object falling at 3 gives 0.5.
                    attackPower.Y = -2.5f;
                    attackPower.Y += velocity.Y;
                    hitPause = 1;
                    highAttack = false;
                    powerAttack = false;
                    break;
                case 12:
                    break;
                case 13:
                    hitActive = false;
                    ComboMove();
                    break;

                case 20:
                    hitPause = 3;
                    NewRegistry();
                    highAttack = true;
                    hitActive = true;
                    hitQuantity = 1;
                    attackStun = 30;
                    attackPower.X = 2;
                    if (facingLeft) { attackPower.X -= velocity.X * 0.9f; }
                    else { attackPower.X += velocity.X * 0.9f; }
                    attackPower.Y = -2.5f;
                    attackPower.Y += velocity.Y;
                    NewRegistry();
                    break;
                case 21:
                    break;
                case 22:
                    // Cancelling the second hit is only allowed if a hit connected.
                    if (hitConfirm) { canCancel = true; }
                    hitActive = false;
                    break;
                case 23:
                    ignoreGravity = false;
                    break;

                case 33:
                    hitConfirm = false; canCancel = false; acting = false; currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Rising kick with no dash: gravity is off from frame 0 to 20, frame 3 sets upward speed,
        /// and the hit is live from frame 11 to 18 with 15 damage, 20 stun and power (5, -8).
        /// </summary>
        public void AceVertKick()
        {
            acting = true;
            currentAction = 52;
            attackSound = 2;
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 8;
                    attackStun = 0;
                    attackDamage = 0;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreGravity = true;
                    break;
                case 1:
                    break;

                case 3:
                    Audio.PlayCue("chase");
                    // Holding R makes a shorter rise of -3 instead of -7.
                    if (holdR) { velocity.Y = -3; }
                    else
                    {
                        velocity.Y = -7;
                    }
                    break;
                case 8:
                    // Only results 0 and 1 have a voice cue; any other result plays nothing.
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("aceyuh"); break;
                        case 1: Audio.PlayCue("acehoo"); break;
                    }
                    break;
                case 9:
                    Audio.PlayCue("swingQuick");
                    break;
                case 10:
                    break;

                case 11:
                    hitQuantity = 1;
                    attackStun = 20;
                    attackPower.X = 5;
                    attackPower.Y = -8;
                    attackDamage = 15;
                    hitActive = true;
                    break;
                case 18:
                    hitActive = false;
                    break;
                case 19:
                    break;
                case 20:
                    // If the kick connected, it can be cancelled from frame 20, the same frame
                    // gravity returns.
                    if (hitConfirm) { canCancel = true; }
                    ignoreGravity = false;
                    break;

                case 34:
                    hitConfirm = false; canCancel = false; acting = false; currentAction = 0;
                    break;
            }
        }


        /// <summary>
        /// SmashDust and HitCancel(22) run on every frame of the kick, so dust is spawned each call
        /// and the cancel check keeps re-evaluating as frames pass.
        /// </summary>
        public void AceRoosterKick()
        {

            SmashDust();
            HitCancel(22);

            currentAnimation = 10;
            acting = true;
            currentAction = 26;
            attackSound = 3;
            // The hitbox grows with Wild + POW: a sum of 40 gives an adjustment of (10, 16).
            boxAdjuster.X = (Wild + POW) * 0.25f;
            boxAdjuster.Y = (Wild + POW) * 0.40f;

            // From frame 4 to 11 the stick steers the kick: full stick X adds 1 per frame sideways
            // and full stick Y changes vertical speed by 0.5, with the sign inverted.
            if (curActionFrame < 12 && curActionFrame > 3)
            {
                velocity.X += leftStickX;
                velocity.Y -= leftStickY * 0.5f;
            }
            // boxPusher shifts the box against the direction of travel by half the speed: velocity
            // (15, -2) gives (-7.5, 1).
            boxPusher = -velocity * 0.5f;

            switch (curActionFrame)
            {
                case 0:
                    makeProjectile = true;
                    wildDamage = true;
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 6;
                    attackStun = 0;
                    attackDamage = 0;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreGravity = true;
                    // Upward speed is halved before the 15-unit dash, so a rising object does not
                    // carry its full climb into the kick.
                    DampenAscent();
                    if (facingLeft) { velocity.X-= 15; }
                    else { velocity.X += 15; }
                    break;
                case 8:
                    Charge();
                    break;
                case 9:
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("aceyuh"); break;
                        case 1: Audio.PlayCue("acehoo"); break;
                    }
                    break;
                case 11:
                    Audio.PlayCue("swingQuick");
                    break;
                case 14:
                    SparkTest(191, 20);
                    break;
                // The hit becomes live and gravity returns on the same frame; the window closes at
                // 18.
                case 16:
                    hitQuantity = 1;
                    attackStun = 50;
                    attackPower.X = 9;
                    attackPower.Y = -15;
                    attackDamage = 20;
                    hitActive = true;
                    ignoreGravity = false;
                    break;
                case 18:
                    hitActive = false;
                    break;

                case 38:
                    hitConfirm = false; canCancel = false; acting = false; currentAction = 0; curActionFrame = 0;
                    break;
            }
        }



        /// <summary>
        /// Dodge: velocity is zeroed at frame 0 and replaced by a stick-aimed burst at frame 1; the
        /// object is invincible until frame 25, gravity is off until 12, friction is off until 17
        /// and cancelling opens at 19.
        /// </summary>
        public void AceDodge()
        {
            // When no dodge has been recorded, a negative dash count is raised to 0.
            if (!dodged)
            {
                if (dashes < 0) { dashes =0; }
            }
            acting = true;
            currentAction = 16;
            currentAnimation = 16;
            // If UpdatePhysics also runs in the same frame, its 0.95 decay combines with this one,
            // leaving about 0.81 of the push each frame.
            pushBack *= 0.85f;
            if (leftStickX > 0.05f) { facingLeft = false; }
            if (leftStickX < -0.05f) { facingLeft = true; }
            // An afterimage is made on frames 0, 4, 8 and so on up to 24, seven in all.
            if (curActionFrame % 4 == 0 && curActionFrame < 26) { NewImage(0); }
            switch (curActionFrame)
            {
                case 0:
                    dodgeDecay++;
                    for (int a = 0; a < 5; a++) { NewSpark(154); }
                    dodges = 0;
                    velocity.X = 0;
                    velocity.Y = 0;
                    ignoreFriction = true;
                    ignoreGravity = true;
                    invincible = true;
                    canCancel = false;
                    dodging = true;
                    dodged = false;
                    break;
                case 1:
                    // The burst is set from the stick alone because velocity was zeroed at frame
                    // 0; stick (1, 1) gives velocity (8, -8), since the Y input is inverted.
                    velocity.X += leftStickX * 8;
                    velocity.Y += leftStickY * -8;
                    break;
                case 4:
                    Audio.PlayCue("swingQuick");
                    switch (Rand.GetRandomInt(0, 3))
                    {
                        case 0: Audio.PlayCue("acewoah"); break;
                        case 1: Audio.PlayCue("acehey"); break;
                        case 2: Audio.PlayCue("aceseeya"); break;
                    }
                    break;
                case 12:
                    ignoreGravity = false;
                    break;
                case 17:
                    // With friction off until now, the burst keeps its speed for 17 frames instead
                    // of shrinking by the default 0.8 per frame.
                    ignoreFriction = false;
                    break;
                case 19:
                    canCancel = true;
                    FinishCrashDodge();
                    break;
                case 25:
                    ResetCombo();
                    invincible = false;
                    break;
                default:
                    break;
                // The default label placed above this case does not stop frame 28 from being
                // matched here.
                case 28:
                    dodging = false;
                    invincible = false;
                    ignoreGravity = false;
                    // This is the only action here that also resets currentFrame when it ends.
                    hitConfirm=false; canCancel = false; acting = false; currentAction = 0; curActionFrame = 0; currentFrame = 0;
                    break;
            }
        }

        public void ResetCombo()
        {
            comboString = 0;
            comboStage = 0;
        }

        /// <summary>
        /// Lunging strike whose finish depends on R: holding it sets slam and clears bounce,
        /// otherwise the reverse, and this is checked on every call so the last frame's button
        /// state wins.
        /// </summary>
        public void AceReverse()
        {
            makeProjectile = true;
            if (holdR)
            {
                attackBounce = false;
                attackSlam = true;
            }else
            {
                attackBounce = true;
                attackSlam = false;
            }
            attackSound = 3;
            acting = true;
            currentAction = 49;
            switch (curActionFrame)
            {
                case 0:
                    attackPower.X = 0;
                    NewRegistry();
                    hitConfirm = false;
                    // Only the horizontal power is zeroed here; the frame 16 changes build on
                    // these values.
                    hitPause = 10;
                    attackDamage = 25;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreGravity = true;
                    break;
                case 1:
                    break;
                case 4:
                    if (facingLeft) { velocity.X -= 1; }
                    else { velocity.X += 1; }
                    break;

                case 8:
                    // Holding X at frame 8 keeps 93% of the vertical speed for that frame.
                    if (holdX) { velocity.Y *= .93f; }
                    break;

                case 12:
                    Audio.PlayCue("swingMid");
                    // The lunge of 15 units and the return of gravity happen together at frame 12,
                    // four frames before the hit opens.
                    if (facingLeft) { velocity.X -= 15; }
                    else { velocity.X += 15; }
                    ignoreGravity = false;
                    break;
                case 13:
                    break;
                case 14:
                    break;

                case 15:
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("acehua"); break;
                        case 1: Audio.PlayCue("aceooya"); break;
                    }
                    break;

                case 16:
                    hitQuantity = 1;
                    attackStun = 50;
                    // X becomes 25 from the zero set at frame 0; Y is lowered by 13 from whatever
                    // value it holds at this point.
                    attackPower.X += 25;
                    attackPower.Y -= 13;
                    hitActive = true;
                    break;
                case 23:
                    hitActive = false;
                    break;

                case 38:
                    hitConfirm = false; canCancel = false; acting = false; currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Rapid multi-hit strike with a finisher: it jumps from frame 1 straight to 6, hits live
        /// from frames 10, 19, 28, 37 and 46 until 55, then a single large hit at 57 that stays
        /// live until 63, ending at 79.
        /// </summary>
        public void AceOra()
        {
            // During frames 58 to 73 currentFrame is stepped back by one on each call.
            if (curActionFrame > 57 && curActionFrame < 74)
            {
                currentFrame--;
            }
            if (curActionFrame > 6) { canCancel = true; }
            currentAnimation = 19;
            acting = true;
            currentAction = 53;
            // Refreshing hitQuantity on frames 0, 9, 18 and so on lets the live hitbox strike
            // again roughly every nine frames.
            if (curActionFrame % 9 == 0) { hitQuantity = 1; }
            // Vertical speed keeps 0.91 and then 1.05 of itself, about 0.96 per frame without
            // input, while horizontal speed grows by 5%; starting from (4, 0) with full right
            // stick, X becomes (4 + 0.935) × 1.05 ≈ 5.18.
            velocity.Y *= 0.91f;
            velocity.X += leftStickX * 0.935f;
            velocity.Y += leftStickY * -0.7f;
            velocity *= 1.05f;
            // Facing follows the stick only before frame 57 and only while X is not held.
            if (curActionFrame < 57 && !holdX)
            {
                if (leftStickX > 0.05f) { facingLeft = false; }
                if (leftStickX < -0.05f) { facingLeft = true; }
            }
            boxAdjuster = new Vector2(27, 13);
            // The box offset mirrors with facing so it stays on the same side relative to the
            // attacker.
            if (facingLeft) { boxPusher = new Vector2(20, 11); }
            else { boxPusher = new Vector2(-20,11); }

            // Power is recomputed every call from current motion: facing right at velocity (6, 2)
            // gives X = 0.5 + 7.8 = 8.3 and Y = -3.2 + 2 = -1.2.
            attackPower.X = 0.5f;
            attackPower.Y = -3.2f;
            attackPower.Y += velocity.Y;
            if (facingLeft) { attackPower.X -= velocity.X * 1.3f; }
            else { attackPower.X += velocity.X * 1.3f; }

            if (curActionFrame < 57) { SmashDust(); }
            switch (curActionFrame)
            {
                case 0:
                    attackBounce = false;
                    attackSound = 2;
                    hitConfirm = false;
                    hitPause = 0;
                    attackDamage = 5;
                    attackHoming = false;
                    powerAttack = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackStun = 12;
                    rapidAttack = true;
                    break;
                case 1:
                    // Setting both frame counters to 6 skips cases 2 to 5 entirely.
                    curActionFrame = 6;
                    currentFrame = 6;
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    NewRegistry();
                    highAttack = false;
                    Audio.PlayCue("acehoo");
                    break;

                case 10:
                    hitActive = true;
                    break;
                case 11:
                    break;

                case 16:
                    NewRegistry();
                    highAttack = false;
                    int RandSound = Rand.GetRandomInt(0, 3);
                    switch (RandSound)
                    {
                        case 0: Audio.PlayCue("aceha"); break;
                        case 1:Audio.PlayCue("aceha"); break;
                        case 2:Audio.PlayCue("aceha"); break;
                    }
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    hitActive = true;
                    break;

                case 22:
                    break;
                case 23:
                    break;
                case 24:
                    break;
                case 25:
                    int RandSound2 = Rand.GetRandomInt(0, 3);
                    switch (RandSound2)
                    {
                        case 0: Audio.PlayCue("aceha"); break;
                        case 1:Audio.PlayCue("aceha"); break;
                        case 2:Audio.PlayCue("aceha"); break;
                    }
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    highAttack = true;
                    NewRegistry();
                    hitActive = true;
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 33:
                    break;
                case 34:
                    int RandSound5 = Rand.GetRandomInt(0, 3);
                    switch (RandSound5)
                    {
                        case 0: Audio.PlayCue("aceha"); break;
                        case 1: Audio.PlayCue("aceha"); break;
                        case 2: Audio.PlayCue("aceha"); break;
                    }
                    break;

                case 37:
                    highAttack = false;
                    NewRegistry();
                    hitActive = true;
                    break;
                case 38:
                    break;
                case 39:
                    break;
                case 40:
                    break;
                case 41:
                    break;
                case 42:
                    break;
                case 43:
                    int RandSound6 = Rand.GetRandomInt(0, 3);
                    switch (RandSound6)
                    {
                        case 0: Audio.PlayCue("aceha"); break;
                        case 1: Audio.PlayCue("aceha"); break;
                        case 2: Audio.PlayCue("aceha"); break;
                    }
                    break;
                case 46:
                    highAttack = true;
                    NewRegistry();
                    hitActive = true;
                    break;
                case 49:
                    break;
                case 50:
                    break;
                case 51:
                    break;
                case 52:
                    break;
                case 53:
                    SparkTest(209, 30);
                    Audio.PlayCue("aceooya");
                    break;
                case 54:
                    break;
                case 55:
                    hitActive = false;
                    break;
                case 56:
                    break;

                case 57:
                    rapidAttack = false;
                    highAttack = false;
                    wildDamage=true;
                    attackStun = 16;
                    attackSound = 3;
                    hitActive=true;
                    powerAttack = true;
                    attackBounce = true;
                    attackPower.X = 15;
                    attackPower.Y = -6;
                    // The finisher's power is rebuilt from velocity below.
                    attackPower = Rand.GetRandomVector2(0.5f, 1f, -1, 1);
                    attackPower.Normalize();
                    attackPower *= 35;
                    attackPower = velocity;
                    // Normalize divides by the vector's length, so zero velocity is replaced by
                    // (1, 0) first and the finisher then pushes straight forward at 28.
                    if(attackPower.X == 0 && attackPower.Y == 0) { attackPower.X = 1;}
                    // The finisher hits along the direction of travel at strength 28 with X made
                    // positive: velocity (-3, 4) normalizes to (-0.6, 0.8), scales to (-16.8,
                    // 22.4) and ends as (16.8, 22.4).
                    attackPower.Normalize();
                    attackPower *= 28;
                    attackPower.X = Math.Abs(attackPower.X);
                    NewRegistry();
                    boxAdjuster = new Vector2(30, 30);
                    hitConfirm = false;
                    makeProjectile=true;
                    comboString = 0;
                    break;
                case 63:
                    hitActive = false;
                    break;

                case 79:
                    canCancel = false; acting = false; currentAction = 0;curActionFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// Opens cancelling from _frame onward once a hit has connected, or from _frame + 5 for
        /// objects whose AI value is below 5 even without a hit; with _frame 22, a hit gives cancel
        /// at 22 and the fallback comes at 27. It never clears canCancel.
        /// </summary>
        public void HitCancel(int _frame)
        {
            if (hitConfirm)
            {
                if(curActionFrame >= _frame)
                {
                    canCancel = true;
                }
            }

            if(curActionFrame >= _frame+5)
            {
                if (AI < 5)
                {
                    canCancel = true;
                }
            }
        }

        /// <summary>
        /// Hop-and-dive strike: on the ground it launches upward at -10, pushes forward at frames 6
        /// and 18, dives at frame 18 by adding 10 to vertical speed and is live from frame 20 to
        /// 26, ending at 44.
        /// </summary>
        public void AceGeki()
        {
            HitCancel(18);
            currentAnimation = 27;
            acting = true;
            currentAction = 54;
            switch (curActionFrame)
            {
                case 0:
                    makeProjectile = true;
                    spinAttack = true;
                    attackBounce = true;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 15;
                    attackDamage = 25;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreGravity = false;
                    // The upward launch only happens from the ground; an airborne start keeps its
                    // current vertical speed.
                    if (!arial) { velocity.Y = -10;}
                    break;
                case 1:
                    break;
                case 6:
                    if (facingLeft) { velocity.X -= 5; }
                    else { velocity.X += 5; }
                    break;
                    
                case 10:
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("acehua"); break;
                        case 1: Audio.PlayCue("aceooya"); break;
                    }
                    break;
                case 11:
                    break;
                case 12:
                    Audio.PlayCue("swingMid");
                    ignoreGravity = false;
                    break;
                case 13:
                    break;
                case 14:
                    break;

                case 18:
                    if (facingLeft) { velocity.X -= 3; }
                    else { velocity.X += 3; }
                    velocity.Y += 10;
                    break;

                case 20:
                    hitQuantity = 1;
                    attackStun = 50;
                    // Positive Y power points the same way gravity pulls, so this hit drives
                    // targets downward, unlike the negative Y of the other strikes.
                    attackPower.X = 10;
                    attackPower.Y = 12;
                    hitActive = true;
                    break;
                case 26:
                    hitActive = false;
                    break;

                case 44:
                    hitConfirm = false; acting = false; currentAction = 0; curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// Only upward (negative) speed is halved: -8 becomes -4, while a fall speed of 5 stays 5.
        /// </summary>
        public void DampenAscent()
        {
            if (velocity.Y < 0)
            {
                velocity.Y *= 0.5f;
            }
        }

        public void SmashDust()
        {
            NewSpark(154);
        }

        /// <summary>
        /// Five-hit invincible combo: stick steering works before frame 56, hits are live at 12 to
        /// 15, 21 to 24, 30 to 33, 42 to 45 and 50 to 53, invincibility lasts until 53, and
        /// HitCancel(65) allows cancelling from 65 on a hit or 70 for AI below 5, before the end at
        /// 80.
        /// </summary>
        public void AceBreaka()
        {
            HitCancel(65);
            acting = true;
            // Stick input adds ±0.6 per frame to both axes, with the Y input inverted, during the
            // first 56 frames.
            if (curActionFrame<56) { velocity.Y += leftStickY * -0.6f;}
            if (curActionFrame<56) { velocity.X += leftStickX * 0.6f; }
            boxAdjuster = new Vector2(60, 60);
            switch (curActionFrame)
            {
                case 0:
                    rapidAttack = false;
                    makeProjectile = false;
                    spinAttack = false;
                    attackBounce = false;
                    attackSound = 2;
                    attackPower.X = 0;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 1;
                    attackDamage = 4;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreGravity = true;
                    DampenAscent();
                    currentAnimation = 225;
                    SparkTest(136, 1);
                    Audio.PlayCue("counter");
                    invincible=true;
                    break;
                case 1:
                    break;
                case 8:
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("acehua"); break;
                        case 1: Audio.PlayCue("aceooya"); break;
                    }
                    break;
                case 10:
                    Audio.PlayCue("swingQuick");
                    if (facingLeft) { velocity.X -= 2; }
                    else { velocity.X += 2; }
                    break;
                case 12:
                    highAttack = true;
                    hitQuantity = 1;
                    attackStun = 12;
                    // This power of (-5, -2) is set once and is reused by all later hits of the
                    // combo, since none of them set attackPower again.
                    attackPower.X = -5;
                    attackPower.Y = -2;
                    hitActive = true;
                    break;
                case 15:
                    hitActive = false;
                    break;
                case 16:
                    // The break leaves the switch early, so a connected hit keeps gravity off and
                    // holds the attacker in the air for the next hits.
                    if (hitConfirm)
                    {
                        break;
                    }
                    ignoreGravity = false;
                    break;
                case 17:
                    break;
                case 19:
                    break;

                case 21:
                    // Each hit gets a fresh registry and hitQuantity of 1 so the same target can
                    // be struck again; highAttack alternates between hits.
                    hitPause = 0;
                    highAttack = false;
                    NewRegistry();
                    hitQuantity = 1;
                    hitActive = true;
                    break;
                case 24:
                    hitActive = false;
                    break;
                case 28:
                    Audio.PlayCue("swingQuick");
                    break;

                case 30:
                    hitPause = 1;
                    highAttack = true;
                    NewRegistry();
                    hitQuantity = 1;
                    hitActive = true;
                    break;
                case 33:
                    hitActive = false;
                    break;
                case 34:
                    if (hitConfirm)
                    {
                        break;
                    }
                    ignoreGravity = false;
                    break;
                case 40:
                    Audio.PlayCue("swingQuick");
                    break;
                case 42:
                    highAttack = false;
                    NewRegistry();
                    hitQuantity = 1;
                    hitActive = true;
                    break;
                case 45:
                    hitActive = false;
                    break;

                case 50:
                    highAttack = true;
                    NewRegistry();
                    hitQuantity = 1;
                    // The last hit alone is a power hit with variaSmash and attack sound 3.
                    variaSmash = true;
                    powerAttack = true;
                    attackSound = 3;
                    hitActive = true;
                    break;
                case 53:
                    hitActive = false;
                    // Invincibility ends with the final hit window, 27 frames before the action
                    // finishes.
                    invincible = false;
                    break;

                case 80:
                    hitConfirm = false; acting = false; currentAction = 0;curActionFrame=0;
                    break;
            }
            
        }
    }
}
