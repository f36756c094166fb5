/*
 * Runs the frame-by-frame scripts for the Ace and Sam power attacks, along with the charge
 * routines that feed them. Each action method sets its action and animation, then switches on
 * curActionFrame to fire one-time steps at chosen frame numbers. Typical steps are setup at frame
 * 0, where hit flags are cleared, NewRegistry is called and facing is taken from the left stick;
 * then voice cues, switching hitActive on and off, and a final frame that clears acting and
 * returns to Actions.IDLE. Some moves call a charge routine at one frame. While Y is held and Wild
 * remains, it turns Wild into POW and steps both frame counters back, so the move waits at that
 * frame. All methods read and write the object's shared velocity, gravity and friction flags,
 * attack fields and input fields, so the order of assignments within one call decides what holds
 * for that frame.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Steers straight at attackTarget at speed 30 on each call while curActionFrame is below
        /// _stopFrame and the target still has health. Once a hit is confirmed, steering stops
        /// unless the current action is SLIM_RAPID, which keeps homing through hits. After the
        /// window or the target's death, the else branch bleeds speed off instead.
        /// </summary>
        public void HomingAttack(int _stopFrame)
        {
            if (curActionFrame < _stopFrame && Game1.GetActorHealth(attackTarget) > 0)
            {
                if (!hitConfirm || currentAction == Actions.SLIM_RAPID)
                {
                    Game1.GetDriveImage(index, Drives.ATTACK);
                    // Velocity is replaced only for a real target: not itself, not -1, still
                    // alive, not a projectile, and not of type AI_SHRIKETAIL. For any other target
                    // the current velocity is kept, but gravity and friction are still switched
                    // off below. Example: an offset of (40, -30) normalizes to (0.8, -0.6), giving
                    // velocity (24, -18).
                    if (!(attackTarget == index || attackTarget == -1) && Game1.GetActorHealth(attackTarget) > 0 && !Game1.GetActorProjectile(attackTarget) && Game1.GetActorType(attackTarget) != ObjectTypes.AI_SHRIKETAIL)
                    {
                        velocity = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 30;
                    }
                    ignoreFriction = true;
                    ignoreGravity = true;

                    // Facing follows the sign of the horizontal speed. An X speed of exactly zero
                    // falls into the else branch and faces left.
                    if (velocity.X > 0)
                    {
                        facingLeft = false;
                    }
                    else
                    {
                        facingLeft = true;
                    }
                }
            }
            else
            {
                // Outside the homing window, speed decays by 7% per call: 30 becomes 27.9, then
                // about 25.9. Friction is restored so normal slowing resumes alongside the decay.
                velocity *= .93f;
                ignoreFriction = false;
            }
        }

        /// <summary>
        /// Rising uppercut that can be charged. It lunges forward at frame 0, charges at frame 10,
        /// has its hitbox live on frames 15–18, and ends at frame 41. Because HitCancel(29) runs
        /// first on every call, cancel handling happens before the frame switch.
        /// </summary>
        public void AceGuardianUpper()
        {
            currentAnimation = Animations.CliffLeftRight;
            HitCancel(29);
            attackDamage = 25;
            // Checked on every call, so holding R at any point decides whether a hit slams or
            // bounces the target. The two flags are always set as opposites.
            if (holdR)
            {
                attackBounce = false;
                attackSlam = true;
            }
            else
            {
                attackBounce = true;
                attackSlam = false;
            }
            attackSound = Sounds.SWING_HEAVY2;
            acting = true;
            currentAction = Actions.ACE_GUARDIAN_UPPER;
            // The box offsets grow with the stored Wild + POW. Example: Wild 30 and POW 50 give X
            // = 20 + 8 = 28 and Y = 28.
            boxAdjuster.X = (20 + ((Wild + POW)) * .1f);
            boxAdjuster.Y = ((Wild + POW)) * .35f;
            // boxPusher is set to half the current velocity, pointing the opposite way, and is
            // recomputed on every call.
            boxPusher = -velocity * .5f;
            // Only frames 4 through 11 accept stick steering. Each such call adds the full stick X
            // to velocity.X and subtracts half the stick Y, so a stick Y of 1 lowers velocity.Y by
            // 0.5 per call.
            if (curActionFrame < 12 && curActionFrame > 3)
            {
                velocity.X += leftStickX;
                velocity.Y -= (.5f * leftStickY);
            }
            switch (curActionFrame)
            {
                case 0:
                    {
                        makeProjectile = true;
                        spinAttack = true;
                        wildDamage = true;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 8;
                        hitQuantity = 1;
                        attackHoming = false;
                        highAttack = true;
                        powerAttack = true;
                        canCancel = false;
                        // A ±0.05 dead zone. A stick value between -0.05 and 0.05 leaves facing as
                        // it was, so a resting stick doesn't flip the move. The same check appears
                        // in every setup frame below.
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        // The 9-unit lunge is added on top of existing speed, in the direction
                        // just chosen from the stick.
                        if (facingLeft)
                        {
                            velocity.X -= 9;
                        }
                        else
                        {
                            velocity.X += 9;
                        }
                        ignoreGravity = true;
                        // DampenAscent runs before the small upward nudge, so the -1 is applied to
                        // whatever vertical speed it leaves behind.
                        DampenAscent();
                        velocity.Y -= 1;
                        break;
                    }
                case 10:
                    {
                        // While the charge conditions hold, Charge steps curActionFrame back by
                        // one on each call, so this case keeps running until Y is released, Wild
                        // runs out or the charge length is exceeded.
                        Charge();
                        break;
                    }
                case 11:
                    {
                        Audio.PlayCue("swingQuick");
                        // Only results 0 and 1 have a case. Any other value from GetRandomInt
                        // plays no voice cue, while the swing cue above still plays.
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                {
                                    Audio.PlayCue("aceyeah1");
                                    break;
                                }
                            case 1:
                                {
                                    Audio.PlayCue("acehua");
                                    break;
                                }
                        }
                        break;
                    }
                case 12:
                    {
                        SparkTest(Sparks.BLOW_SWORD_SMALL, 20);
                        break;
                    }
                case 15:
                    {
                        // The hitbox goes live here and is switched off at frame 19. attackPower.Y
                        // is decreased by 19 from its current value rather than set, while X is
                        // set to 2.
                        hitActive = true;
                        attackStun = 30;
                        attackPower.Y -= 19;
                        attackPower.X = 2;
                        break;
                    }
                case 16:
                    {
                        ignoreGravity = false;
                        break;
                    }
                case 19:
                    {
                        hitActive = false;
                        break;
                    }
                case 41:
                    {
                        // Unlike several other moves, this ending also resets curActionFrame to 0
                        // along with returning to idle.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        curActionFrame = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Launch-and-land attack that uses negative frame numbers for its landing phase. Frame 0
        /// launches upward, and frame 5 winds the counter back to 1 so the airborne part cycles. A
        /// collision after frame 1 jumps to frame -24, which delivers the landing hit, and the
        /// action goes idle at -1.
        /// </summary>
        public void AceMuscleBuster()
        {
            attackSound = Sounds.SWING_HEAVY2;
            currentAction = Actions.ACE_MUSCLE_BUSTER;
            acting = true;
            // Horizontal drift is added on every call, including during the landing frames, at 0.4
            // times the stick.
            velocity.X += leftStickX * .4f;
            // This runs before the switch, so the jump to -24 is handled by case -24 in the same
            // call. Frames 0 and 1 don't check collision, and neither do the negative frames,
            // since they aren't above 1, so the landing can't retrigger itself.
            if (curActionFrame > 1 && collision)
            {
                curActionFrame = -24;
            }
            switch (curActionFrame)
            {
                case -24:
                    {
                        // The landing hit: 50 damage, attackPower (20, -30), stun 20 and
                        // hitQuantity 100. canCancel is set to true here.
                        attackDamage = 50;
                        highAttack = true;
                        hitQuantity = 100;
                        attackStun = 20;
                        attackPower.X = 20;
                        attackPower.Y = -30;
                        powerAttack = true;
                        canCancel = true;
                        hitActive = true;
                        break;
                    }
                case -23:
                    {
                        // Only -23 turns hitActive off, after the landing turned it on at -24.
                        hitActive = false;
                        break;
                    }
                case -1:
                    {
                        // Ends the move at -1, before the counter gets back to the launch frame.
                        // curActionFrame itself is not reset here.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        break;
                    }
                case 0:
                    {
                        Audio.PlayCue("missileswoosh");
                        // Setup at launch clears every attack flag and sets attackPower to zero,
                        // so nothing is live while rising. All damage comes from the -24 case.
                        attackStun = 0;
                        hitConfirm = false;
                        NewRegistry();
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        hitActive = false;
                        highAttack = false;
                        powerAttack = false;
                        ignoreGravity = false;
                        attackSlam = false;
                        attackBounce = false;
                        hitQuantity = 1;
                        attackPower.X = 0;
                        attackPower.Y = 0;
                        hitPause = 10;
                        // A fixed 50-unit upward kick is subtracted from velocity.Y. Gravity stays
                        // on, so the object falls back toward a collision.
                        velocity.Y -= 50;
                        break;
                    }
                case 5:
                    {
                        // Frame 5 sends the counter back to 1, so the airborne stretch repeats
                        // indefinitely until a collision triggers the landing branch above.
                        curActionFrame = 1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Charged knee attack. Frame 0 sets up and turns gravity off, frame 6 nudges forward,
        /// frame 7 charges, frame 10 dives with a speed boost, the hitbox is live on frames 14–16,
        /// and the move ends at 31.
        /// </summary>
        public void AceThunder()
        {
            SmashDust();
            HitCancel(20);
            currentAnimation = Animations.CliffKnee;
            acting = true;
            currentAction = Actions.ACE_THUNDER;
            // Both box offsets are a quarter of Wild + POW. Example: a total of 80 gives 20 on
            // each axis.
            boxAdjuster.X = ((Wild + POW)) * .25f;
            boxAdjuster.Y = ((Wild + POW)) * .25f;
            switch (curActionFrame)
            {
                case 0:
                    {
                        makeProjectile = true;
                        spinAttack = false;
                        wildDamage = true;
                        attackBounce = true;
                        attackSound = Sounds.SWING_HEAVY2;
                        attackPower.X = 0;
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 7;
                        attackDamage = 25;
                        attackHoming = false;
                        highAttack = false;
                        powerAttack = true;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        ignoreGravity = true;
                        DampenAscent();
                        break;
                    }
                case 6:
                    {
                        // A small 5-unit forward push is applied before the charge frame, so the
                        // object drifts while charging.
                        if (facingLeft)
                        {
                            velocity.X -= 5;
                        }
                        else
                        {
                            velocity.X += 5;
                        }
                        break;
                    }
                case 7:
                    {
                        Charge();
                        break;
                    }
                case 8:
                    {
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                {
                                    Audio.PlayCue("acehoo");
                                    break;
                                }
                            case 1:
                                {
                                    Audio.PlayCue("aceooya");
                                    break;
                                }
                        }
                        break;
                    }
                case 10:
                    {
                        // The dive adds 7 forward and 5 downward, then scales the whole vector by
                        // 1.25. Example: velocity (5, 0) becomes (12, 5), then (15, 6.25). Gravity
                        // is restored at the same time.
                        Audio.PlayCue("swingMid");
                        if (facingLeft)
                        {
                            velocity.X -= 7;
                        }
                        else
                        {
                            velocity.X += 7;
                        }
                        velocity.Y += 5;
                        velocity *= 1.25f;
                        ignoreGravity = false;
                        break;
                    }
                case 12:
                    {
                        SparkTest(Sparks.BLOW_SWORD_MEDIUM, 20);
                        break;
                    }
                case 14:
                    {
                        // Hitbox on for frames 14–16 with stun 50 and attackPower (15, 15). It is
                        // switched off at frame 17.
                        hitQuantity = 1;
                        attackStun = 50;
                        attackPower.X = 15;
                        attackPower.Y = 15;
                        hitActive = true;
                        break;
                    }
                case 17:
                    {
                        hitActive = false;
                        break;
                    }
                case 31:
                    {
                        // Ending resets curActionFrame to 0 as well as returning to idle.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        curActionFrame = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Light diving blow dealing 5 damage, with its hitbox live from frame 16 until it is
        /// switched off at frame 21. In the air, holding B at frame 16 freezes the move on that
        /// frame as a steady dive.
        /// </summary>
        public void AceDong()
        {
            currentAnimation = Animations.CliffBlow;
            HitCancel(16);
            attackSound = Sounds.SWING_MID1;
            acting = true;
            currentAction = Actions.ACE_DONG;
            attackDamage = 5;
            switch (curActionFrame)
            {
                case 0:
                    {
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 8;
                        attackBounce = false;
                        attackSlam = false;
                        attackHoming = false;
                        highAttack = true;
                        powerAttack = true;
                        canCancel = false;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        ignoreGravity = true;
                        // Vertical speed is zeroed and gravity is switched off, so the startup
                        // hangs in place. Gravity is restored at frame 10.
                        velocity.Y = 0;
                        break;
                    }
                case 2:
                    {
                        // Only airborne use gets the 15-unit forward and 10-unit downward push. On
                        // the ground, frame 2 does nothing.
                        if (arial)
                        {
                            if (facingLeft)
                            {
                                velocity.X -= 15;
                            }
                            else
                            {
                                velocity.X += 15;
                            }
                            velocity.Y += 10;
                        }
                        break;
                    }
                case 6:
                    {
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                {
                                    Audio.PlayCue("acehoo");
                                    break;
                                }
                            case 1:
                                {
                                    Audio.PlayCue("acewoo1");
                                    break;
                                }
                        }
                        break;
                    }
                case 8:
                    {
                        Audio.PlayCue("chase");
                        break;
                    }
                case 10:
                    {
                        ignoreGravity = false;
                        break;
                    }
                case 16:
                    {
                        // Canceling is allowed from frame 16 onward only if a hit has already
                        // landed.
                        if (hitConfirm)
                        {
                            canCancel = true;
                        }
                        // Stepping both counters back by one makes frame 16 repeat for as long as
                        // B is held in the air. Each repeat resets velocity to (±20, 30), so the
                        // dive holds a fixed angle and speed, and the hitbox set below stays live
                        // the whole time.
                        if (arial && holdB)
                        {
                            curActionFrame -= 1;
                            currentFrame -= 1;
                            if (facingLeft)
                            {
                                velocity.X = -20;
                            }
                            else
                            {
                                velocity.X = 20;
                            }
                            velocity.Y = 30;
                        }
                        hitActive = true;
                        hitQuantity = 1;
                        attackStun = 27;
                        attackPower.X = 5;
                        attackPower.Y = -8;
                        hitPause = 5;
                        break;
                    }
                case 21:
                    {
                        hitActive = false;
                        ignoreGravity = false;
                        break;
                    }
                case 33:
                    {
                        // Ends the move without resetting curActionFrame, and without clearing
                        // hitConfirm.
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        break;
                    }
            }
        }

        /// <summary>
        /// Alternative charge step that converts Wild to POW at a fixed rate instead of along a
        /// curve. Each call with Y held stalls both frame counters, even once Wild is empty, and
        /// keeps gravity off.
        /// </summary>
        public void DashCharge()
        {
            if (holdY)
            {
                if (Wild > 0)
                {
                    SparkTest(Sparks.COLLAPSE_LIGHT, 1);
                    // Up to 0.5 Wild becomes 1 POW per call, and a remainder under 0.5 converts
                    // one to one. Example: Wild 1.2 goes to 0.7 (POW +1), then 0.2 (POW +1), then
                    // 0 (POW +0.2).
                    if (Wild >= .5f)
                    {
                        Wild -= .5f;
                        POW += 1;
                    }
                    else
                    {
                        POW += Wild;
                        Wild = 0;
                    }
                    // While Wild remains, velocity is restored from storedVelocity on every call,
                    // so the movement held in storedVelocity continues unchanged during the
                    // charge.
                    velocity = storedVelocity;
                }
                curActionFrame--;
                currentFrame--;
                ignoreFriction = false;
                ignoreGravity = true;
            }
        }

        public void ChargeHealth(float _health, float _maxHealth)
        {
        }

        public void SetVelocity(Vector2 _vel)
        {
            velocity = _vel;
        }

        /// <summary>
        /// Stick steering used during a charge: the stick adds 2 times X and subtracts half of Y,
        /// then speed is capped at 23 by CapVelocity.
        /// </summary>
        public void ChargeVelocity()
        {
            velocity.X += (2 * leftStickX);
            velocity.Y -= (.5f * leftStickY);
            CapVelocity(23);
            // This scaling runs after the cap, so during GENE_ULTRA_SEVENTH the speed set here is
            // 35% of the capped value.
            if (currentAction == Actions.GENE_ULTRA_SEVENTH)
            {
                velocity *= .35f;
            }
        }

        /// <summary>
        /// Main charge step called from a charge frame of a move. The charge frame t is skillTimer
        /// minus curActionFrame. Wild drains and POW grows along t to the power ChargeRate, both
        /// measured against the Wild held when t was 0. The step runs only while Y is held, t is at
        /// most ChargeLength and Wild is above 0. Each running call steps both frame counters back,
        /// so the calling move stays on its charge frame.
        /// </summary>
        public void Charge()
        {
            if ((holdY && (skillTimer - curActionFrame) <= ChargeLength) && Wild >0)
            {
                SparkTest(Sparks.COLLAPSE_LIGHT, 1);
                float skillChargeFrame = skillTimer - curActionFrame;
                // The starting Wild is captured only when t is exactly 0. Every later step scales
                // from that stored value, not from the current Wild.
                if (skillChargeFrame == 0)
                {
                    startingChargeWild = Wild;
                }
                // A charge sound plays on every fifth charge frame, with its argument rising
                // linearly from 0 at t = 0 to 80 at t = ChargeLength.
                if (skillChargeFrame % 5 == 0)
                {
                    Audio.PlayCharge((float)skillChargeFrame * (80f / ChargeLength));
                }

                // With S as the starting Wild, L as ChargeLength and R as ChargeRate, Wild = S·(1
                // − (t/L)^R) and POW = S·(t/L)^R·ChargePOW. Example with S = 40, L = 50, R = 2 and
                // ChargePOW = 1.5: at t = 25, Wild = 30 and POW = 15; at t = 50, Wild = 0 and POW
                // = 60, so the next call fails the Wild > 0 check. POW is assigned, not added to.
                Wild = (float)(-Math.Pow(skillChargeFrame, ChargeRate) * (startingChargeWild / Math.Pow(ChargeLength, ChargeRate)) + startingChargeWild);
                POW = (float)(Math.Pow(skillChargeFrame, ChargeRate) * (startingChargeWild / Math.Pow(ChargeLength, ChargeRate)) * ChargePOW);

                // Holding dash switches from stick steering to a homing dash. StartHomingDash is
                // called once on the first charge frame, and HomingDash runs on every charge call
                // after that.
                if (holdDash)
                {
                    if (skillChargeFrame == 0)
                    {
                        StartHomingDash();
                    }
                    HomingDash();
                }
                else
                {
                    ChargeVelocity();
                }
                // The flash's green channel is half of POW, so the colour shifts from red toward
                // yellow as POW grows.
                FlashMulti(new Color(255, (int)(byte)(POW * .5f), 0, 255), new Vector4(0, 0, 0, -100), 5, 0);
                curActionFrame--;
                currentFrame--;
                ignoreFriction = false;
                ignoreGravity = true;
                Game1.SetPlayerCharge(player);
            }
        }

        /// <summary>
        /// Linear-ramp charge step. Each call takes 0.04·dif from Wild and adds 0.08·dif to POW,
        /// where dif is skillTimer minus curActionFrame, so POW gains twice what Wild loses on
        /// every call. It runs while dif is below 50. Example: the call at dif 10 removes 0.4 Wild
        /// and adds 0.8 POW.
        /// </summary>
        public void ChargeALT()
        {
            if ((holdY && (skillTimer - curActionFrame) < 50) && Wild >0)
            {
                SparkTest(Sparks.COLLAPSE_LIGHT, 1);
                int dif = skillTimer - curActionFrame;
                if (dif == 0)
                {
                    startingChargeWild = Wild;
                }
                // Here the sound cadence and its argument come from skillTimer itself rather than
                // from dif.
                if (skillTimer % 5 == 0)
                {
                    Audio.PlayCharge((float)skillTimer*1.6f);
                }

                Wild -= ((float)dif * .04f);
                POW += ((float)dif * .08f);

                if (holdDash)
                {
                    if (dif == 0)
                    {
                        StartHomingDash();
                    }
                    HomingDash();
                }
                else
                {
                    ChargeVelocity();
                }
                FlashMulti(new Color(255, (int)(byte)(POW * .5f), 0, 255), new Vector4(0, 0, 0, -100), 5, 0);
                curActionFrame--;
                currentFrame--;
                ignoreFriction = false;
                ignoreGravity = true;
                Game1.SetPlayerCharge(player);
            }
        }

        /// <summary>
        /// Charge step with per-character rates keyed on actorType. It runs while Y is held and at
        /// least 0.5 Wild remains. Its drain and gain grow with skillTimer through dif = skillTimer
        /// × 0.025.
        /// </summary>
        public void ChargeOLDEST()
        {
            if (holdY && Wild >= .5f)
            {
                SparkTest(Sparks.COLLAPSE_LIGHT, 1);
                float dif = skillTimer * .025f;
                if (skillTimer % 5 == 0)
                {
                    Audio.PlayCharge(skillTimer);
                }
                // Example for the Ace type at skillTimer 20: dif = 0.5, so Wild drops by 1.0 and
                // POW rises by 0.94 + 0.25 × 5 = 2.19. Only this branch goes through
                // ChargeVelocity and its speed cap.
                if (actorType == ObjectTypes.PLAYER_ACE)
                {
                    Wild -= (.5f + dif);
                    POW += (.94f + (dif * dif * 5));
                    ChargeVelocity();
                }
                if (actorType == ObjectTypes.PLAYER_GENE)
                {
                    Wild -= (.5f + dif);
                    POW += (.9f + (dif * dif * 5));
                    // During GENE_SPIN_SLASH the Gene branch still charges but skips stick
                    // steering.
                    if (currentAction != Actions.GENE_SPIN_SLASH)
                    {
                        velocity.X += leftStickX * 2;
                        velocity.Y -= leftStickY * .7f;
                    }
                }
                if (actorType == ObjectTypes.PLAYER_SAM)
                {
                    Wild -= (.5f + dif);
                    POW += (.85f + (dif * dif * 6));
                    velocity.X += leftStickX * 2;
                    velocity.Y -= leftStickY * .7f;
                }
                // Every type, including any type not matched above, also gains 5% of its current
                // speed as POW on each call.
                POW += velocity.Length() * .05f;
                FlashMulti(new Color(255, (int)(byte)(POW * .5f), 0, 255), new Vector4(0, 0, 0, -100), 5, 0);
                curActionFrame--;
                currentFrame--;
                ignoreFriction = false;
                ignoreGravity = true;
                Game1.SetPlayerCharge(player);
            }
        }

        /// <summary>
        /// Charged downward punch with the largest vertical box scaling of these moves. It lunges
        /// at frame 0, charges at frame 8, restores gravity at frame 13, has its hitbox live on
        /// frames 15–17, and ends at 34.
        /// </summary>
        public void AceMeteorKnuckle()
        {
            SmashDust();
            HitCancel(32);
            currentAnimation = Animations.CliffCharge;
            acting = true;
            currentAction = Actions.ACE_METEOR_KNUCKLE;
            attackSound = Sounds.SWING_HEAVY2;
            // Before frame 9, pulling the stick to a negative Y adds half its size to velocity.Y.
            // Example: a stick Y of -1 adds 0.5 per call. Positive stick values do nothing here.
            if (curActionFrame < 9 && leftStickY < 0)
            {
                velocity.Y -= leftStickY * .5f;
            }
            // Example: Wild + POW = 50 gives box offsets of 10 horizontally and 30 vertically.
            boxAdjuster.X = ((Wild + POW)) * .2f;
            boxAdjuster.Y = ((Wild + POW)) * .6f;
            switch (curActionFrame)
            {
                case 0:
                    {
                        makeProjectile = true;
                        wildDamage = true;
                        attackBounce = true;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 6;
                        hitQuantity = 1;
                        attackHoming = false;
                        powerAttack = true;
                        highAttack = false;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        if (facingLeft)
                        {
                            velocity.X -= 4;
                        }
                        else
                        {
                            velocity.X += 4;
                        }
                        ignoreGravity = true;
                        break;
                    }
                case 8:
                    {
                        Charge();
                        break;
                    }
                case 9:
                    {
                        Audio.PlayCue("swingQuick");
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                {
                                    Audio.PlayCue("acethere");
                                    break;
                                }
                            case 1:
                                {
                                    Audio.PlayCue("aceooya");
                                    break;
                                }
                        }
                        break;
                    }
                case 13:
                    {
                        ignoreGravity = false;
                        SparkTest(Sparks.BLOW_SWORD_LARGE, 20);
                        break;
                    }
                case 15:
                    {
                        // The hitbox is live for frames 15–17 with 25 damage, stun 25 and
                        // attackPower (2, 15).
                        attackStun = 25;
                        hitActive = true;
                        attackPower.Y = 15;
                        attackPower.X = 2;
                        attackDamage = 25;
                        break;
                    }
                case 18:
                    {
                        hitActive = false;
                        break;
                    }
                case 28:
                    {
                        ignoreGravity = false;
                        break;
                    }
                case 34:
                    {
                        // Ending resets curActionFrame to 0 as well as returning to idle.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        curActionFrame = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Leaping dive punch with slam. Frame 0 rises, gravity returns at frame 8, frame 14 drives
        /// down and forward, the hitbox is live on frames 16–23, and the move ends at 44. Box
        /// offsets grow only 1% of Wild + POW, so charge barely widens it.
        /// </summary>
        public void AceBigDiveFist()
        {
            currentAnimation = Animations.CliffPunch;
            acting = true;
            currentAction = Actions.ACE_BIG_DIVE_FIST;
            HitCancel(24);
            boxAdjuster.X = ((Wild + POW)) * .01f;
            boxAdjuster.Y = ((Wild + POW)) * .01f;
            switch (curActionFrame)
            {
                case 0:
                    {
                        wildDamage = true;
                        attackBounce = true;
                        attackSound = Sounds.SWING_HEAVY2;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 12;
                        // attackPower is zeroed here so that the additions at frame 16 start from
                        // zero, giving (32, 28) unless something changes it in between.
                        attackStun = 0;
                        attackDamage = 25;
                        makeProjectile = true;
                        attackHoming = false;
                        powerAttack = true;
                        highAttack = true;
                        attackPower.X = 0;
                        attackPower.Y = 0;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        if (facingLeft)
                        {
                            velocity.X -= 4;
                        }
                        else
                        {
                            velocity.X += 4;
                        }
                        ignoreGravity = true;
                        // The 6.5-unit rise is applied after DampenAscent, on top of whatever
                        // vertical speed remains.
                        DampenAscent();
                        hitQuantity = 1;
                        attackSlam = true;
                        wildDamage = true;
                        velocity.Y -= 6.5f;
                        break;
                    }
                case 8:
                    {
                        ignoreGravity = false;
                        break;
                    }
                case 12:
                    {
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                {
                                    Audio.PlayCue("aceooya");
                                    break;
                                }
                            case 1:
                                {
                                    Audio.PlayCue("acethere");
                                    break;
                                }
                        }
                        Audio.PlayCue("swingMid");
                        break;
                    }
                case 14:
                    {
                        ignoreGravity = false;
                        // The dive adds 4 downward and 7.8 forward.
                        velocity.Y += 4;
                        if (facingLeft)
                        {
                            velocity.X -= 7.8f;
                        }
                        else
                        {
                            velocity.X += 7.8f;
                        }
                        SparkTest(Sparks.BLOW_SWORD_MEDIUM, 20);
                        break;
                    }
                case 16:
                    {
                        hitActive = true;
                        // The hitbox is live from 16 until frame 24 turns it off, with stun 60.
                        // attackPower is added to, not set.
                        attackStun = 60;
                        attackPower.X += 32;
                        attackPower.Y += 28;
                        break;
                    }
                case 24:
                    {
                        hitActive = false;
                        break;
                    }
                case 44:
                    {
                        // Ending resets curActionFrame to 0 as well as returning to idle.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        curActionFrame = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sam's quick slash. subType 0 is the grounded form steered by R for gravity. subType 1 is
        /// a rapid combo form that starts with ComboMove, plays frames 1–5 at double speed and
        /// calls HitComboMove when the hitbox closes. The hitbox is live on frames 15–18, canceling
        /// opens at 20, and the move ends at 30.
        /// </summary>
        public void SamsQuickSlash()
        {
            hitQuantity = 1;
            attackSound = Sounds.SWING_SHORT2;
            acting = true;
            currentAction = Actions.SAM_QUICK_SLASH;
            HitCancel(19);
            // For subType 0, gravity follows R on every call. Any other subType gets the extra
            // step below instead.
            if (subType == 0)
            {
                if(holdR)
                {
                    ignoreGravity = true;
                }
                else
                {
                    ignoreGravity = false;
                }
            }
            else if(curActionFrame > 0 && curActionFrame < 6)
            {
                // When curActionFrame is 1–5, each call adds one more step to both counters before
                // the switch, so that stretch passes in about half as many calls. None of those
                // values has a case of its own.
                curActionFrame++;
                currentFrame++;
            }
            switch (curActionFrame)
            {
                case 0:
                    {
                        if (subType == 1)
                        {
                            rapidAttack = true;
                        }
                        currentAnimation = Animations.SLIM_SAM_QUICK_SLASH;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 1;
                        attackStun = 0;
                        attackDamage = 20;
                        attackBounce = false;
                        attackHoming = false;
                        powerAttack = false;
                        highAttack = false;
                        attackPower.X = 0;
                        attackPower.Y = 0;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        // The 6-unit forward nudge is skipped while dash is held. The stick push
                        // below (4 times the stick on each axis, Y inverted) applies either way.
                        if (!holdDash)
                        {
                            if (facingLeft)
                            {
                                velocity.X -= 6;
                            }
                            else
                            {
                                velocity.X += 6;
                            }
                        }
                        // The combo form cuts vertical speed to 55% and turns gravity off for the
                        // rest of the move, since only subType 0 turns it back on.
                        if (subType == 1)
                        {
                            velocity.Y *= .55f;
                            ComboMove();
                            ignoreGravity = true;
                        }
                        velocity.X += leftStickX * 4;
                        velocity.Y += leftStickY * -4;
                        attackSpark = 4;
                        break;
                    }
                case 8:
                    {
                        Audio.PlayCue("geneattack1");
                        break;
                    }
                case 9:
                    {
                        Audio.PlayCue("swingQuick");
                        break;
                    }
                case 10:
                    {
                        attackStun = 27;
                        // attackPower.X is added onto the 0 from frame 0, giving 15, while Y is
                        // set to -6.
                        attackPower.X += 15;
                        attackPower.Y = -6;
                        // With X held, a playable actor spawns a BLINK_PLAYER object carrying
                        // SAM_CUT_DASH, passing its own position, team and index.
                        if (holdX && AI == AiTypes.PLAYABLE)
                        {
                            Game1.GetNewObject(ObjectTypes.BLINK_PLAYER, Blink.SLIM_SAM, position, team, index, 255, 14, Actions.SAM_CUT_DASH, eventOrigin);
                        }
                        break;
                    }
                case 15:
                    {
                        hitActive = true;
                        break;
                    }
                case 19:
                    {
                        if (subType == 1)
                        {
                            HitComboMove();
                        }
                        hitActive = false;
                        break;
                    }
                case 20:
                    {
                        canCancel = true;
                        break;
                    }
                case 30:
                    {
                        // Ends without resetting curActionFrame.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sam's surf, steered at a constant speed. From frame 9 to 28 the stick turns a stored
        /// direction that is held at speed 19, and sprite rotation follows the motion. Frame 22
        /// loops back to 14: for subType 1 while skillTimer is below 50, and for subType 0 while B
        /// is held. That keeps the hitbox live and the surf going. Friction is off from frame 0
        /// until frame 30.
        /// </summary>
        public void SamsSurf()
        {
            attackDamage = 15;
            HitCancel(26);
            hitQuantity = 1;
            attackSound = Sounds.SWING_SHORT2;
            acting = true;
            currentAction = Actions.SAM_SURF;
            // NewRegistry runs whenever skillTimer is a multiple of 10, in addition to the call at
            // frame 0.
            if (skillTimer % 10 == 0)
            {
                NewRegistry();
            }

            if (curActionFrame < 29 && curActionFrame > 8)
            {
                if (subType == 0)
                {
                    attackBounce = true;
                }
                storedVelocity.X += leftStickX;
                storedVelocity.Y += -leftStickY;
                // The stick turns the stored direction, and it is then rescaled to speed 19. If it
                // sums to zero, it is left at zero.
                if (storedVelocity != Vector2.Zero)
                {
                    storedVelocity.Normalize();
                }
                storedVelocity *= 19;
                // A factor of 1 means velocity is replaced outright by storedVelocity. Example:
                // stored (19, 0) with a stick Y of 1 becomes (19, -1), which normalizes and scales
                // to about (18.97, -1.0). A neutral stick at the first steering frame leaves
                // storedVelocity at zero, so velocity becomes zero.
                velocity += (storedVelocity - velocity) * 1;

                // The 1.57 subtraction aligns the angle with horizontal motion. Facing right with
                // velocity (19, 0), atan2(19, 0) is about 1.5708, so rotation ends near 0. Moving
                // straight up, (0, -19), gives atan2(0, 19) = 0, so rotation is -1.57. The
                // facing-left branch mirrors X so that (-19, 0) also gives about 0.
                if (facingLeft)
                {
                    rotation = (float)Math.Atan2(-velocity.X, velocity.Y);
                }
                else
                {
                    rotation = (float)Math.Atan2(velocity.X, -velocity.Y);
                }
                rotation -= 1.57f; 
            }
            else
            {
                // Outside the steering window, rotation decays to 70% per call and hitBounce is
                // cleared.
                rotation *= .7f;
                hitBounce = false;
            }
            // With the SAM_SHORT_FLIGHT job, speed is multiplied by 1.2 on every call. Inside the
            // steering window that gives 22.8, since velocity was just reset to 19. Outside it,
            // the factor compounds from call to call. Knockback X is 1.5 times the horizontal
            // speed: 22.8 becomes 34.2.
            if (currentJob == Jobs.SAM_SHORT_FLIGHT)
            {
                velocity *= 1.2f;
                attackPower.X = Math.Abs(velocity.X) * 1.5f;
                attackPower.Y = -6.5f;
                hitPause = 1;
            }

            switch (curActionFrame)
            {
                case 0:
                    {
                        currentAnimation = Animations.SLIM_SAM_SURF;
                        // storedVelocity is zeroed so the first steering frame takes its direction
                        // from the stick alone, not from an earlier move.
                        storedVelocity *= 0;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 0;
                        attackStun = 15;
                        attackBounce = false;
                        attackHoming = false;
                        powerAttack = false;
                        highAttack = true;
                        attackPower.X = 10;
                        attackPower.Y = -8;
                        canCancel = false;
                        spinAttack = true;
                        if (subType == 1)
                        {
                            rapidAttack = true;
                        }
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        ethereal = false;
                        ignoreFriction = true;
                        ignoreGravity = false;
                        if (subType == 1)
                        {
                            rapidAttack = true;
                        }
                        attackSpark = 5;
                        break;
                    }
                case 9:
                    {
                        // Playable actors play this cue only when below max health, while actors
                        // below AiTypes.PLAYABLE always do. The check relies on the order of the
                        // AiTypes values.
                        if (AI >= AiTypes.PLAYABLE && health < maxHealth)
                        {
                            Audio.PlayCue("geneattack2");
                        }
                        if (AI < AiTypes.PLAYABLE)
                        {
                            Audio.PlayCue("geneattack2");
                        }
                        break;
                    }
                case 14:
                    {
                        hitActive = true;
                        break;
                    }
                case 22:
                    {
                        // Setting both counters back to 14 re-enters the live-hitbox, steering
                        // stretch. The subType 1 loop is bounded by skillTimer reaching 50, while
                        // the subType 0 loop lasts as long as B is held.
                        if (skillTimer < 50 && subType == 1)
                        {
                            currentFrame = 14;
                            curActionFrame = 14;
                        }
                        else
                        {
                            if (holdB && subType == 0)
                            {
                                currentFrame = 14;
                                curActionFrame = 14;
                            }
                        }
                        break;
                    }
                case 30:
                    {
                        // Frame 30 ends the hitbox and restores friction and gravity. The move
                        // only goes idle at 44.
                        hitActive = false;
                        ignoreFriction = false;
                        ignoreGravity = false;
                        ethereal = false;
                        break;
                    }
                case 44:
                    {
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        break;
                    }
            }
            // ethereal is forced false at the end of every call, after all case handling.
            ethereal = false;
        }

        /// <summary>
        /// Surf variant that uses numbered animations (73, then 81) instead of named ones. It slows
        /// horizontal speed to 70% at frame 0, hops at frame 12 and restores friction at 48.
        /// Holding B at frame 71 swaps the animation, and holding it at frame 88 jumps
        /// curActionFrame to Frames.SlimSamQuickSlashStanceStart instead of ending at 89.
        /// </summary>
        public void SamsSurfOLD()
        {
            hitQuantity = 1;
            attackSound = Sounds.SWING_SHORT2;
            acting = true;
            currentAction = Actions.SAM_SURF;
            switch (curActionFrame)
            {
                case 0:
                    {
                        currentAnimation = 73;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 3;
                        attackStun = 0;
                        attackDamage = 0;
                        attackBounce = false;
                        attackHoming = false;
                        powerAttack = false;
                        highAttack = true;
                        attackPower.X = 0;
                        attackPower.Y = 0;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        ignoreFriction = true;
                        velocity.X *= .7f;
                        break;
                    }
                case 12:
                    {
                        if (facingLeft)
                        {
                            velocity.X -=7;
                        }
                        else
                        {
                            velocity.X += 7;
                        }
                        // The hop sets vertical speed to exactly -14 and adds 7 forward.
                        velocity.Y = -14;
                        break;
                    }
                case 48:
                    {
                        ignoreFriction = false;
                        break;
                    }
                case 71:
                    {
                        if (holdB)
                        {
                            currentAnimation = 81;
                            currentFrame = 0;
                        }
                        break;
                    }
                case 88:
                    {
                        if (holdB)
                        {
                            currentFrame = 0;
                            curActionFrame = Frames.SlimSamQuickSlashStanceStart;
                        }
                        break;
                    }
                case 89:
                    {
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sam's second slash. It has the same subType split as the quick slash: subType 0 steers
        /// gravity with R, and subType 1 starts with ComboMove and ends with HitComboMove. The
        /// hitbox is live at frames 8–9, and the move goes idle at 30.
        /// </summary>
        public void SamsSecondSlash()
        {
            hitQuantity = 1;
            attackSound = Sounds.SWING_MID2;
            // attackStun is reset to 27 at the top of every call. Frame 0 sets 0 and frame 8 sets
            // 29 only for their own call; on the next call the value is back to 27.
            attackStun = 27;
            acting = true;
            currentAction = Actions.SAM_SECOND_SLASH;
            HitCancel(14);
            if (subType == 0)
            {
                if(holdR)
                {
                    ignoreGravity = true;
                }
                else
                {
                    ignoreGravity = false;
                }
            }
            switch (curActionFrame)
            {
                case 0:
                    {
                        currentAnimation = Animations.SLIM_SAM_SECOND_SLASH;
                        hitConfirm = false;
                        NewRegistry();
                        hitPause = 2;
                        attackStun = 0;
                        attackDamage = 20;
                        attackBounce = false;
                        attackHoming = false;
                        powerAttack = false;
                        highAttack = true;
                        attackPower.X = 0;
                        attackPower.Y = 0;
                        canCancel = false;
                        if (leftStickX > .05f)
                        {
                            facingLeft = false;
                        }
                        if (leftStickX < -.05f)
                        {
                            facingLeft = true;
                        }
                        // Unlike the quick slash, the 6-unit forward nudge here applies whether or
                        // not dash is held.
                        if (facingLeft)
                        {
                            velocity.X -= 6;
                        }
                        else
                        {
                            velocity.X += 6;
                        }
                        // The combo form halves vertical speed and turns gravity off, as in the
                        // quick slash, and sets rapidAttack in the same step.
                        if (subType == 1)
                        {
                            rapidAttack = true;
                            velocity.Y *= .5f;
                            ComboMove();
                            ignoreGravity = true;
                        }
                        attackSpark = 5;
                        break;
                    }
                case 3:
                    {
                        Audio.PlayCue("geneattack1");
                        break;
                    }
                case 4:
                    {
                        Audio.PlayCue("swingQuick");
                        break;
                    }
                case 8:
                    {
                        // With X held, a playable actor spawns the same SAM_CUT_DASH blink object
                        // as in the quick slash, on the same frame that the hitbox opens.
                        if (holdX && AI == AiTypes.PLAYABLE)
                        {
                            Game1.GetNewObject(ObjectTypes.BLINK_PLAYER, Blink.SLIM_SAM, position, team, index, 255, 14, Actions.SAM_CUT_DASH, eventOrigin);
                        }
                        hitActive = true;
                        attackStun = 29;
                        // Knockback is added onto the zeroed values from frame 0, giving (14, -5).
                        attackPower.X += 14;
                        attackPower.Y += -5;
                        break;
                    }
                case 10:
                    {
                        hitActive = false;
                        if (subType == 1)
                        {
                            HitComboMove();
                        }
                        break;
                    }
                case 30:
                    {
                        // Ends without resetting curActionFrame.
                        hitConfirm = false;
                        canCancel = false;
                        acting = false;
                        currentAction = Actions.IDLE;
                        break;
                    }
            }
        }
    }
}
