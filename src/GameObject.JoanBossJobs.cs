/*
 * Per-frame scripts for the Joan boss, for several bullet projectiles, and small helpers that pick
 * or force the next job. Each Joan job is a function of jobFrame: a few lines run every frame to
 * steer velocity or stick input, and a switch fires one-shot setup on chosen frames. Each job ends
 * by resetting jobFrame and setting currentJob to 0, to queuedJob or to another job number. The
 * projectile methods key off curActionFrame instead: frame 0 spawns the shot at its owner's
 * position, and BulletKill ends it by setting currentAction to 99. The jobs share velocity,
 * position, attackPosition, attackTarget, the hold flags, canCancel and chargeTime.
 */
using Microsoft.Xna.Framework;
using System;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        // =====================================================
        // ==FRAME BEHAVIORS====================================
        // This are normal behaviors performed every frame
        // =====================================================

        // =====================================================
        // operates characters
        // =====================================================
        // =====================================================
        // new joan jobs
        // =====================================================

        public void JoanVulcanAttack()
        {
            // In the window of frames 3 to 69, whatever StickTarget wrote into leftStickX and
            // leftStickY is reversed, with Y also scaled by 1.2. Outside that window the actor
            // drifts vertically instead.
            if (jobFrame < 70 && jobFrame > 2)
            {
             holdX = true;
             FaceTarget();
             StickTarget();
             leftStickX *= -1.00f;
             leftStickY *= -1.20f;
            }
            else
            {
             FaceTarget();
             // Subtracting 0.4 and then damping by 0.83 settles velocity.Y near -1.95, where (v -
             // 0.4) * 0.83 equals v. From the -14 launch, frame 2 gives (-14 - 0.4) * 0.83 ≈
             // -11.95.
             velocity.Y -= 0.4f;
             velocity.Y *= 0.83f;
            }

            switch (jobFrame)
            {
                // At frame 1 the else branch above runs first, so this -14 launch is what the next
                // frame damps.
                case (1): { canCancel = true; velocity.Y = -14; currentInput.X = 1; currentInput.Y = 6; FaceTarget(); break; }
                // The follow-up input at frame 180 is only issued once stage is above 0.
                case (180): { if (stage > 0) {currentInput.X = 2; currentInput.Y = 3; FaceTarget();} break; }
                case (200): { jobFrame = 0; currentJob = 0; break; }
            }
        }

        /// <summary>
        /// Napalm sweep that flies toward a point beyond the arena's left edge and drops flames
        /// along the way.
        /// </summary>
        public void JoanNapalm()
        {
         if (jobFrame < 130)
         {
          facingLeft = true;
          // The goal is 300 units left of arenaBounds.X and 200 below the arena's vertical center.
          attackPosition = new Vector2(Game1.arenaBounds.X - 300, Game1.arenaBounds.Center.Y + 200);
          holdDash = true;

          // Flames spawn on every third frame, and only while the actor is inside currentBounds
          // with margins of 360 on the left and 340 on the right.
          if (jobFrame % 3 == 0)
          {
		   if(position.X > Game1.currentBounds.X + 360 && position.X < Game1.currentBounds.Right - 340)
		   {
            AddFlame();
            }
          }

          // The pull grows with the cube of jobFrame, times 1e-8. At frame 10 the factor is 1e-5
          // of the offset; at frame 100 it is 0.01; at frame 120 it is 0.01728.
          velocity += (attackPosition - position) * jobFrame * jobFrame * jobFrame * 0.00000001f;
          velocity.Y *= 0.9f;

          // X speed is clamped to ±25 and Y speed to ±30, so the cubic pull cannot run away.
          if(velocity.X > 25){velocity.X = 25;}
          else if(velocity.X < -25){velocity.X = -25;}

          if(velocity.Y > 30){velocity.Y = 30;}
          else if(velocity.Y < -30){velocity.Y = -30;}
          GetPositionDistance();
         }
         switch(jobFrame)
         {
          case(1): {currentInput.X = 5; currentInput.Y = 6; break;}
          // The job ends at frame 120 and sets a charge time of 500.
          case(120): {currentJob = 0; jobFrame = 0; chargeTime = 500; break;}
         }
        }



        /* ======================================================================= */
        public void JoanMissileKick()
        {
         // holdB is asserted on every frame of the kick.
         holdB = true;
         // For frames 0 to 19 the kick homes in. It adds 1.6 of the unit direction's X each frame.
         // Vertically it adds 0.8 of the direction plus 0.8 gravity when the target has a smaller
         // Y, and otherwise 0.5 plus 0.9 gravity.
         if (jobFrame > -1 && jobFrame < 20)
         {
          velocity.X += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).X * 1.6f;
          if(Game1.GetActorPosition(attackTarget).Y < position.Y)
          {
           velocity.Y += (Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y * 0.8f);
           velocity.Y += gravity * 0.8f;
          }
          else
          {
           velocity.Y += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y * 0.5f;
           velocity.Y += gravity * 0.9f;
          }
         }
         else
         {
          FaceTarget();
         }

         switch(jobFrame)
         {
          case(1): {canCancel = true; FaceTarget(); currentInput.X = 2; currentInput.Y = 5; break;}
          // From frame 10 on, gravity is switched off.
          case(10): {ignoreGravity = true; break;}
          // The kick lasts until frame 132.
          case(132): {currentJob = 0; jobFrame = 0; break;}
          case(2): {break;}
         }
        }

        /* ======================================================================= */
        public void JoanFlybyEdge()
        {
         // For the first 49 frames, and only until a hit is confirmed, the stick is set to the
         // unit direction toward the target.
         if (jobFrame < 50 && !hitConfirm)
         {
          holdB = true;
          leftStickX = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).X;
          leftStickY = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y;
         }
         StayInBounds2(2.2f);
         // While below the arena's bottom edge, 2 is taken off storedVelocity.Y on each frame.
         if (position.Y > Game1.arenaBounds.Bottom)
         {
          storedVelocity.Y -= 2;
         }
         // Both flags are cleared on every frame, so a setting made elsewhere does not persist
         // through this job.
         ignoreFriction = false;
         ignoreGravity = false;
         // After frame 90 the actor faces the target and drifts toward the center of currentBounds
         // at 0.2 per frame.
         if (jobFrame > 90)
         {
          FaceTarget();
          velocity += Vector2.Normalize(new Vector2(Game1.currentBounds.Center.X, Game1.currentBounds.Center.Y) - position) * 0.2f;
         }
         switch(jobFrame)
         {
          case(0): {canCancel = true; FaceTarget(); currentInput.X = 3; currentInput.Y = 6; break;}
          // At frame 18, storedVelocity becomes the unit direction to the target scaled to length
          // 27.
          case(18): {FaceTarget(); storedVelocity = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position); storedVelocity *= 27; break;}
          case(70): {currentInput.X = 0; currentInput.Y = 5; break;}
          // This job resets jobFrame to -1, where most jobs here reset it to 0.
          case(150): {currentJob = 0; jobFrame = -1; break;}
         }
        }
        /* ======================================================================= */
        public void CapVelocity(float _max)
        {
         // Each axis is clamped on its own, so a diagonal speed can reach _max times √2. With 15
         // that is about 21.2.
         if(velocity.X > _max){velocity.X = _max;}
         if(velocity.X < -_max){velocity.X = -_max;}
         if(velocity.Y > _max){velocity.Y = _max;}
         if(velocity.Y < -_max){velocity.Y = -_max;}
        }
        /* ======================================================================= */
        public void JoanQuadMissile()
        {
         // Quad missile strike that homes on a random point in the current bounds.
         holdR = true;
         FaceTarget();
         if (jobFrame > 0 && jobFrame < 60){velocity += (attackPosition - position) * 0.0005f;}
         // velocity is rebuilt each frame as the unit vector toward attackPosition. After frame 6
         // it also gets 4% of the remaining offset, then a 0.004 unit nudge, then the cap. An
         // offset of (400, 0) gives 1 + 16 + 0.004 = 17.004, capped to 15. An offset of (100, 0)
         // gives 5.004.
         velocity = Vector2.Normalize(attackPosition - position);
         if (jobFrame > 6){velocity += (attackPosition - position) * 0.04f;}
         velocity += Vector2.Normalize(attackPosition - position) * 0.004f;
         CapVelocity(15);

         switch(jobFrame)
         {
          // The target is a random point inset 100 from the left, right and top of currentBounds,
          // and its Y is clamped to the arena's bottom.
          case(0): {attackPosition = Rand.GetRandomVector2(Game1.currentBounds.Left + 100,
         Game1.currentBounds.Right - 100, Game1.currentBounds.Top + 100, Game1.currentBounds.Bottom);

          if (attackPosition.Y > Game1.arenaBounds.Bottom){attackPosition.Y = Game1.arenaBounds.Bottom;}

         currentInput.X = 3; currentInput.Y = 5; break;}
          case(1): {StickTarget(); velocity.X = -leftStickX * 20; velocity.Y = -18;
         velocity *= 0;
          break;}
          // At frame 36 the job becomes cancelable and re-issues the same input.
          case(36): {canCancel = true; currentInput.X = 3; currentInput.Y = 5; break;}
          case(80): {jobFrame = 0; currentJob = 0; break;}
         }
        }
        /* ======================================================================= */
        public void JoanDoubleMissile()
        {
         holdR = true;
         FaceTarget();
         // For frames 1 to 39 it adds one full gravity step and the X part of the unit direction
         // to the target.
         if (jobFrame > 0 && jobFrame < 40)
         {
          velocity.Y += gravity * 1;
          velocity.X += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).X;
         }

             switch(jobFrame)
             {
              case(0): {currentInput.X = 3; currentInput.Y = 5; break;}
              // The launch at frame 1 sends the actor opposite to leftStickX at 20 and upward at
              // 18.
              case(1): {StickTarget(); velocity.X = -leftStickX * 20; velocity.Y = -18;
              break;}
              case(60): {jobFrame = 0;  currentJob = 0; break;}
             }
        }
        /* ======================================================================= */
        public void JoanReversal()
        {
         // Before frame 45 the actor is pulled toward the target at 0.05 per frame, capped at 25.
         // From frame 41 the vertical damping below also applies, so both overlap on frames 41 to
         // 44.
         if (jobFrame < 45){velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 0.05f; CapVelocity(25); }
         if (jobFrame > 40){velocity.Y *= 0.8f;}
             switch(jobFrame)
             {
              // Invincibility starts at frame 0. The toward-target velocity is set, then its X is
              // replaced by ±20 depending on LeftOfTarget.
              case(0): {invincible = true; velocity = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 10; currentInput.X = 5; currentInput.Y = 6;
              if (LeftOfTarget()){velocity.X = 20;}else{velocity.X = -20;} FaceTarget();
              break;}
              case(20): {FaceTarget(); canCancel = true; currentInput.X = 2; currentInput.Y = 8; break;}
              // Invincibility covers frames 0 to 49.
              case(50): {invincible = false; break;}
              // The charge time grows with stage: stage 0 gives 200 and stage 2 gives 600.
              case(60): {jobFrame = 0;  currentJob = 0; chargeTime = 200 * stage + 200; break;}
             }
        }
        /// <summary>
        /// Skips jobFrame ahead by WildRank times _ratio, truncated to an int and clamped to
        /// _limit. With _ratio 0.1 and _limit 9, a rank of 50 adds 5, while a rank of 120 would add
        /// 12 but is held at 9. The clamp only bounds from above.
        /// </summary>
        public void WildJobFrame(int _limit, float _ratio)
        {
         jobFrame += (int)(WildRank() * _ratio);
         if (jobFrame > _limit) {jobFrame = _limit;}
        }
        /// <summary>
        /// Returns the target's wild value plus five times its player's bonus. For example, wild 40
        /// with bonus 3 gives 55.
        /// </summary>
        public float WildRank()
        {
         return Game1.GetActorWild(attackTarget) * 1 + Game1.GetPlayerBonus(Game1.GetActorPlayer(attackTarget)) * 5;
        }
        public void JoanFlybyDouble()
        {
         NewImage(12);
         StickTarget();
         // Bounds correction is skipped for subType 1.
         if (subType != 1){StayInBounds2(1.1f);}
         // holdB is forced by a high wild rank, by stage above 0 on the second pass (battleStage
         // 1), or by stage above 1.
         if(WildRank() > 75){holdB = true;}
         if(stage > 0 && battleStage == 1){holdB = true;}
         if(stage > 1){holdB = true;}

         // Frames 11 to 29 use the same homing as JoanMissileKick and emit a 154 spark on each
         // frame.
         if (jobFrame > 10 && jobFrame < 30)
         {
          velocity.X += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).X * 1.6f;
          if(Game1.GetActorPosition(attackTarget).Y < position.Y)
          {
           velocity.Y += (Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y * 0.8f);
           velocity.Y += gravity * 0.8f;
          }
          else
          {
           velocity.Y += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y * 0.5f;
           velocity.Y += gravity * 0.9f;
          }
          NewSpark(154);
          // This loop runs 16 minus jobFrame times. Frame 11 makes 5 sparks, frame 15 makes 1, and
          // from frame 16 on it makes none.
          for(int i = jobFrame; i < 16; i++)
          {
           NewSpark(112);
          }
         }
         else if (jobFrame > 45 && position.Y > Game1.GetActorPosition(attackTarget).Y)
         {
          velocity.Y *= 0.7f;
         }

         switch(jobFrame)
         {
          // With a limit of 9 the skip-ahead never passes frame 10, where the attack input is
          // issued.
          case(1): {canCancel = true; FaceTarget(); WildJobFrame(9, 0.1f); break;}
          case(10): {FaceTarget(); canCancel = true; if (Rand.GetRandomInt(0,2) == 1) 
          {currentInput.X = 2; currentInput.Y = 6; }else{currentInput.X = 2; currentInput.Y = 5; }

          currentInput.X = 2; currentInput.Y = 6;
          break;}

          case(12):
               {
                // Frame 12 adds a burst: 25 times leftStickX, plus 20 horizontally and 10
                // vertically toward the target when targetDistance exceeds 290. The X result is
                // then scaled by a random factor between 0.8 and 1.15.
                velocity.X += leftStickX * 25;
                if(targetDistance > 290)
                {
                 velocity.X += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).X * 20;
                 if(Game1.GetActorPosition(attackTarget).Y < position.Y)
                 {
                  velocity.Y += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y * 10;
                 }
                 else
                 {
                  velocity.Y += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).Y * 10;
                 }
                }
                velocity.X *= Rand.GetRandomFloat(0.8f, 1.15f);
                break;
               }
          case(38): {FaceTarget(); break;}

          case(11): {break;}
               
          case(92): {jobFrame = 0; currentJob = 0; break;}
          // battleStage counts passes through frame 58. From 0 and from 1 it increments and
          // restarts the job. From 2 it reaches 3, and the next check in the same frame resets it
          // to 0 and switches to job 141.
          case(58): {if (stage > -2)
          {if (battleStage < 3){jobFrame = -1; battleStage++;}
          if (battleStage > 2){battleStage = 0; currentJob = 141; jobFrame = -1;}} break;}
          case(39): {break;}
         }
        }
        /* ======================================================================= */
        public void JoanFlak()
        {
         FaceTarget();
         // For frames 11 to 79 the stick is set to fixed values. X is -1 when the target has a
         // larger X and 1 otherwise. Y is -0.35 when the target has a larger Y and 1 otherwise.
         if (jobFrame < 80 && jobFrame > 10)
         {
          if (Game1.GetActorPosition(attackTarget).Y > position.Y){leftStickY = -0.35f;}else{leftStickY = 1;}
          if (Game1.GetActorPosition(attackTarget).X > position.X){leftStickX = -1;}else{leftStickX = 1;}
         }
         switch(jobFrame)
         {
          case(1): {FaceTarget(); currentInput.X = 2; currentInput.Y = 9; break;}
          case(110): {currentJob = 0; jobFrame = 0; break;}
         }
        }
        /* ======================================================================= */
        public void JoanFlakLite()
        {
         // Shorter variant of JoanFlak that also holds R, ends at frame 75 and sets a charge time.
         holdR = true;
         FaceTarget();
         if (jobFrame < 80 && jobFrame > 10)
         {
          if (Game1.GetActorPosition(attackTarget).Y > position.Y){leftStickY = -0.35f;}else{leftStickY = 1;}
          if (Game1.GetActorPosition(attackTarget).X > position.X){leftStickX = -1;}else{leftStickX = 1;}
         }
         switch(jobFrame)
         {
          case(1): {FaceTarget(); currentInput.X = 2; currentInput.Y = 9; break;}
          // The charge time is 1200 plus 200 per stage, so stage 1 gives 1400.
          case(75): {currentJob = 0; jobFrame = 0; chargeTime = 1200 + 200 * stage; break;}
         }
        }


        /* ======================================================================= */
        public void JoanIntro()
        {
         // Spring pull toward attackPosition at 0.3% of the offset per frame, clamped to ±20 on
         // each axis.
         velocity += (attackPosition - position) * 0.003f;
         if(velocity.X > 20){velocity.X = 20;}else if(velocity.X < -20){velocity.X = -20;}
         if(velocity.Y > 20){velocity.Y = 20;}else if(velocity.Y < -20){velocity.Y = -20;}
         GetFaceTargetRotationAlt();
         FaceTarget();
         GetPositionDistance();
         // After frame 12, dash is released once targetDistance, as refreshed by
         // GetPositionDistance, drops below 200.
         if(jobFrame > 12 && targetDistance < 200)
         {holdDash = false;}else{holdDash = true;}
         switch(jobFrame)
         {
          case(0):
              {
               // The entry goal is the fixed point (322, -500).
               attackPosition = new Vector2(322,-500);
               currentInput.X = 5; currentInput.Y = 6;
               break;
              }
          // The intro hands over to job 141 at frame 110.
          case(110): {currentJob = 141; jobFrame = -1; break;}
         }
        }
        /* ======================================================================= */
        public void JoanFlipGunner()
        {
         // Spring at 0.5% of the offset, clamped to ±20, then damped by 0.95 on each frame.
         velocity += (attackPosition - position) * 0.005f;
         if(velocity.X > 20){velocity.X = 20;}else if(velocity.X < -20){velocity.X = -20;}
         if(velocity.Y > 20){velocity.Y = 20;}else if(velocity.Y < -20){velocity.Y = -20;}
         velocity *= 0.95f;
         switch(jobFrame)
         {
          case(1): {currentInput.X = 5; currentInput.Y = 6;
               // The goal is player 0's actor position, shifted in X by a random multiple of 60
               // and in Y by Rand.GetRandomFloat(150, -200).
               attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
               attackPosition.X += Rand.GetRandomInt(-5,5) * 60;
               attackPosition.Y += Rand.GetRandomFloat(150, -200);
               FaceTarget();
               break;}
          case(40): {currentInput.X = 2; currentInput.Y = 3; FaceTarget();
               break;}
          // subType 1 ends the sequence; any other subType continues into queuedJob.
          case(80): {if(subType != 1){currentJob = queuedJob;}else{currentJob = 0;} jobFrame = -1;
               break;}
         }
        }
        /* ======================================================================= */
        public void JoanFlashDart()
        {
         FaceTarget();
         // Same rebuilt-velocity homing as JoanQuadMissile but without a cap. An offset of (500,
         // 0) after frame 6 gives 1 + 20 = 21.
         velocity = Vector2.Normalize(attackPosition - position);
         if (jobFrame > 6){velocity += (attackPosition - position) * 0.04f;}
         // Sparks are emitted for the first 29 frames.
         if (jobFrame < 30){SparkTest(154, 3);}

         switch(jobFrame)
         {
          // The random vector's Y range is -1 to -1, so after normalizing, the offset always
          // points toward smaller Y. The goal lands 500 to 800 units from the target, and its Y is
          // clamped to the arena's bottom.
          case(0): {attackPosition = Game1.GetActorPosition(attackTarget); attackPosition += Vector2.Normalize(Rand.GetRandomVector2(-1, 1, -1, -1)) * Rand.GetRandomFloat(500f, 800);
            if (attackPosition.Y > Game1.arenaBounds.Bottom){attackPosition.Y = Game1.arenaBounds.Bottom;}
            currentInput.X = 5; currentInput.Y = 6; break;}
          // At frame 5, velocity is set to speed 20 toward the goal.
          case(5): {velocity = Vector2.Normalize(attackPosition - position) * 20; break;}
          case(40): {currentJob = queuedJob; jobFrame = -1; break;}
         }
        }

        /* ======================================================================= */
        public void JoanAttackDart()
        {
         // The horizontal pull (1.5% of the offset) is much stronger than the vertical pull
         // (0.1%), and the result is capped at 26.
         velocity.X += (Game1.GetActorPosition(attackTarget).X - position.X) * 0.015f;
         velocity.Y += (Game1.GetActorPosition(attackTarget).Y - position.Y) * 0.001f;
         CapVelocity(26);
         GetFaceTargetRotationAlt();
         FaceTarget();
         // storedVelocity is reused here as the offset to the target, and targetDistance is its
         // Euclidean length.
         storedVelocity = Game1.GetActorPosition(attackTarget) - position;
         targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
         // Once close after frame 12, jumping to frame 60 makes the check below fire in the same
         // call and hand over to queuedJob.
         if(jobFrame > 12 && targetDistance < 200)
         {holdDash = false; jobFrame = 60;}else{holdDash = true;}
         switch(jobFrame)
         {
          case(0): {currentInput.X = 5; currentInput.Y = 6; break;}
         }
         if(jobFrame > 54){currentJob = queuedJob; jobFrame = -1; canCancel = true;}
        }
        /* ======================================================================= */
        public void JoanDart()
        {
         // Spring at 0.9% of the offset, capped at 20, then damped by 0.96.
         velocity += (attackPosition - position) * 0.009f;
         CapVelocity(20);
         velocity *= 0.96f;
         GetFaceTargetRotationAlt();
         FaceTarget();
         GetPositionDistance();
         if (queuedJob == 146) // klaater dart makes joan hold for some reason
         {
          holdDash = true;
          // For queued job 146, jobFrame is held at 50 until the target is within 200. It then
          // jumps to 60 so the check at the end hands over at once.
          if(targetDistance < 200) {holdDash = false; jobFrame = 60;} 
          else if (jobFrame > 50) {jobFrame = 50;} 
         } 
         else if(jobFrame > 12 && targetDistance < 200)
         {
          holdDash = false;
          // Only queued job 148 jumps ahead when close; other queued jobs just release dash and
          // run on to frame 55.
          if (queuedJob == 148){jobFrame = 60;}
         }
         else {holdDash = true;}
         switch(jobFrame)
         {
          case(0): {currentInput.X = 5; currentInput.Y = 6; break;}
          case(68): {currentJob = queuedJob; jobFrame = -1; canCancel = true; break;}
         }
         // Any frame past 54 hands control to queuedJob with canCancel set.
         if(jobFrame > 54){currentJob = queuedJob; jobFrame = -1; canCancel = true;}
        }

        // =====================================================
        // projectile behaviors
        // =====================================================
        // =====================================================

        public void CyboBullet()
        {
         // Animation 364 is pinned to frame 0 for the life of the shot.
         currentAnimation = 364;
         currentFrame = 0;
         switch(curActionFrame)
         {
          // Spawn frame: the shot starts 23 above the owner and 40 higher still on even owner
          // frames. It is placed 60 ahead in the owner's facing direction, moves at ±50 with
          // random jitter, and is knocked back by 20% of its X speed. For example, 47 gives 9.4.
          case(0): {currentJob = 14; attackSound = 7;
           position = Game1.GetActorPosition(owner);
           attackStun = 12;
           hitQuantity = 1;
           if (Rand.GetRandomInt(0, 2) == 1) {highAttack = false;}else{highAttack = true;}
           attackPower.X = 0; attackPower.Y = 0;
           hitActive = true;
           NewRegistry();
           position.Y -= 23;
           velocity.X = 0;
           if(Game1.GetActorFrame(owner) % 2 == 0){position.Y -= 40;}
           if(Game1.GetActorFacing(owner)){position.X -= 60; velocity.X = -50;}else{position.X += 60; velocity.X = 50;}
           position += Rand.GetRandomVector2(-1, 1, -1, 1) * 10;
           velocity.Y = 0;
           velocity += Rand.GetRandomVector2(-6,5,-12,12);
           ignoreFriction = true;
           ignoreGravity = true;
           attackDamage = 2.7f;
           attackPower.X = Math.Abs(velocity.X * 0.2f);
           wisp = true; ethereal = true; hitActive = false; collision = false; hitConfirm = false; powerAttack = false;
           attackBounce = false; attackSlam = false;
           invisible = true;
           SparkTest(30, 1);
           hitActive = true;
           attackSpark = 7;
           break;}
          // It becomes visible on frame 1, with hits off; frame 2 turns hits on.
          case(1): {invisible = false; wisp = false; hitActive = false; ethereal = false; collision = false; hitConfirm = false; break;}
          case(2): {hitActive = true; collision = false; hitConfirm = false; break;}
         }
         // The shot ends on a hit, a collision, a zero speed on either axis, or age over 100.
         // Before frame 7 the hit and collision flags are cleared instead, so the shot is not
         // removed at spawn.
         if (hitConfirm || curActionFrame > 100 || collision || velocity.X == 0 || velocity.Y == 0)
         {
          if (curActionFrame > 6){BulletKill();}else{collision = false; hitConfirm = false;}
         }
         else
         {
          // Angle from the upward direction: velocity (0, -10) gives acos(1) = 0, and (10, 0)
          // gives π/2. A negative X mirrors the result, so (-10, 0) gives -π/2.
          rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X*velocity.X) + (velocity.Y * velocity.Y)));
          if(velocity.X < 0){rotation *= -1;}
         }
        }
        public void ArcVelocity()
        {
         // The angle in radians is (owner frame + 5) * 0.19 - 0.3. On owner frame 0 that is 0.65,
         // giving a direction of about (0.796, 0.605).
         Matrix _matrix = Matrix.CreateRotationZ((Game1.GetActorFrame(owner) + 5) * 0.19f - 0.3f);
         velocity = Vector2.Normalize(Vector2.Transform(new Vector2(1,0), _matrix));
        }
        public void JoanBullet()
        {
         currentAnimation = 357;
         currentFrame = 0;
         // facingLeft follows the sign of velocity.X on every frame.
         if(velocity.X > 0){facingLeft = false;}else{facingLeft = true;}
         switch(curActionFrame)
         {
          case(0): {NewSpark(30); attackSound = 7;
           position = Game1.GetActorPosition(owner);
           attackStun = 20;
           hitQuantity = 1;
           if (Rand.GetRandomInt(0, 2) == 1) {highAttack = false;}else{highAttack = true;}
           hitActive = true;
           NewRegistry();
           position.Y -= 23;
           if(Game1.GetActorFacing(owner)){position.X -= 60; velocity.X = -50;}else{position.X += 60; velocity.X = 50;}
           velocity.Y = 0;
           velocity += Rand.GetRandomVector2(0,0,-3,3);
           ignoreFriction = true;
           ignoreGravity = true;
           attackDamage = 10f;

           // When the owner's action is 249, the arc direction replaces the straight shot. X is
           // negated when GetActorFacing(owner) is false, the speed is set to 20, and the spawn is
           // pushed 60 units along it.
           if(Game1.GetActorAction(owner) == 249)
           {
            ArcVelocity();
            if (!Game1.GetActorFacing(owner)){velocity.X *= -1;}
            velocity *= 20;
            position += velocity * 3;
           }



           // Knockback is 20% of the horizontal speed, with a fixed -2 vertical component.
           attackPower.X = Math.Abs(velocity.X) * 0.2f;
           attackPower.Y = -2f;
           wisp = true; ethereal = true; hitActive = false; collision = false; hitConfirm = false; powerAttack = false;
           attackBounce = false; attackSlam = false;
           attackSpark = 7;
           break;}
          case(1): {wisp = false; hitActive = true; ethereal = false; collision = false; hitConfirm = false; break;}
          case(2): {collision = false; hitConfirm = false; break;}
         }
         if (hitConfirm || curActionFrame > 100 || collision || velocity.X == 0 || velocity.Y == 0)
         {
          if (curActionFrame > 6){BulletKill();}else{collision = false; hitConfirm = false;}
         }
         else
         {
          rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X*velocity.X) + (velocity.Y * velocity.Y)));
          if(velocity.X < 0){rotation *= -1;}
         }
        }
        /// <summary>
        /// Ends any of the bullets here by switching to action 99, stopping hits and zeroing
        /// velocity. An impact spark appears only when the end came from a collision.
        /// </summary>
        public void BulletKill()
  	    {
	      hitActive = false;
	      curActionFrame = 0;
          currentAction = 99;
          if(collision){NewSpark(123);}
          velocity *= 0;
  	    }
        public void Bullet()
        {
         currentAnimation = 208;
         currentFrame = 0;
         NewImage(14);
         switch(curActionFrame)
         {
          case(0): {attackSound = 7;
           position = Game1.GetActorPosition(owner);
           attackStun = 12;
           hitQuantity = 1;
           if (Rand.GetRandomInt(0, 2) == 1) {highAttack = false;}else{highAttack = true;}
           attackPower.X = 0; attackPower.Y = 0;
           hitActive = true;
           NewRegistry();
           // Owner type 7 spawns the shot 30 lower, 10 toward its facing, and offset by its stick.
           // Type 38 offsets by its stick at 15.
           if(Game1.GetActorType(owner) == 7)
           {
            position.Y += 30;
            if(Game1.GetActorFacing(owner)){position.X -= 10;}else{position.X += 10;}
            position.X += Game1.GetActorLeftStickX(owner) * 7;
            position.Y -= Game1.GetActorLeftStickY(owner) * 10;
           }
           if(Game1.GetActorType(owner) == 38)
           {
            position.X += Game1.GetActorLeftStickX(owner) * 15;
            position.Y -= Game1.GetActorLeftStickY(owner) * 15;
           }
           // The direction comes from the owner's stick with Y negated, normalized, and scaled to
           // speed 30 plus a jitter of ±1.
           velocity.X = Game1.GetActorLeftStickX(owner);
           velocity.Y = -Game1.GetActorLeftStickY(owner);
           velocity.Normalize();
           velocity *= 30;
           velocity += Rand.GetRandomVector2(-1,1,-1,1);
           ignoreFriction = true;
           ignoreGravity = true;
           attackDamage = 7.0f;
           NewSpark(200);
           wisp = false; ethereal = false; hitActive = false; collision = false; hitConfirm = false; powerAttack = false;
           attackBounce = false; attackSlam = false;
           attackSpark = 7;
           break;}
          case(1): {hitActive = true; break;}
          case(2): {break;}
         }
         // Unlike the other bullets, there is no early grace period and no zero-velocity check,
         // and the lifetime is 200 frames.
         if (hitConfirm || curActionFrame > 200 || collision){BulletKill();}
         else
         {
          rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X*velocity.X) + (velocity.Y * velocity.Y)));
          if(velocity.X < 0){rotation *= -1;}
         }
        }
        /* ======================================================================= */
        public void ProjectileFlip()
        {
         // These values are forced on every call, so hits stay off and invincibility stays on for
         // the whole flip.
         currentAction = 222; hitActive = false; ignoreGravity = false; invincible = true;
         switch(curActionFrame)
         {
          case(0): {break;}
          // At frame 30 the flip ends by switching to action 99.
          case(30): {curActionFrame = 0; currentAction = 99; break;}
         }
        rotation += spinPower;
        }

        // =====================================================
        // utility behaviors
        // =====================================================
        // =====================================================

        public void ForceJob(int _job)
        {
        // Clears hit stun and the current action so the new job starts immediately at jobFrame -1
        // and stays cancelable.
        canCancel = true;
        hitStun = 0;
        currentAction = 0;
        curActionFrame = 0;
        jobFrame = -1;
        currentJob = _job;
        }
        /* ======================================================================= */
        public int GetRenaAttack()
        {
          // Maps each draw of Rand.GetRandomInt(0, 9) to a move id, with values outside the cases
          // falling back to 120.
          int _move = Rand.GetRandomInt(0, 9);
          switch(_move)
          {
           // classic 60% (non-supportive moves)
           // pro 80%
           case(0): {return 120;} //chomp
           case(1): {return 120;} // chomp
           case(2): {return 120;} // chomp
           case(3): {return 122;} // collector
           case(4): {return 122;} // collector
           case(5): {return 122;} // collector
           // boo 100%
           case(6): {return 184;}// ghost kick
           case(7): {return 184;}// ghost kick
           // biggest chomp 100% lvl 2

           case(8): {if (stage > 1 && Game1.difficulty > 20){return 189;}else{return 120;}}// chomp
           default: {return 120;} // chomp
          }
        }
        /* ======================================================================= */
        public int GetGeneAttack()
        {
          // Maps each draw of Rand.GetRandomInt(0, 6) to a move id, with the default returning
          // 150.
          int _move = Rand.GetRandomInt(0, 6);
          switch(_move)
          {
           // classic 60% (non-supportive moves)
           // pro 80%
           case(0): {return 150;} // four barrel correct
           case(1): {return 150;} // four barrel correct
           case(2): {return 152;} // firecracker correct
           case(3): {return 207;} // hog roast correct
           case(4): {return 207;} // hog roast
           // boo 100%
           case(5): {return 151;} // dynamite bull correct
           case(6): {return 206;} // meteor shower correct
           default: {return 150;} // four barrel
          }
        }
        /* ======================================================================= */
        public int GetCyboAttack()
        {
          // Maps each draw of Rand.GetRandomInt(0, 7) to 167, 168, 160 or 161, with the default
          // returning 168.
          int _move = Rand.GetRandomInt(0, 7);
          switch(_move)
          {
           // classic 60% (non-supportive moves)
           // pro 80%
           case(0): {return 167;}// data
           case(1): {return 167;}// data
           case(2): {return 168;}// best
           case(3): {return 168;}// best
           case(4): {return 160;}// time
           case(5): {return 160;}// time
           // boo 100%
           case(6): {return 161;}// this data is galaxy VI
           case(7): {return 161;}// this data is galaxy VI
           case(8): {return 168;}
           default: {return 168;}// best
          }
        }
        /* ======================================================================= */
        public int GetCyboAttack2()
        {
         // Smaller table over 167, 168 and 160, with 168 as the fallback.
         int _move = Rand.GetRandomInt(0, 3);
         switch (_move)
         {
          case (0): {return 167;}
          case (1): {return 168;}
          case (2): {return 160;}
          default: {return 168;}
         }
        }
        /* ======================================================================= */
        public int GetCyboAttack3()
        {
         // The draw starts at 1 and the table covers 0 to 3, with 168 as the fallback.
         int _move = Rand.GetRandomInt(1, 4);
         switch (_move)
         {
          case (0): { return 167; }
          case (1): { return 168; }
          case (2): { return 160; }
          case (3): { return 161; }
          default: { return 168; }
         }
        }
        /* ======================================================================= */
        public int GetJoanAttack()
        {
          // Maps each draw of Rand.GetRandomInt(0, 7) to a Joan job id; the default returns 137.
          int _move = Rand.GetRandomInt(0, 7);
          switch(_move)
          {
           // classic 60% (non-supportive moves)
           // pro 80%
           case(0): {return 141;} // flyby double
           case(1): {return 139;} // vulcan
           case(2): {return 143;} // napalm
           case(3): {return 147;} // replica
           case(4): {return 148;} // klaater dart
           case(5): {return 149;} // flash dart
           // boo 100%
           case(6): {return 137;} // double missle
           case(7): {return 142;} // flak lvl3 (stage 3 only)
           default: {return 137;} // double missle
          }
        }
        /* ======================================================================= */
        public int GetJoanRush()
        {
         // Uses the same draw and the same table as GetJoanAttack.
         int _move = Rand.GetRandomInt(0, 7);
          switch (_move)
          {
           // classic 60% (non-supportive moves)
           // pro 80%
           case (0): { return 141; } // flyby double
           case (1): { return 139; } // vulcan
           case (2): { return 143; } // napalm
           case (3): { return 147; } // replica
           case (4): { return 148; } // klaater dart
           case (5): { return 149; } // flash dart
           // boo 100%
           case (6): { return 137; } // double missle
           case (7): { return 142; } // flak lvl3 (stage 3 only)
           default: { return 137; } // double missle
          }
        }
    }
}
