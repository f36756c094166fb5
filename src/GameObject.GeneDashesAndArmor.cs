/*
 * Scripts part of a fighter's behaviour as frame-keyed timelines. The two Gene dash routines read
 * jobFrame and fire steps at exact frame values. Those steps write queued input pairs into
 * currentInput and steer velocity toward attackTarget. The projectile routines do the same against
 * curActionFrame and end themselves with Death. The armor routines share armorHealth, armorOn and
 * armorHealthMax: ArmorHit drains the armor and sets armorHealth to armorStun when it breaks, and
 * UpdateArmor raises it each call until it reaches zero and the armor returns at full.
 * ResetAttributes clears per-action flags, and CanCommandMoveCancel gates move cancels on the
 * queued input and the current action.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        //Battle Sequence Gene Dash Delay
        public void GeneDashDelay()
        {

            // battleStage is set to 2 on every call, before any frame step reads it.
            battleStage = 2;
            GetTargetDistance();
            // Past frame 118 the actor turns toward the target on every call.
            if (jobFrame > 118)
            {
                FaceTarget();
            }
            // Below frame 110 the actor stays stuck to the target with the dash held.
            if (jobFrame < 110)
            {
                StickTarget();
                holdDash = true;
            }
            // In the approach window, frames 0 to 29, the left stick steers and speed compounds
            // each call. With velocity.X at 10 and leftStickX at 1, X becomes (10 + 1) × 1.05 =
            // 11.55. The dash input is re-queued unless currentAction is 90.
            if (jobFrame < 30)
            {
                velocity.X += leftStickX;
                velocity.Y += leftStickY;
                velocity.X *= 1.05f;
                velocity.Y *= 1.025f;
                FaceTarget();
                if (currentAction != 90)
                {
                    currentInput.X = 5;
                    currentInput.Y = 6;
                }
            }
            else if (jobFrame < 210)
            {
                // From frame 30 to 209 dust is spawned on every call.
                SmashDust();
            }
            StayInBounds();
            // Each case fires only when jobFrame equals its value; frames with no case only run
            // the windows above.
            switch (jobFrame)
            {
                case 0:
                    FaceTarget();
                    currentInput.X = 5;
                    currentInput.Y = 6;
                    StickTarget();

                    break;
                case 29:
                    // While the target is more than 300 away, jobFrame is stepped back one. If the
                    // caller advances it by one per update, the routine stays on frame 29 and
                    // keeps facing the target until it closes in.
                    if (targetDistance > 300)
                    {
                        jobFrame--;

                        FaceTarget();
                    }
                    break;
                case 30:
                    //Launch
                    canCancel = true;
                    // The launch opens a cancel window, queues a new input pair and adds 5 to
                    // velocity.Y.
                    currentInput.X = 2;
                    currentInput.Y = 2;
                    velocity.Y += 5;
                    FaceTarget();

                    break;
                case 76:
                    //Teleport to Opponent
                    if (battleStage == 0)
                    {
                        // On the first pass the timeline restarts: jobFrame goes to -1, one below
                        // the frame 0 case, and battleStage is raised.
                        jobFrame = -1;
                        battleStage++;
                    }
                    else
                    {

                        // Later passes open a cancel window and queue the next input pair instead
                        // of restarting.
                        canCancel = true;
                        FaceTarget();
                        currentInput.X = 1;
                        currentInput.Y = 9;

                    }
                    break;
                // Frame 80 adds a 7-unit push along the unit vector toward the target, on top of
                // the current velocity.
                case 80:
                    //Punch
                    velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 7;
                    FaceTarget();
                    break;
                case 84:
                    FaceTarget();
                    break;
                case 90:
                    FaceTarget();
                    break;
                case 116:
                    //Moon Light Slash
                    if (battleStage == 1)
                    {
                        // A pass reaching here with battleStage at 1 restarts again, moving
                        // battleStage to 2.
                        battleStage++;
                        jobFrame = -1;
                    }
                    else
                    {

                        // Otherwise a cancel window opens and the slash input pair is queued.
                        canCancel = true;
                        currentInput.X = 2;
                        currentInput.Y = 8;
                        FaceTarget();

                    }
                    break;
                case 117:

                    break;
                case 118:
                    if (Game1.GetActorPosition(attackTarget).Y < position.Y) { velocity.Y = -10; }
                    // Velocity is replaced by 2% of the offset to the target, before
                    // CapVelocity(12) is applied. An offset of (300, -100) gives (6, -2). Friction
                    // and gravity are then turned back on.
                    velocity = (Game1.GetActorPosition(attackTarget) - position) * 0.02f;
                    CapVelocity(12);
                    ignoreFriction = false;
                    ignoreGravity = false;
                    break;
                case 134:
                    FaceTarget();
                    break;
                case 140:
                    // Frame 140 skips the idle stretch and jumps to 209, just before the finishing
                    // step.
                    jobFrame = 209;
                    break;
                case 210:
                    // At 210 the sequence ends. Above stage 1 the actor moves to job 157 with
                    // chargeTime 2000, and battleStage returns to 0 either way.
                    canCancel = true;
                    if (stage > 1)
                    {

                        currentJob = 157;
                        jobFrame = -1;
                        chargeTime = 2000;
                    }
                    battleStage = 0;
                    break;
                case 250:
                    // Frame 250 returns the actor to job 0 with chargeTime scaled by stage, for
                    // example 1400 at stage 2.
                    jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 700 * stage;

                    break;
            }
            // Whenever jobFrame lies outside 0 to 210 and battleStage is above 2, the same
            // hand-off to job 157 is forced.
            if (jobFrame > 210 || jobFrame < 0)
            {
                if (battleStage > 2)
                {
                    canCancel = true;
                    currentJob = 157;
                    jobFrame = -1;
                    chargeTime = 2000;
                }
            }
        }


        //Battle Sequence Gene Dash Delay Layered
        public void GeneDashDelayLayered()
        {

            // Runs the same kind of timeline as GeneDashDelay on a shorter schedule: launch at 20,
            // stage checks at 46 and 86, and the end at 190. It neither forces battleStage nor
            // spawns dust, so battleStage carries over between calls.
            GetTargetDistance();
            if (jobFrame > 112)
            {
                FaceTarget();
            }
            if (jobFrame < 90)
            {
                StickTarget();
                holdDash = true;
            }
            if (jobFrame < 20)
            {
                velocity.X += leftStickX;
                velocity.Y += leftStickY;
                velocity.X *= 1.05f;
                velocity.Y *= 1.025f;
                FaceTarget();
                if (currentAction != 90)
                {
                    currentInput.X = 5;
                    currentInput.Y = 6;
                }
            }
            StayInBounds();
            switch (jobFrame)
            {
                case 0:
                    FaceTarget();
                    currentInput.X = 5;
                    currentInput.Y = 6;
                    StickTarget();

                    break;
                case 19:
                    if (targetDistance > 300)
                    {
                        // Holds on frame 19 in the same way while the target is more than 300
                        // away.
                        jobFrame--;

                        FaceTarget();
                    }
                    break;
                case 20:
                    //Launch
                    canCancel = true;
                    currentInput.X = 1;
                    currentInput.Y = 9;
                    velocity.Y += 5;
                    FaceTarget();

                    break;
                case 46:
                    if (battleStage == 0)
                    {
                        // Starting from battleStage 0, frame 46 restarts the run once. On the
                        // second pass frame 46 falls through, but frame 86 restarts it again with
                        // battleStage at 2. Only on the third pass do both checks fall through and
                        // the run reach frame 88.
                        jobFrame = -1;
                        battleStage++;
                    }
                    else
                    {

                        canCancel = true;
                        FaceTarget();
                        currentInput.X = 2;
                        currentInput.Y = 2;

                    }
                    break;
                case 50:
                    //Punch
                    velocity +=Vector2.Normalize( Game1.GetActorPosition(attackTarget) - position) * 4;
                    FaceTarget();
                    break;
                case 54:
                    FaceTarget();
                    // Four frames after the punch, 4 is taken off velocity.Y.
                    velocity.Y -= 4;
                    break;
                case 60:
                    FaceTarget();
                    break;
                case 86:
                    //Moon Light Slash
                    if (battleStage == 1)
                    {
                        battleStage++;
                        jobFrame = -1;
                    }
                    else
                    {

                        canCancel = true;
                        currentInput.X = 2;
                        currentInput.Y = 8;
                        FaceTarget();

                    }
                    break;
                case 87:

                    break;
                case 88:
                    //Attack
                    if (Game1.GetActorPosition(attackTarget).Y < position.Y) { velocity.Y = -10; }
                    // This adds 7 along the direction to the target to the current velocity rather
                    // than replacing it, so the -10 set just above still counts.
                    velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 7;
                    ignoreFriction = false;
                    ignoreGravity = false;
                    break;
                case 94:
                    FaceTarget();
                    break;
                case 110:
                    // Frame 110 jumps to 189, so the next frame handled is the finish at 190.
                    jobFrame = 189;
                    break;
                case 190:
                    // The finish mirrors frame 210 of GeneDashDelay: the hand-off to job 157
                    // happens above stage 1, and battleStage resets to 0.
                    canCancel = true;
                    if (stage > 1)
                    {

                        currentJob = 157;
                        jobFrame = -1;
                        chargeTime = 2000;
                    }
                    battleStage = 0;
                    break;
                case 250:
                    jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 700 * stage;

                    break;
            }
            if (jobFrame > 190 || jobFrame < 0)
            {
                if (battleStage > 2)
                {
                    canCancel = true;
                    currentJob = 157;
                    jobFrame = -1;
                    chargeTime = 2000;
                }
            }
        }


        //Gene Projectile Action (Moon Light Slash)
        public void GeneProjectile()
        {
            // Sparks spawn on even frames from 2 to 58, 29 in all.
            if (curActionFrame < 60 && curActionFrame > 0 && curActionFrame % 2 == 0) { NewSpark(217); }
            
            // Either branch grows speed by 5% per call, so a shot launched at 30 moves at 31.5 on
            // the next call.
            if (!skillFlag)
            {
                velocity *= 1.05f;
            }
            else
            {
                velocity *= 1.05f;
            }
            // Each call re-applies an 80 by 80 box adjustment, a single hit and 30 damage.
            boxAdjuster = new Vector2(80, 80);
            hitQuantity = 1;

            attackDamage = 30;

            switch (curActionFrame)
            {
                case 0:
                    ignoreHazards = true;
                    currentAnimation = 63;
                    projectile = true;
                    ethereal = true;
                    makeProjectile = false;
                    spinAttack = true;
                    wildDamage = false;
                    attackBounce = true;

                    attackSound = 5;

                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;

                    hitPause = 2;
                    attackStun = 20;
                    attackHoming = false;
                    highAttack = false;

                    powerAttack = true;

                    canCancel = false;

                    ignoreGravity = true;

                    DampenAscent();

                    variaSmash = false;

                    // attackPower.X takes the inherited horizontal speed before velocity is
                    // re-aimed below.
                    attackPower.X = Math.Abs(velocity.X);
                    attackPower.Y = -7;
                    // Aims at the owner's attack target position at speed 30.
                    velocity = Game1.GetActorAttackTargetPos(owner) - position;
                    velocity.Normalize();
                    velocity *= 30;
                    // facingLeft is set true when the shot moves right and false otherwise.
                    if (velocity.X > 0)
                    {
                        facingLeft = true;
                    }
                    else
                    {
                        facingLeft = false;
                    }

                    ignoreFriction = true;
                    ignoreTerminal = true;

                    hitActive = true;

                    // When the owner is in action 73, skillFlag is set and the shot starts at 6
                    // instead of 30.
                    if (Game1.GetActorAction(owner) == 73)
                    {
                        skillFlag = true;
                        velocity *= 0.2f;
                    }
                    else
                    {
                        skillFlag = false;
                    }

                    hitBounce = false;

                    // attackBounce was set true earlier in this case; this later assignment leaves
                    // it false.
                    attackBounce = false;
                    hitSlam = false;
                    attackSlam = false;
                    slammed = false;

                    break;
                // The hitbox is live from frame 0 until frame 60, and the object removes itself at
                // 90.
                case 60:
                    hitActive = false;
                    break;
                case 90:
                    Death();
                    break;
            }
        }

        //Leslie Geyser Action
        public void LeslieGeyser()
        {
            // For the first 60 frames, two sparks and a SparkTest burst are spawned on every call.
            if (curActionFrame < 60)
            {
                NewSpark(214);

                NewSpark(215);
                


                SparkTest(131, 3);
            }

            // Horizontal speed compounds 7% per call: 5 becomes about 9.84 after ten calls (5 ×
            // 1.07^10).
            velocity.X *= 1.07f;

            boxAdjuster = new Vector2(40, 500);
            // The tall 40 by 500 box is pushed up by 500 and shifted against the direction of
            // travel by four times velocity.X.
            boxPusher = new Vector2(-velocity.X * 4, -500);

            hitQuantity = 1;

            // The rumble cue plays on every fourth frame.
            if (curActionFrame % 4 == 0)
            {
                Audio.PlayCue("earth1");
            }

            // The geyser ends after frame 90, or once it is still and objectTimer has passed 10. A
            // zero owner stick at spawn gives velocity.X of 0, which stays 0 under the 7% growth,
            // so that case ends it early.
            if (curActionFrame > 90 || (velocity.X == 0 && objectTimer > 10))
            {
                Death();
            }


            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 63;
                    projectile = true;
                    ethereal = true;
                    makeProjectile = false;
                    spinAttack = true;
                    wildDamage = false;
                    attackBounce = true;

                    attackSound = 3;

                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;

                    hitPause = 2;
                    attackStun = 40;
                    attackDamage = 75;
                    attackHoming = false;
                    highAttack = false;

                    powerAttack = true;

                    canCancel = false;


                    // Facing is first taken from this object's own stick, but the velocity check
                    // below overwrites it on the same frame.
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }

                    ignoreGravity = true;

                    DampenAscent();

                    variaSmash = false;

                    attackPower.X = 10;
                    attackPower.Y = -15;
                    // Spawns 20 below the bottom of the owner's hitbox. It moves horizontally at
                    // ten times the owner's stick X, with no vertical speed.
                    position.Y = Game1.GetActorHitBox(owner).Bottom + 20;
                    velocity.X = Game1.GetActorLeftStickX(owner) * 10;
                    if (velocity.X > 0)
                    {
                        facingLeft = true;
                    }
                    else
                    {
                        facingLeft = false;
                    }
                    ignoreFriction = true;
                    velocity.Y = 0;

                    hitActive = true;

                    break;
                case 60:
                    hitActive = false;
                    break;
                case 90:
                    Death();
                    break;
            }
        }


        //Handles updates involving the exo-armor states.
        public void UpdateArmor()
        {
            if (armored)
            {
                // While armored and up, armor regenerates each call by a tenth of armorRegen,
                // scaled by the difficulty factor.
                if (armorOn)
                {
                    armorHealth += armorRegen*0.1f*DifficultyArmorRestore;
                }
                else
                {
                    // Broken armor recovers only for non-bosses, at 0.75 of armorRestore in
                    // hitstun and 0.3 otherwise. With armorStun at -30 and both armorRestore and
                    // the difficulty factor at 1, an actor kept in hitstun needs 40 calls to reach
                    // 0.
                    if (!boss)
                    {
                        if (hitStun > 0)
                        {
                            armorHealth += armorRestore * 0.75f * DifficultyArmorRestore;
                        }
                        else
                        {
                            armorHealth += armorRestore * 0.3f * DifficultyArmorRestore;
                        }
                    }
                    
                    // At zero or above the armor comes back at full. The spark shows only when
                    // spawn invincibility has run out and the actor is alive.
                    if (armorHealth >= 0)
                    {
                        armorOn = true;
                        armorHealth = armorHealthMax;
                        if (spawnInvincibility <= 0&&health > 0)
                        {
                            SparkTest(250, 40);
                        }
                    }
                }
                // armorHealth is clamped to armorHealthMax after regeneration or restoration.
                if (armorHealth > armorHealthMax)
                {
                    armorHealth = armorHealthMax;
                }
            }
            else
            {
                // Actors without armor are kept with armor off and a max of 0.
                armorOn = false;
                armorHealthMax = 0;
            }
        }

        //Sound effect for when the armor shatters.
        public void ArmorQuip()
        {
                // Plays a break cue for five actorType values; every other type plays nothing.
                switch (actorType)
                {
                    case 2:
                        Audio.PlayCue("genebreak");
                        break;
                    case 29:
                        Audio.PlayCue("renabreak");
                        break;
                    case 40:
                        Audio.PlayCue("ruterbreak");
                        break;
                    case 49:
                        Audio.PlayCue("joanbreak");
                        break;
                    case 55:
                        Audio.PlayCue("rexbreak");
                        break;
                }

               
        }

        //Handles the Armor receiving damage.
        public void ArmorHit(float _damage, Vector2 _knockback, bool _left, bool _smash)
        {
            // smashed is cleared on every hit, even when the armor is not on and nothing else
            // happens.
            smashed = false;
            if (armored && armorOn)
            {
                if (_smash)
                {
                    // The smash branch multiplies by 1.0, so smash and normal hits drain the armor
                    // equally.
                    armorHealth -= _damage*1.0f;
                }
                else
                {
                    armorHealth -= _damage;
                }
                // Health still loses damage scaled by armorReduction, and any overflow below zero
                // armor is also taken from health. With armorHealth 20, damage 50 and
                // armorReduction 0.2, armor goes to -30 and health loses 10 + 30 = 40.
                health -= _damage * armorReduction;

                if (armorHealth <= 0)
                {
                    health += armorHealth;
                }
                // A lethal hit sets armorHealth to armorStun.
                if (health <= 0)
                {
                    armorHealth = armorStun;
                }
                // Horizontal knockback is made at least 5 before direction is applied, so even a
                // zero vector can be normalized. (0, -3) becomes (5, -3), normalizes to about
                // (0.857, -0.514), then is scaled by armorKnockback, or 1.5 times that on a smash.
                _knockback.X = Math.Abs(_knockback.X);
                _knockback.X += 5;
                if (_left)
                {
                    _knockback.X *= -1;
                }
                pushBack = _knockback;
                pushBack.Normalize();
                pushBack *= armorKnockback;
                if (_smash)
                {
                    pushBack *= 1.5f;
                }

                // Breaking sets armorHealth to armorStun for UpdateArmor to raise toward zero. It
                // freezes play for guardCrushLength through the global hitPause, plays the quip
                // only if the actor survived, and cancels the push-back.
                if (armorHealth <= 0)
                {
                    armorOn = false;
                    armorHealth = armorStun;
                    Audio.PlayCue("glassbreak1");
                    Game1.hitPause = guardCrushLength;

                    if (health > 0)
                    {
                        ArmorQuip();
                    }

                    SparkTest(103, 60);
                    pushBack *= 0;
                }
            }
        }


        //A function to universally reset objectvariables.
        public void ResetAttributes()
        {
            // Clears per-action combat flags and counters back to defaults; health, velocity,
            // position and armor values are left as they are.
            comboHits = 0;
            homing = false;
            whiffed = false;
            homingCrash = false;
            hitBounce = false;
            crashed = 0;
            dodging = false;
            wildDamage = false;
            invisible = false;
            jobFlag = 0;
            reversaled = false;
            dodgeCounter = 0;
            POW = 0;
            hitCount = 0;
           
            rapidAttack = false;
            dodged = false;
            loopAnimation = false;
            skillTimer = 0;
            boxAdjuster = new Vector2(0,0);
            boxPusher = new Vector2(0,0);
            ethereal = false;
            shake = new Vector2(0,0);
            smashed = false;
            spinPower = 0;
            spinSmashed = false;
            spinAttack = false;
            fullProjectile = false;
            ignoreTerminal = false;
            variaSmash = false;
            makeProjectile = false;


            attackSlam = false;
            attackBounce = false;
            attackPower.X = 0;
            attackPower.Y = 0;

            // actorType 7 keeps its rotation across resets.
            if (actorType != 7)
            {
                rotation = 0;
            }
            walking = false;
            // canCancel is reset to true, so a fresh action is cancellable until it sets
            // otherwise.
            canCancel = true;
            acting = false;

            ignoreGravity = false;

            hitActive = false;
            hitConfirm = false;
            powerAttack = false;
            highAttack = false;

            invincible = false;

            projectiled = false;
            slammed = false;
            ignoreFriction = false;
            attackTimer = 0;
        }

        //Checks to see if the GameObject is allowed to initiate a Move Cancel Action.
        public bool CanCommandMoveCancel()
        {
            // A move cancel is allowed only when currentInput.X is 5 or 7 and the action has run
            // for at least dodgeBuffer frames. There must also be no hitstun, and the current
            // action must be neither 16 nor 99.
            if (currentInput.X == 5 || currentInput.X == 7)
            {
                if (curActionFrame >= dodgeBuffer && currentAction != 16 && hitStun < 1 && currentAction != 99)
                {
                    return true;
                }

            }
        return false;
        }
    }
}
