/*
 * Drives an actor's state behaviour: reacting to hits (flinch, spin, thrown-projectile mode,
 * recovery, knockout and the breaking of destructible objects), walking and running from the left
 * stick, picking run, idle and fall animations by actorType, measuring distances to targets,
 * floating seek movement, per-character idle resets and two frame-scripted punches. The methods
 * share the object's fields rather than passing values: curActionFrame is the counter that
 * scripted methods switch on and rewind, currentAction names the state, and flags such as
 * hitActive, canCancel and ignoreGravity are set here for other code to read. The distance helpers
 * write storedVelocity and targetDistance, which NinjaSearch reads straight afterwards. leftStickX
 * and leftStickY feed velocity, whether they come from a pad or are written by NinjaSearch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        #region PRIVATE VARIABLES AND SUBROUTINES =============================

        /// <summary>
        /// Hit-state handler. Each call counts hitStun down by one and returns the actor to action
        /// 0 (or 200) once it drops below 1, so the stun value set on impact is the number of calls
        /// spent here. Knockout and object-breaking checks run on every call, whatever the stun
        /// count.
        /// </summary>
        public void GettingHit()
        {

            // GetHurt runs only while hurt is false. This method sets hurt but never clears it, so
            // repeat calls in the same stun do not re-trigger it.
            if (!hurt)  //("flinch once")
            {
                GetHurt();
                hurt = true;
                // When no player is healthy, a hit on either player actor zeroes its stun. The
                // decrement below then takes it to -1, so the recovery block runs in this same
                // call. A stun of 30 ends at once instead of after 30 calls.
                if (!Game1.AnyPlayersHealthy())
                {
                    if (Game1.GetPlayerActorIndex(0) == index)
                    {
                        hitStun = 0;
                    }
                    if (Game1.GetPlayerActorIndex(1) == index)
                    {
                        hitStun = 0;
                    }
                }
            }


            if (smashed)
            {
                attackSound = 1;
                // actorType 26 objects that are firmObject never rotate when smashed or spun.
                if (!(actorType == 26 && firmObject))
                {
                    if (!spinSmashed)
                    {
                        // Points the body along its flight path. acos(-vy/|v|) is the angle
                        // between velocity and screen-up (Y grows downward). Velocity (0,-5) gives
                        // 0 and (5,0) gives about 1.57. The sign is flipped when facing right so
                        // the tilt mirrors correctly.
                        rotation = (float)Math.Acos(((-1f * velocity.Y) / (Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)))));
                        if (!facingLeft)
                            rotation *= -1f;
                    }
                    else
                    {
                        if (facingLeft)
                            rotation += spinPower;
                        else
                            rotation -= spinPower;
                        // Spin decays only in the last 14 stun counts, by 10% per call: 0.5, 0.45,
                        // 0.405 and so on.
                        if (hitStun < 15)
                            spinPower *= 0.9f;
                    }
                }
                // Speed sparks need a velocity length above 10. Slammed actors are excluded, and
                // so are type 26 objects that still have health.
                if (!slammed && !((actorType == 26) && health > 0))
                {
                    if (velocity.Length() > 10)
                    {
                        SparkTest(5, 1);
                    }
                }
            }
            else if (spinSmashed)
            {
                // Spin without a smash: the same spin and decay as above, but with no
                // velocity-based tilt and no speed sparks.
                if (!(actorType == 26 && firmObject))
                {
                    if (facingLeft)
                        rotation += spinPower;
                    else
                        rotation -= spinPower;
                    if (hitStun < 15)
                        spinPower *= 0.9f;
                }

            }
            //"projectiles"
            if (projectiled)
            {
                // A projectiled actor becomes a weapon itself. Its attack box copies its hit box
                // and stays active with stun 20, bounce and at least 10 damage. fullProjectile
                // limits it to one hit.
                if (fullProjectile)
                    hitQuantity = 1;
                attackBox = hitBox;
                hitActive = true;
                attackStun = 20;
                attackBounce = true;
                attackSound = 2;
                hitPause = 0;
                attackSpark = 1;
                // Floor on damage only: 4 becomes 10, while 15 is left as is.
                if (attackDamage < 10)
                    attackDamage = 10;
            }

            //hurt registered
            currentAction = 3;


            //recover 
            hitStun--;
            // Recovery. With hitStun 1 on entry, the decrement gives 0 and this block runs in that
            // call. It clears combo, projectile and hit flags, rotation, shake and physics
            // overrides.
            if (hitStun < 1)
            {
                comboHits = 0;
                projectiled = false;
                makeProjectile = false;
                // actorType 34 recovers into action 200; every other type returns to action 0.
                if (actorType != 34) //if NOT a ghost warrior
                {
                    currentAction = 0;
                    if (angry)
                    {
                        // angry is cleared only when AI is above 4, right after a target is chosen
                        // and an attack started. An angry actor with lower AI stays angry.
                        if (AI > 4)
                        {
                            Game1.GetAttackTarget();
                            GetAttack();
                            angry = false;
                        }
                    }
                }
                else  //  but if it is a ghost warrior
                {
                    currentAction = 200;
                }

                hitStun = 0;
                powerAttack = false;
                hitActive = false;
                smashed = false;
                rotation = 0;
                hitBounce = false;
                hitSlam = false;
                ignoreGravity = false;
                ignoreFriction = false;
                // Both counters go to -1, not 0. If they advance before the next action runs, that
                // action starts at its frame-0 setup case.
                curActionFrame = -1;
                acting = false;
                shake = new Vector2(0, 0);
                jobFrame = -1;
                canCancel = true;
            }

            //death status
            if (health <= 0 && actorType != 26)
            {

                // Defeated actors other than type 26 emit a spark on every call. Type 41 also
                // explodes and takes a random kick whenever hitStun is a multiple of 8, e.g. at
                // 16, 8 and 0.
                NewSpark(141);
                if (actorType == 41 && hitStun % 8 == 0)
                {
                    Explosion();
                    velocity += Rand.GetRandomVector2(-10, 10, -10, 10);
                }
            }
            if (health <= 0)
            {
                // A pinata drops one object per call while pinataCount is above 1, decrementing
                // each time. A count of 4 gives three drops over three calls and then stops at 1.
                if (pinata)
                    if (pinataCount > 1)
                    {
                        pinataCount--;
                        for (int i = 0; i < 1; i++)
                        {
                            Game1.GetNewObject(1, 10, position, team, index, 0, 87, 5, 0);
                        }
                    }
                // Two copies of the subtype from GetHydraSpawn are spawned. Clearing hydra makes
                // the split happen once, even though death checks repeat every call.
                if (hydra && GetHydraSpawn(actorType, subType) != -1)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        Game1.GetNewObject(actorType, GetHydraSpawn(actorType, subType), position, team, index, 0, 87, 5, 0);
                    }
                    hydra = false;
                }
            }
            {
                if (health <= 0)
                {

                    // The switch to the KO action 99 happens once. curActionFrame is rewound only
                    // on that transition, so later calls don't restart the KO sequence.
                    if (currentAction != 99)
                    {
                        curActionFrame = -1;
                        currentAction = 99;
                        canCancel = false;
                    }
                    // GhostKO is called for actorType 1 subtype 13, for any actor with ghost set,
                    // and for actorType 38.
                    if ((actorType == 1) && (subType == 13))
                    {
                        GhostKO();
                    }
                    if ((ghost) || (actorType == 38))
                    {
                        GhostKO();
                    }
                    // Type 26 objects break according to objectType. All but type 3 have their
                    // stun zeroed at once, so the recovery block runs on their next call.
                    if (actorType == 26)
                    {
                        if (objectType != 3)
                            hitStun = 0;
                        // A type 3 object keeps rolling only while all of these hold: no
                        // collision, stun left, no hit confirmed, and smashed. Otherwise it bursts
                        // and its stun is zeroed.
                        if (objectType == 3)
                        {
                            bool roll = false;
                            if (!collision)
                            {
                                if (hitStun >= 1)
                                {
                                    if (!hitConfirm)
                                    {
                                        if (smashed)
                                        {
                                            roll = true;
                                        }
                                    }
                                }
                            }

                            if (!roll)
                            {
                                SparkTest(162, 6);
                                SparkTest(163, 15);
                                KillProjectile();
                                hitStun = 0;
                            }
                        }
                        if (objectType == 4)
                        {
                            SparkTest(162, 6);
                            SparkTest(163, 4);
                            KillProjectile();
                        }
                        if (objectType == 5)
                        {
                            // Type 5 explodes and then becomes an invisible, ethereal type 3 in
                            // action 253. The type 3 check has already run above, so the new type
                            // is not handled until a later call.
                            SparkTest(213, 10);
                            Explosion();
                            currentAction = 253;
                            curActionFrame = -1;
                            hitStun = 0;
                            objectType = 3;
                            invisible = true;
                            ethereal = true;
                            projectiled = false;
                        }
                        if (objectType == 6)
                        {
                            SparkTest(162, 6);
                            SparkTest(163, 6);
                            KillProjectile();
                        }
                        if (objectType == 7)
                        {
                            SparkTest(162, 6);
                            SparkTest(163, 6);
                            KillProjectile();
                            // Types 7 and 8 break like types 6 and 11 but also play the glass cue.
                            Audio.PlayCue("glassbreak2");
                        }
                        if (objectType == 8)
                        {
                            SparkTest(162, 6);
                            SparkTest(163, 6);
                            KillProjectile();
                            Audio.PlayCue("glassbreak2");
                        }
                        if (objectType == 11)
                        {
                            SparkTest(162, 6);
                            SparkTest(163, 6);
                            KillProjectile();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ground walk. The 0.05 dead zone keeps the facing for small stick values. Acceleration is
        /// a quarter of RunAction's: stick 1 with moveRate 2 adds 0.5 per call instead of 2.
        /// </summary>
        public void WalkAction()
        {
            canCancel = true;

            if (leftStickX < -0.05)
                facingLeft = true;
            if (leftStickX > 0.05)
                facingLeft = false;

            velocity.X += leftStickX * moveRate / 4;
        }
        public void GetHealthDrop()
        {
            // Spawns one object at this actor's position through Game1.GetNewObject, passing this
            // actor's index and eventOrigin.
            Game1.GetNewObject(42, 0, position, 0, index, 221, 14, 0, eventOrigin);
        }
        public void MaskRun()
        {
            // Loops the run by rewinding curActionFrame to -1 when it reaches 21.
            switch (curActionFrame)
            {
                case 21:
                    curActionFrame = -1;
                    break;
            }
        }
        public void DoggyRun()
        {
            // Same loop as MaskRun, rewinding at curActionFrame 27.
            switch (curActionFrame)
            {
                case 27:
                    curActionFrame = -1;
                    break;
            }
        }
        public void NinjaRun()
        {
            currentAnimation = 115;
            // Only the sprite frame is reset at curActionFrame 28; curActionFrame itself is not
            // rewound here.
            switch (curActionFrame)
            {
                case 28:
                    currentFrame = 0;
                    break;
            }
        }
        /// <summary>
        /// Picks the looping run animation for each actorType. Ground types play a footstep spark
        /// and cue when the sprite frame is 11 or 27. Unlisted types keep their current animation.
        /// </summary>
        private void GetRunAnimation()
        {
            loopAnimation = true;
            switch (actorType)
            {
                case 0: //ace
                    currentAnimation = 21;
                    if ((currentFrame == 11) || (currentFrame == 27))
                    {
                        NewSpark(151);
                        Audio.PlayCue("footstep");
                    }
                    break;
                case 1://batsu
                    currentAnimation = 118;
                    if (subType == 2) currentAnimation = 117;
                    // actorType 1 plays footsteps only when AI is below 5.
                    if (AI < 5)
                        if ((currentFrame == 11) || (currentFrame == 27))
                        {
                            NewSpark(151);
                            Audio.PlayCue("footstep");
                        }
                    break;
                case 2://sammy
                    currentAnimation = 67;
                    if ((currentFrame == 11) || (currentFrame == 27))
                    {
                        NewSpark(151);
                        Audio.PlayCue("footstep");
                    }
                    break;
                case 6://fox
                    currentAnimation = 58;
                    break;
                case 7://porthos
                    ignoreGravity = true;
                    // Flyers steer vertically with the stick. Stick-up (positive) gives negative
                    // Y, which is up on screen. Adding a per call and then damping by 0.95 levels
                    // off where v = 19a: with stick 1 and moveRate 2, a is -1.1 and speed settles
                    // near -20.9.
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 154;
                    break;
                case 17://rob
                    currentAnimation = 98;
                    break;
                case 25://garm
                    if (subType < 4)
                        currentAnimation = 312;
                    else
                        currentAnimation = 329;
                    break;
                case 28://irongaze
                    if (walking)
                        currentAnimation = 44;
                    else
                        currentAnimation = 43;
                    break;
                case 29://undead
                    currentAnimation = 40;
                    break;
                case 30://bart
                    currentAnimation = 222;
                    break;
                case 40://Kenji
                    currentAnimation = 260;
                    break;
                case 41:
                    currentAnimation = 360;
                    // actorType 41 trails a spark on every even curActionFrame.
                    if (curActionFrame % 2 == 0)
                    {
                        for (int i = 0; i < 1; i++)
                            SparkTest(220, 4);
                    }
                    break;
                case 55:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 371;
                    loopAnimation = true;
                    break;
                case 58:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 390;
                    loopAnimation = true;
                    // Pinning curActionFrame at 0 keeps type 58 on the first step of its action
                    // timeline for as long as it runs.
                    curActionFrame = 0;
                    break;
                case 75:
                    currentAnimation = 243;
                    loopAnimation = true;
                    if ((currentFrame == 11) || (currentFrame == 27))
                    {
                        NewSpark(151);
                        Audio.PlayCue("footstep");
                    }
                    break;
            }
        }
        /// <summary>
        /// Picks the looping idle animation for each actorType, with the same flyer steering as the
        /// run. Unlisted types keep their current animation.
        /// </summary>
        private void GetIdleAnimation()
        {
            loopAnimation = true;
            switch (actorType)
            {
                case 0: //ace
                    currentAnimation = 3;
                    break;
                case 1://batsu
                    currentAnimation = 115; ;
                    if (subType == 2) currentAnimation = 117;
                    break;
                case 2://sammy
                    loopAnimation = true;
                    currentAnimation = 64;
                    break;
                case 6://fox
                    // The fox idles invisible, starting from sprite frame 0 each call.
                    currentFrame = 0;
                    currentAnimation = 55;
                    invisible = true;
                    break;
                case 7://Porthos
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 154;
                    break;
                case 17://rob
                    currentFrame = 0;
                    currentAnimation = 87;
                    break;
                case 25://garm
                    if (subType < 4)
                        currentAnimation = 300;
                    else
                        currentAnimation = 325;
                    break;
                case 28://irongaze
                    currentAnimation = 41;
                    break;
                case 29://undead
                    currentAnimation = 40;
                    break;
                case 30://bart
                    currentAnimation = 220;
                    break;
                case 40://Kenji
                    currentAnimation = 260;
                    break;
                case 41:
                    currentAnimation = 360;
                    break;
                case 55:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 371;
                    loopAnimation = true;
                    break;
                case 58:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 390;
                    loopAnimation = true;
                    curActionFrame = 0;
                    break;
                case 72:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 405;
                    loopAnimation = true;
                    curActionFrame = 0;
                    // actorType 72 also sets ignoreScore while idle.
                    ignoreScore = true;
                    break;
                case 75:
                    currentAnimation = 241;
                    loopAnimation = true;
                    break;
                case 90:
                    // actorType 90 ignores gravity but takes no stick input here.
                    ignoreGravity = true;
                    currentAnimation = 425;
                    loopAnimation = true;
                    break;
            }
        }
        /// <summary>
        /// Picks the fall animation for each actorType. Most cases set currentFrame to 0 on every
        /// call, which holds a single pose; only a few loop or steer.
        /// </summary>
        private void GetFallAnimation()
        {
            switch (actorType)
            {
                case 0: //ace
                    currentAnimation = 158;
                    // Ace loops the tail of its fall: past frame 31 it jumps back to 20, so frames
                    // 20 to 31 repeat.
                    if (currentFrame > 31)
                        currentFrame = 20;
                    break;
                case 1://batsu
                    currentAnimation = 186;
                    if (subType == 2) currentAnimation = 117;
                    currentAnimation = 417;
                    if (currentFrame > 33)
                        currentFrame = 10;
                    break;
                case 2://sammy
                    loopAnimation = true;
                    currentAnimation = 178;
                    break;
                case 6://fox
                    currentFrame = 0;
                    currentAnimation = 174;
                    break;
                case 7://Porthos
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 154;
                    break;
                case 17://rob
                    currentFrame = 0;
                    currentAnimation = 182;
                    break;
                case 25://garm
                    currentFrame = 0;
                    if (subType < 4)
                        currentAnimation = 317;
                    else
                        currentAnimation = 328;
                    break;
                case 28://irongaze
                    currentFrame = 0;
                    currentAnimation = 62;
                    break;
                case 29://undead
                    currentFrame = 0;
                    currentAnimation = 40;
                    break;
                case 30://bart
                    currentFrame = 0;
                    currentAnimation = 222;
                    break;
                case 40://Kenji
                    currentFrame = 0;
                    currentAnimation = 277;
                    break;
                case 41:
                    currentFrame = 0;
                    currentAnimation = 360;
                    break;
                case 55:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    // Lighter damping than the other flyers. With 0.98 the speed levels off at 49
                    // times the per-call push instead of 19.
                    velocity *= 0.98f;
                    currentAnimation = 371;
                    loopAnimation = true;
                    break;
                case 58:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 390;
                    loopAnimation = true;
                    curActionFrame = 0;
                    break;
                case 72:
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 405;
                    loopAnimation = true;
                    curActionFrame = 0;
                    break;
                case 75:
                    currentAnimation = 245;
                    loopAnimation = true;
                    break;
                case 90:
                    ignoreGravity = true;
                    // Type 90 has no steering here; its velocity only shrinks by 2% per call.
                    velocity *= 0.98f;
                    loopAnimation = true;
                    currentAnimation = 425;
                    break;
            }
        }
        /// <summary>
        /// Run state. Gravity and friction are restored and the move is cancellable on every call.
        /// Stick acceleration is at full moveRate, four times WalkAction's.
        /// </summary>
        public void RunAction()
        {
            ignoreFriction = false;
            ignoreGravity = false;
            canCancel = true;

            if (leftStickX < -0.05)
                facingLeft = true;
            if (leftStickX > 0.05)
                facingLeft = false;
            velocity.X += leftStickX * moveRate;
            // On the first action frame the sprite restarts from frame 0.
            if (curActionFrame == 0)
                currentFrame = 0;

            switch (actorType)
            {
                case 0:
                    rotation = 0;
                    // While airborne with stepDown above 1, the run shows the fall animation
                    // instead of the run cycle.
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 158;
                    }
                    else
                        currentAnimation = 21;
                    break;
                case 1:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 186;
                    }
                    else
                        currentAnimation = 118;
                    if (subType == 2) currentAnimation = 117;
                    break;
                case 2:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 178;
                    }
                    else
                        currentAnimation = 67;
                    break;
                case 6:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 174;
                    }
                    else
                        currentAnimation = 58;
                    break;
                case 7:
                    // Setting ignoreGravity here overrides the reset at the top of the method, so
                    // the top reset only holds for non-flying types.
                    ignoreGravity = true;
                    velocity.Y += leftStickY * -moveRate * 0.55f;
                    velocity *= 0.95f;
                    currentAnimation = 154;
                    break;
                case 8:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 9:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 10:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 11:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 12:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 13:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 14:
                    if (arial && stepDown < 1)
                    {
                        currentAnimation = 184;
                    }
                    else
                        currentAnimation = 183;
                    break;
                case 17:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 182;
                    }
                    else
                        currentAnimation = 98;
                    break;
                case 25:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 162;
                    }
                    else
                        currentAnimation = 28;
                    break;
                case 28:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 170;
                    }
                    else
                        currentAnimation = 43;
                    break;
                case 30:
                    if (arial && stepDown > 1)
                    {
                        currentAnimation = 222;
                    }
                    else
                        currentAnimation = 222;
                    break;
                case 41:
                    // actorType 41 only sparks here; its animation is not set by this switch.
                    NewSpark(220);
                    break;
            }
        }
        /// <summary>
        /// Dispatches to per-type idle routines by actorType. Types 1, 26, 27 and any type not
        /// listed do nothing.
        /// </summary>
        public void GetAttackRange()
        {
            switch (actorType)
            {
                case 0://ace
                    AceIdle();
                    break;
                case 2://sammy
                    SamsIdle();
                    break;
                case 6://fox
                    FoxIdle();
                    break;
                case 7://porthos
                    MechIdle();
                    break;
                case 25://tiger
                    DogIdle();
                    break;
                case 28://irongaze
                    IronIdle();
                    break;
                case 29://undead
                    DeadIdle();
                    break;
                case 30://playerparticle
                    FiddlerIdle();
                    break;
                case 1:
                case 26:
                case 27:
                    break;
            }
        }
        public float GetTravelDistance()
        {
            // Returns the length of this call's displacement, position minus prevPosition, and
            // leaves that vector in storedVelocity. A displacement of (3,4) returns 5.
            storedVelocity = position - prevPosition;
            return (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
        }
        public void GetTargetDistance()
        {
            //returns how close this object is to its target
            storedVelocity = (Game1.GetActorPosition(attackTarget) + attackPosition) - position;
            // The point aimed at is the target's position plus the attackPosition offset, so
            // attackPosition acts as relative here.
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
        }
        public void GetAttackTargetDistance()
        {
            //returns how close this object is to its target
            storedVelocity = (Game1.GetActorPosition(attackTarget)) - position;
            // Same as GetTargetDistance but without the attackPosition offset.
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
        }
        public void GetPositionDistance()
        {
            //returns how close this object is to its target position
            storedVelocity = attackPosition - position;
            // Here attackPosition is used as an absolute world point.
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
        }
        /// <summary>
        /// Steers by writing the stick. Chase runs first, the actor then faces its target if AI is
        /// above 4, and the normalized direction to the target becomes stick input.
        /// </summary>
        public void NinjaSearch()
        {
            holdDash = false;
            Chase();
            if (AI > 4)
            {
                if ((Game1.GetActorPosition(attackTarget).X > position.X))
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }
            GetTargetDistance();
            // Normalizes the vector GetTargetDistance just stored, so that call must come first. A
            // target 30 right and 40 below gives distance 50, direction (0.6, 0.8) and stick (0.6,
            // -0.8), since stick Y is inverted.
            storedVelocity.Normalize();
            if (targetDistance > approachDistance)
            {
                leftStickX = storedVelocity.X;
                leftStickY = storedVelocity.Y * -1f;
            }
            else
            {
                // Within approachDistance the job is released: jobFrame -1 and job 0. The stick is
                // left as last written.
                jobFrame = -1;
                currentJob = 0;
                canCancel = true;
            }
        }
        /// <summary>
        /// Tilts the body toward the target. The angle from screen-up minus 1.57 is about 0 for a
        /// level target, clamped to ±0.5 and mirrored for targets on the left.
        /// </summary>
        public void NinjaFloat()
        {
            holdDash = true;
            if (AI > 4)
            {
                if ((Game1.GetActorPosition(attackTarget).X > position.X))
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            storeRot = (float)Math.Acos(((-1f * storedVelocity.Y) / (Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y)))));
            storeRot -= 1.57f;
            if (storeRot < -0.5f)
                storeRot = -0.5f;
            if (storeRot > 0.5f)
                storeRot = 0.5f;
            if (storedVelocity.X < 0)
                storeRot *= -1f;
            // Eases 1/80 of the gap per call. A target 10 right and 10 below gives acos(-0.707) ≈
            // 2.356, minus 1.57 ≈ 0.786, clamped to 0.5, so rotation moves from 0 to 0.00625.
            rotation += (storeRot - rotation) / 80;
        }
        public void NinjaSeek()
        {
            canCancel = true;
            acting = true;
            ignoreGravity = true;
            ignoreFriction = true;
            // Without holdDash the actor drops to action 0. The rest of the method still runs this
            // call.
            if (!holdDash)
            {
                currentAction = 0;
                curActionFrame = 0;
                acting = false;
            }
            // Normal float uses 0.3 × moveRate and turns with the stick. With holdR it moves twice
            // as fast and keeps its facing. With 0.95 damping speed levels off at 19 times the
            // push, e.g. 5.7 × moveRate for the normal float.
            if (!holdR)
            {
                if (leftStickX < -0.05)
                    facingLeft = true;
                if (leftStickX > 0.05)
                    facingLeft = false;
                velocity.X += leftStickX * moveRate * 0.3f;
                velocity.Y -= leftStickY * moveRate * 0.3f;
            }
            else
            {
                velocity.X += leftStickX * moveRate * 0.6f;
                velocity.Y -= leftStickY * moveRate * 0.6f;
            }
            // AI above 4 with a target set overrides any stick facing and turns toward the target.
            // An index of -1 skips the lookup.
            if (AI > 4 && attackTarget != -1)
            {
                if ((Game1.GetActorPosition(attackTarget).X > position.X))
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }
            // Cycles curActionFrame through 0 to 23.
            if (curActionFrame > 23)
                curActionFrame = 0;
            velocity *= 0.95f;
            {
                currentAnimation = 117;
                loopAnimation = true;
            }
        }
        /// <summary>
        /// Clears attack and hit flags each call. The sprite loops frames 0 to 38, and
        /// curActionFrame wraps past 34 only on the ground.
        /// </summary>
        public void NinjaIdle()
        {
            currentAnimation = 115;
            rotation = 0;
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            canCancel = true;
            if (currentFrame > 38)
                currentFrame = 0;
            if (!arial)
                if (curActionFrame > 34)
                    curActionFrame = 0;
        }
        public void FiddlerIdle()
        {
            currentAnimation = 220;
            rotation = 0;
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            canCancel = true;
            {
                // Loops the idle over sprite frames 0 to 7.
                if (currentFrame > 7)
                    currentFrame = 0;
            }
        }
        public void SamsIdle()
        {
            // Setting frame 0 on every call holds a single still pose.
            currentFrame = 0;
            currentAnimation = 64;
            rotation = 0;
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            canCancel = true;
        }
        public void LeslieIdle()
        {
            // Same reset as SamsIdle, with animation 87 held on frame 0.
            currentFrame = 0;
            currentAnimation = 87;
            rotation = 0;
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            canCancel = true;
        }
        public void DogIdle()
        {
            // Holds animation 33 on frame 0 and clears the same flags as the other idles.
            currentAnimation = 33;
            rotation = 0;
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            canCancel = true;
            currentFrame = 0;
        }
        /// <summary>
        /// Generic idle. Clears the flags and also restores friction, which the named idles other
        /// than AceIdle leave alone.
        /// </summary>
        public void DefaultIdle()
        {
            rotation = 0;
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            ignoreFriction = false;
            canCancel = true;
            // running skid spark
            if (!arial)
                if ((velocity.X > 3) || (velocity.X < -3))
                {
                    NewSpark(41);
                }
            // Cycles curActionFrame through 0 to 7.
            if (curActionFrame > 7)
                curActionFrame = 0;
        }
        /// <summary>
        /// ResetCombo runs every call. The full reset of attributes and flags runs only on
        /// curActionFrame 1. The stick still moves Ace at full moveRate while idle.
        /// </summary>
        public void AceIdle()
        {
            canCancel = true;
            ResetCombo();
            if (curActionFrame == 1)
            {
                ResetAttributes();
                currentFrame = 0;
                rotation = 0;
                hitConfirm = false;
                attackBounce = false;
                attackSlam = false;
                hitBounce = false;
                hitSlam = false;
                powerAttack = false;
                ignoreGravity = false;
                ignoreFriction = false;
                canCancel = true;
            }

            if (leftStickX > 0.05)
                facingLeft = false;
            if (leftStickX < -0.05)
                facingLeft = true;
            velocity.X += leftStickX * moveRate;
            // Airborne with stepDown below 1 shows the fall loop over frames 20 to 31. On the
            // ground, stick input beyond the dead zone loops the run over frames 0 to 30, and
            // otherwise the stand loops over frames 0 to 38.
            if (arial && stepDown < 1)
            {
                currentAnimation = 158;
                if (currentFrame > 31)
                    currentFrame = 20;
            }
            else
            {
                if ((leftStickX < -0.05) || (leftStickX > 0.05))
                {
                    currentAnimation = 21;
                    if (currentFrame > 30)
                        currentFrame = 0;
                }
                else
                {
                    currentAnimation = 3;
                    if (currentFrame > 38)
                        currentFrame = 0;
                }
            }
        }
        /// <summary>
        /// Two-hit jab scripted on curActionFrame. Frame 0 sets everything up, frames 3 to 9 and 13
        /// to 14 are active, frame 16 allows cancelling and frame 23 ends the action. A confirmed
        /// hit allows cancelling earlier.
        /// </summary>
        public void IronJab()
        {
            if (hitConfirm)
                canCancel = true;
            // Allows a small drift of 0.7 × stick X per call throughout the jab.
            velocity.X += leftStickX * 0.7f;
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 2;
                    NewRegistry();
                    acting = true;
                    currentAction = 160;
                    currentAnimation = 45;
                    currentFrame = 0;
                    attackStun = 40;
                    attackDamage = 15;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = false;
                    hitActive = false;
                    // Knockback of 5 forward and 1 up.
                    attackPower.X = 5;
                    attackPower.Y = -1;
                    hitQuantity = 1;
                    acting = true;
                    if (leftStickX > 0.05)
                        facingLeft = false;
                    if (leftStickX < -0.05)
                        facingLeft = true;

                    break;
                case 3:
                    Audio.PlayCue("ironattack1");
                    hitPause = 1;
                    hitActive = true;
                    break;
                case 10:
                    attackDamage = 15f;
                    highAttack = true;
                    hitActive = false;
                    // NewRegistry is called again before the second active window, and the second
                    // hit is a high attack with a different sound.
                    NewRegistry();
                    hitQuantity = 1;
                    attackSound = 1;
                    break;
                case 13:
                    hitPause = 1;
                    hitActive = true;
                    break;
                case 15:
                    hitActive = false;
                    break;
                case 16:
                    canCancel = true;
                    break;
                case 23:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }
        /// <summary>
        /// Single launching punch. The window runs from frame 4 to 7, and at frame 27
        /// curActionFrame and currentAction return to 0. Unlike IronJab it has no stick drift.
        /// </summary>
        public void IronHook()
        {
            if (hitConfirm)
                canCancel = true;
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 2;
                    NewRegistry();
                    acting = true;
                    currentAction = 161;
                    currentAnimation = 46;
                    currentFrame = 0;
                    attackStun = 40;
                    attackDamage = 15;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    // Launch of 1 forward and 11 up, with bounce, spin and power flags, and
                    // hitPause 11 set at setup.
                    attackPower.X = 1;
                    attackPower.Y = -11;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 11;
                    if (leftStickX > 0.05)
                        facingLeft = false;
                    if (leftStickX < -0.05)
                        facingLeft = true;
                    break;
                case 4:
                    hitActive = true;
                    break;
                case 8:
                    hitActive = false;
                    break;
                case 27:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }
        #endregion PRIVATE VARIABLES AND SUBROUTINES =========================
    }

}
