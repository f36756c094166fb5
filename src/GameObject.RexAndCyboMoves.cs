/*
 * Drives Cybo and Rex moves one frame at a time, each routine keyed on a frame counter that its
 * switch tests for exact values, so the counter must advance between calls for later cases to run.
 * Action routines key on curActionFrame: at frame 0 most of them load the attack fields. Later
 * frames open and close hitActive, play cues or spawn objects, and use held buttons to rewind or
 * skip curActionFrame and currentFrame together. A final case clears or changes currentAction to
 * end the move. Job routines key on jobFrame and steer by writing currentInput, hold flags and the
 * stick, then either reset currentJob with a chargeTime or chain to another job with jobFrame set
 * to -1. The two kinds meet through shared state such as holdX, holdY, holdDash, leftStickX,
 * attackPosition and velocity, which the jobs write and the actions read.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
	partial class GameObject
	{
		/// <summary>
		/// Handles one frame of the launcher action. Animation, acting and currentAction are
		/// rewritten on every call, so they hold for as long as this runs. Frame 0 loads the attack
		/// fields, frames 6 and 46 play servo cues, frame 45 loops while Y is held, and frame 81
		/// ends the action.
		/// </summary>
		public void CyboLauncher()
		{
		    currentAnimation = 363;
		    acting = true;
		    currentAction = 261;
		
		   switch(curActionFrame)
		    {
		        case 0: /* Inititialize The Attack */
		        makeProjectile = false;
		        spinAttack = false;
		        wildDamage = false;
		        attackBounce = false;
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
		        // Facing only changes when the stick is past ±0.05; a stick inside that band
		        // leaves the current facing as it is.
		        if (leftStickX > 0.05f)
		        {
		            facingLeft = false;
		        }
		        if (leftStickX < -0.05f)
		        {
		            facingLeft = true;
		        }
		        ignoreGravity = false;
		        DampenAscent();
		            break;
		
		        case 6:
		    Audio.PlayCue("cyboservo");
		       break;
		
		          case 45:
		         // Holding Y at frame 45 rewinds both counters by 8 and fires a projectile, so
		         // frames 37 to 45 repeat once per shot: 45 becomes 37, and the next shot comes 8
		         // frames later. While Y stays held, frame 46 and the end at 81 are never reached.
		         if(holdY == true)
		         {
		             curActionFrame = curActionFrame - 8;
		             // currentFrame moves by the same 8 so the animation stays in step with
		             // curActionFrame.
		             currentFrame = currentFrame - 8;
		       
		             Audio.PlayCue("missilelaunch1");
		                       
		             Game1.GetNewObject(56, 0, position, team, index, 0 , 0, 0, -1);
		
		         
		         }
		        
		         break;
		
		          case 46:
		      Audio.PlayCue("cyboservo2");
		       break;
		
		
		          // Ends the action by clearing acting, currentAction and the frame counter, and
		          // drops hitConfirm and canCancel so they do not carry into the next action.
		          case 81:
		         hitConfirm = false;
		                canCancel = false;
		                acting = false;
		                currentAction = 0;
		                curActionFrame = 0;
		    
		       break;
		
		
		    }
		
		
		  
		
		}


		/// <summary>
		/// Job step that sets currentInput and faces the target on jobFrame 0. At jobFrame 200 it
		/// ends the job and sets chargeTime to 100 plus ten times
		/// GetActorWildPlusPOW(attackTarget), so a value of 4 gives 140. Frames in between do
		/// nothing here.
		/// </summary>
		public void CyboBomber()
		{
		
		        switch (jobFrame)
		        {
		            case 0:
		                currentInput.X = 3;
		                currentInput.Y = 5;
		                FaceTarget();
		                break;
		            case 200:
		                jobFrame = 0;
		                currentJob = 0;
		                chargeTime = 100 + Game1.GetActorWildPlusPOW(attackTarget)*10;
		                break;
		        }
		

		}
		
		/// <summary>
		/// Same job pattern, with canCancel set at the start and an end at frame 150. chargeTime
		/// grows by 10 per GetActorWildPlusPOW point and by 200 per stage, so a value of 3 at stage
		/// 2 gives 800 + 30 + 400 = 1230.
		/// </summary>
		public void CyboOrbArray1()
		{

		        switch (jobFrame)
		        {
		            case 0:
		                canCancel = true;
		                currentInput.X = 3;
		                currentInput.Y = 8;
		                FaceTarget();
		                break;
		            case 150:
		                jobFrame = 0;
		                currentJob = 0;
		                chargeTime = 800 + Game1.GetActorWildPlusPOW(attackTarget) * 10 + stage * 200;
		                break;
		        }
		

		}

		/// <summary>
		/// Matches CyboOrbArray1 except that it leaves canCancel alone and uses a base of 500, so
		/// the same value of 3 at stage 2 gives 930.
		/// </summary>
		public void CyboOrbArray2()
		{

		    switch (jobFrame)
		    {
		        case 0:
		            currentInput.X = 3;
		            currentInput.Y = 5;
		            FaceTarget();
		            break;
		        case 150:
		            jobFrame = 0;
		            currentJob = 0;
		            chargeTime = 500 + Game1.GetActorWildPlusPOW(attackTarget) * 10 + stage * 200;
		            break;
		    }


		}

		/// <summary>
		/// Holds Y from jobFrame 45 to 137 and does its setup on frame 1 rather than 0. At frame
		/// 160 the counter jumps ahead by GetActorWildPlusPOW(attackTarget), truncated to int, and
		/// the job ends once the counter passes 250, so a larger value shortens the job. A value of
		/// 20 moves 160 to 180, and the job ends 71 frames later; a value of 100 moves it to 260,
		/// and the job ends in the same call.
		/// </summary>
		public void CyboSalvo()
		{
		
		    // Both bounds are exclusive, and outside them holdY is only left alone here, never
		    // cleared.
		    if (jobFrame > 44 && jobFrame < 138)
		    {
		        holdY = true;
		    }    
		
		    switch (jobFrame)
		        {
		            case 1:
		                canCancel = true;
		                currentInput.X = 2;
		                currentInput.Y = 5;
		                FaceTarget();
		                break;
		            case 160:
		                jobFrame = jobFrame + (int)(Game1.GetActorWildPlusPOW(attackTarget) * 1);
		                break;
		        }
		        // This is checked after the switch, so a jump past 250 at frame 160 ends the job
		        // in the same call. chargeTime is a fixed 1500 whatever the jump was.
		        if (jobFrame > 250)
		        {
		            jobFrame = 0;
		            currentJob = 0;
		            chargeTime = 1500;
		        }

		}

		/// <summary>
		/// Holds X on frames 17 to 137 and Y on frames 61 to 129. At stage 0 it only faces the
		/// target and presses the buttons. From stage 1 it first steers toward a bound edge picked
		/// on frame 0, then, while holding Y, turns to the target and pushes velocity.X one unit
		/// per frame against its facing.
		/// </summary>
		public void CyboGunner()
	{
			
		    if (jobFrame > 16 && jobFrame < 138)
		        {
		            holdX = true;
		        }
	
	        if(jobFrame > 60 && jobFrame < 130)
	        {
	            holdY = true;
	            // With facingLeft the push is +1, so the drift runs opposite to the way it faces
	            // after FaceTarget.
	            if(stage > 0)
	                {
	                    FaceTarget();
	                    if(facingLeft)
	                    {
	                    velocity.X++;
		                }
		            else
		                {
		                velocity.X--;
		                }
		
	                }
	        }
		
		    // At stage 1 or more, frames 1 to 44 steer toward attackPosition.X by adding 5% of the
		    // horizontal gap each frame, then cap with CapVelocity(33). A 400-unit gap adds 20 to
		    // velocity.X on that frame.
		    if (jobFrame < 45 && jobFrame > 0 && stage > 0)
	        {
	        velocity.X = velocity.X + (attackPosition.X - position.X) * 0.05f;
	        CapVelocity(33);
	        SparkTest(220, 5);
	
	        }
	        	
		   switch (jobFrame)
		    {
		        case 0:
		            currentInput.X = 1;
		            currentInput.Y = 5;
		            FaceTarget();
		            // Picks the bound edge on the far side of the centre from the current position
		            // as attackPosition.X. It also sets facingLeft directly, overriding the
		            // FaceTarget call above, so the object faces left while heading for the right
		            // edge.
		            if (stage > 0)
		            {
		                if (position.X < Game1.currentBounds.Center.X)
		                {
		                    attackPosition.X = Game1.currentBounds.Right;
		                    facingLeft = true;
		                }
		                else
		                {
		                    attackPosition.X = Game1.currentBounds.Left;
		                    facingLeft = false;
		                }
		            }
		            break;
		        case 200:
		            jobFrame = 0;
		            currentJob = 0;
		            // Stage adds 200 per level, so at stage 1 with a value of 2 the charge is 300
		            // + 20 + 200 = 520.
		            chargeTime = 300 + Game1.GetActorWildPlusPOW(attackTarget) * 10 + stage * 200;
		            break;
		    }
		

		}

		/// <summary>
		/// Slides toward the centre of currentBounds, then brakes and faces the target. Frame 0
		/// stores the centre as attackPosition. From frame 1, each call accelerates toward it
		/// unless targetDistance is under 500 or jobFrame has reached 115. At frame 130 the job
		/// hands over to job 164.
		/// </summary>
		public void CyboOrbSlide()
		{
		switch (jobFrame)
		{
		    case 0:
		        attackPosition.X = Game1.currentBounds.Center.X;
		        attackPosition.Y = Game1.currentBounds.Center.Y;
		        break;

		    case 130:
		        currentJob = 164;
		        // -1 rather than 0 so the chained job begins at its frame 0 once the counter next
		        // advances. Because jobFrame is now negative, the jobFrame > 0 block below is
		        // skipped on this call.
		        jobFrame = -1;
		        canCancel = true;
		        break;
		}
		if (jobFrame > 0)
		{
		    // targetDistance is refreshed before the 500 test so the check uses this frame's
		    // position.
		    GetPositionDistance();
		
		    // Coming within 500 bleeds 7% of velocity each frame and forces jobFrame up to at
		    // least 115, which skips the rest of the slide and goes straight to the braking branch
		    // below.
		    if (targetDistance < 500)
		    {
		        velocity = velocity * 0.93f;
		        if (jobFrame < 115)
		        {
		            jobFrame = 115;
		        }
		        FaceTarget();
		    }

		    if (jobFrame >= 115)
		    {
		        if (jobFrame < 155)
		        {
		            SparkTest(220, 10);
		        }
		        FaceTarget();
		    }
		    else
		    {
		        // Slide phase: the stick leans slightly toward attackPosition, and velocity.X gets
		        // a floor of 0.5 in that direction so the 1.23 growth below has something to
		        // multiply. From 0.5 it gives 0.615 on the first frame and about 0.76 on the
		        // second.
		        if (attackPosition.X > position.X)
		        {
		            leftStickX = 0.07f;
		            if (velocity.X < 0.5f)
		            {
		                velocity.X = 0.5f;
		            }
		
		        }
		        else
		        {
		            leftStickX = -0.07f;
		            if (velocity.X > -0.5f)
		            {
		                velocity.X = -0.5f;
		            }
		        }
		    
		
		        velocity.X = velocity.X * 1.23f;
		        // Above 25, the extra 0.95 factor brings the net per-frame factor to 1.23 × 0.95 ≈
		        // 1.17, so speed still grows, only more slowly.
		        if (Math.Abs(velocity.X) > 25)
		        {
		            velocity.X = velocity.X * 0.95f;
		        }

 		    }
		}
		

		}

		/// <summary>
		/// Same slide-then-brake pattern as CyboOrbSlide, with four differences. It heads for the
		/// bound edge on the far side of the centre at mid-height, and it brakes under 700. Its
		/// brake frame is 140, and at frame 155 it switches to queuedJob. From frame 12 on, it
		/// calls NewImage(5) on every even jobFrame.
		/// </summary>
		public void CyboSlide()
		{
		    if (jobFrame % 2 == 0 && jobFrame > 10)
		    {
		        NewImage(5);
		    }
		
		
		    switch (jobFrame)
		        {
		            case 0:
		                Audio.PlayCue("cyboquip");
		                // Starting right of centre sends it to the left edge; at or left of centre
		                // it goes to the right edge.
		                if (position.X > Game1.currentBounds.Center.X)
		                {
		                    attackPosition.X = Game1.currentBounds.Left;
		                }
		                else
		                {
		                    attackPosition.X = Game1.currentBounds.Right;
		                }
		                attackPosition.Y = Game1.currentBounds.Center.Y;
		                break;
		
		            case 155:
		                currentJob = queuedJob;
		                jobFrame = -1;
		                canCancel = true;
		                break;
		        }
		        if (jobFrame > 0)
		        {
		            GetPositionDistance();
		
		            // Under 700 it bleeds 7% of velocity and jumps to frame 140, so frames 140 to
		            // 154 spark and face the target before the queued job takes over at 155.
		            if (targetDistance < 700)
		            {
		                velocity = velocity * 0.93f;
		                if (jobFrame < 140)
		                {
		                    jobFrame = 140;
		                }
		                FaceTarget();
		            }
		
		            if (jobFrame >= 140)
		            {
		                if (jobFrame < 155)
		                {
		                    SparkTest(220, 10);
		                }
		                FaceTarget();
		            }
		            else
		            {
		                if (attackPosition.X > position.X)
		                {
		                    leftStickX = 0.07f;
		                    if (velocity.X < 0.5f)
		                    {
		                        velocity.X = 0.5f;
		                    }
		
		                }
		                else
		                {
		                    leftStickX = -0.07f;
		                    if (velocity.X > -0.5f)
		                    {
		                        velocity.X = -0.5f;
		                    }
		                }
		            
		
		                velocity.X = velocity.X * 1.23f;
		                if (Math.Abs(velocity.X) > 25)
		                {
		                    velocity.X = velocity.X * 0.95f;
		                }

		 
		            }
		        }
		

		}

		/// <summary>
		/// Gatling action: while Y is held during frames 16 to 39, it spawns a projectile, a spark
		/// and recoil on every frame. Holding X at frame 39 rewinds to 16 so the burst continues,
		/// frame 40 plays the closing cue, and frame 52 ends the action. The firing block runs
		/// before the switch, so frame 39 still fires before any rewind.
		/// </summary>
		public void CyboGatling()
		{
			
		currentAnimation = 361;

		if (curActionFrame > 15 && curActionFrame < 40 && holdY == true)
		{
		    Game1.GetNewObject(54, 0, position, team, index , (short)(263), (short)14, (short)5, -1);
		
		
		    NewSpark(219);
		    // Vertical kicks alternate between -3 on even frames and +3 on odd ones, cancelling
		    // out over each pair; the gun2 cue plays only on the even frames.
		    if (curActionFrame % 2 == 0)
		    {
		        Audio.PlayCue("gun2");
				velocity.Y = velocity.Y - 3;
		    }
		    else
		    {
				velocity.Y = velocity.Y + 3f;
		    }
		
		    // Pushes one unit against the facing direction, then halves velocity.X. Repeated each
		    // frame, v = (v ± 1) × 0.5 settles toward 1 unit opposite the facing; facing left from
		    // 0, it runs 0.5, 0.75, 0.875.
		    if(facingLeft)
		    {
		        velocity.X = velocity.X + 1;
		    }
		    else
		    {
		      velocity.X = velocity.X - 1;
		    }
		
		    velocity.X = velocity.X * 0.5f;
		}

		
		  // acting and currentAction are set after the firing block but before the switch, so the
		  // end case at 52 has the last word on this call.
		  acting = true;
		                currentAction = 260;
		
		  switch (curActionFrame)
		        {
		            case 0: /* Inititialize The Attack */
		                makeProjectile = false;
		                spinAttack = false;
		                wildDamage = false;
		                attackBounce = false;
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
		                if (leftStickX > 0.05f)
		                {
		                    facingLeft = false;
		                }
		                if (leftStickX < -0.05f)
		                {
		                    facingLeft = true;
		                }
		                ignoreGravity = false;
						ignoreFriction = false;
		                DampenAscent();
		                Audio.PlayCue("cyboservo");
		            break;

		   		// Cases match by value, so listing 40 before 39 changes nothing; 40 is only
		   		// reached when X is not held at 39.
		   		case 40:
		        Audio.PlayCue("cyboservo2");
		        break;

		        case 39:
		        // Rewinding to 16 reopens the firing window, so holding both X and Y keeps the gun
		        // firing.
		        if(holdX == true)
				{
					curActionFrame = 16;
					currentFrame = 16;
				}


				break;

				case 52:
				    hitConfirm = false;
				                canCancel = false;
				                acting = false;
				                currentAction = 0;
				                curActionFrame = 0;
				break;

				}
		

		}
		
		/// <summary>
		/// Two-swing combo action. Hit windows open at frames 18 and 30 and close at 22 and 34. At
		/// frames 18, 22, 26, 30 and 34, held buttons push both counters forward, which can jump
		/// past later cases. Holding dash at 38 restarts the combo from frame 10.
		/// </summary>
		public void RexDouble()
		{
		// These assignments run on every call before the switch, so any value a case sets for them
		// lasts only until the next call.
		HitCancel(20);
		hitPause = 1;
		hitQuantity = 1;
		hitConfirm = false;
		attackDamage = 30;
		
		switch (curActionFrame)
		{
		    case 0: /* Inititialize The Attack */
		        makeProjectile = true;
		        spinAttack = true;
		        wildDamage = true;
		        attackBounce = false;
		        attackSound = 5;
		        attackPower.X = 0;
				attackSpark = 3;
		        NewRegistry();
		        hitConfirm = false;
		        hitPause = 1;
		        attackDamage = 30;
		        attackHoming = false;
		        highAttack = false;
		        powerAttack = false;
		        canCancel = false;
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
		        currentAnimation = 372;
		        currentAction = 270;
		        attackStun = 20;
		        wildDamage = false;
		
		    break;
		
			case 11:
			    if (subType == 0)
		        {
		            Audio.PlayCue("rexattack1");
		        }
		    break;
		
		    case 14:
		        Audio.PlayCue("swingQuick");
		    break;
		    
		    case 18:
		        attackBounce = false;
		        attackPower.X = 3;
		        attackPower.Y = -2;
		        spinAttack = false;
		        highAttack = true;
		        powerAttack = false;
		        dodgeCounter = 0;
		        NewRegistry();
		        hitActive = true;
		
		        // The skips add up: X gives +1, Y +2 and B +3, so all three together give +6. With
		        // all held, 18 lands on 24, so case 22 never runs and hitActive stays on. Then 26
		        // lands on 32, passing the second hit setup at 30, and 34 lands on 40, passing the
		        // dash loop at 38.
		        if (holdX == true)
		        {
		            currentFrame = currentFrame + 1;
		            curActionFrame = curActionFrame + 1;
		        }
		        if (holdY == true)
		        {
		            currentFrame = currentFrame + 2;
		            curActionFrame = curActionFrame + 2;
		        }
		        if (holdB == true)
		        {
		            currentFrame = currentFrame + 3;
		            curActionFrame = curActionFrame + 3;
		        }
		    break;

		    case 22:
		    
		        if (holdX == true)
		        {
		            currentFrame = currentFrame + 1;
		            curActionFrame = curActionFrame + 1;
		        }
		        if (holdY == true)
		        {
		            currentFrame = currentFrame + 2;
		            curActionFrame = curActionFrame + 2;
		        }
		        if (holdB == true)
		        {
		            currentFrame = currentFrame + 3;
		            curActionFrame = curActionFrame + 3;
		        }
		        hitActive = false;
		    
		    break;
		
		    case 23:
				    if (subType == 0)
			        {
			            Audio.PlayCue("rexattack1");
			        }
		break;
		
		    case 26:

		        Audio.PlayCue("swingQuick");
		            if (holdX == true)
		            {
		                currentFrame = currentFrame + 1;
		                curActionFrame = curActionFrame + 1;
		            }
		            if (holdY == true)
		            {
		                currentFrame = currentFrame + 2;
		                curActionFrame = curActionFrame + 2;
		            }
		            if (holdB == true)
		            {
		                currentFrame = currentFrame + 3;
		                curActionFrame = curActionFrame + 3;
		            }

		    break;
		
		    case 30:
		               attackPower.X = 3;
		               attackPower.Y = -2;
		               spinAttack = false;
		               highAttack = false;
		               powerAttack = false;
		               dodgeCounter = 0;
		               NewRegistry();               
		               hitActive = true;
		               if (holdX == true)
		               {
		                   currentFrame = currentFrame + 1;
		                   curActionFrame = curActionFrame + 1;
		               }
		               if (holdY == true)
		               {
		                   currentFrame = currentFrame + 2;
		                   curActionFrame = curActionFrame + 2;
		               }
		               if (holdB == true)
		               {
		                   currentFrame = currentFrame + 3;
		                   curActionFrame = curActionFrame + 3;
		               }
		    break;

		    case 34:
		               hitActive = false;
		               if (holdX == true)
		               {
		                   currentFrame = currentFrame + 1;
		                   curActionFrame = curActionFrame + 1;
		               }
		               if (holdY == true)
		               {
		                   currentFrame = currentFrame + 2;
		                   curActionFrame = curActionFrame + 2;
		               }
		               if (holdB == true)
		               {
		                   currentFrame = currentFrame + 3;
		                   curActionFrame = curActionFrame + 3;
		               }
		    break;

		    case 38:
		               // Holding dash at 38 sends both counters back to 10, just before the frame
		               // 11 voice cue, and calls NewRegistry again as frames 18 and 30 do.
		               if (holdDash == true)
		               {
		                   currentFrame = 10;
		                   curActionFrame = 10;
		                   NewRegistry();
		               }
		    break;
		
		            // Clears acting and currentAction to end the combo; with all buttons held, the
		            // counter reaches this frame from 40.
		            case 45:
		                hitConfirm = false;
		                canCancel = false;
		                acting = false;
		                currentAction = 0;
		                curActionFrame = 0;
		            break;
		
		
		}


		}

		

			
		/// <summary>
		/// Homing job step. Each call pulls velocity toward attackPosition by 0.3% of the offset,
		/// clamps both axes to ±20 and keeps 99% of the result; a 1000-unit gap adds 3 per frame.
		/// The pull runs before the switch, so on frame 0 it still pulls toward the previous
		/// attackPosition. Frame 120 ends the job.
		/// </summary>
		public void RexDart()
		{
						
		    velocity += (attackPosition - position)*0.003f;
		            
		                    if(velocity.X > 20)
		                    {
		                        velocity.X = 20;
		                    }
		                    else if(velocity.X < -20)
		                    {
		                        velocity.X = -20;
		                    }
		                    if(velocity.Y > 20)
		                    {
		                        velocity.Y = 20;
		                    }
		                    else if(velocity.Y < -20)
		                    {
		                        velocity.Y = -20;
		                    }
		                        
		                    GetFaceTargetRotationAlt();
		                				         FaceTarget();
		                velocity *= 0.99f;
		                
		                GetPositionDistance();
		                // holdDash is recomputed on every call. It is false only after frame 12
		                // when targetDistance is under 200, so dash is held on the approach and
		                // released once the object is close.
		                if(jobFrame > 12 && targetDistance < 200)
		                {
		                    holdDash = false;
		                  
		                }
		                else
		                {
		                holdDash = true;
		                }
		                
		                switch (jobFrame)
		                {
		                    case 0:
		                        attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
		                        // Each axis gets GetRandomInt(-5, 5) × 10, so the aim scatters in
		                        // steps of 10 around player 0's actor.
		                        attackPosition.X = attackPosition.X + (Rand.GetRandomInt(-5, 5) * 10);
		                        attackPosition.Y = attackPosition.Y + (Rand.GetRandomInt(-5, 5) * 10);
		                        currentInput.X = 5;
		                        currentInput.Y = 6;
		                        
		                    break; 
		                    
		                    case 120:
		                        currentJob = 0;
		                        jobFrame = 0;
		                    
		                     break;
		                   
		                }
		
		            

		}

		/// <summary>
		/// Back dash action: frame 0 launches along the stick and frame 2 plays a cue. Frame 43
		/// loops back to 16 while dash is held, and frame 56 zeroes curActionFrame and
		/// currentAction.
		/// </summary>
		public void RexBackDash()
		{
		                switch (curActionFrame)
		                {
		                    case 0:
		                        velocity.X = leftStickX;
		                        velocity.Y = -leftStickY;
		                        // The stick vector, with Y flipped, is normalized and scaled so
		                        // launch speed is 14 at any tilt; stick (0.6, 0.8) gives (8.4,
		                        // -11.2). A centred stick has zero length, and XNA's Normalize
		                        // turns that into NaN, which the checks below set back to 0.
		                        velocity.Normalize();
		                        velocity.X = velocity.X * 14;
		                        velocity.Y = velocity.Y * 14;
		
		
		                        if (float.IsNaN(velocity.X))
		                        {
		                            velocity.X = 0;
		                        }
		                        if (float.IsNaN(velocity.Y))
		                        {
		                            velocity.Y = 0;
		                        }
		
		                        hitConfirm = false;
		
		                        if (leftStickX > 0.05f)
		                        {
		                            facingLeft = false;
		                        }
		                        if (leftStickX < -0.05f)
		                        {
		                            facingLeft = true;
		                        }
		                        currentAnimation = 381;
		                        acting = true;
		                        canCancel = false;
		                        ignoreGravity = true;
		                        loopAnimation = false;
		                        canCancel = true;
		                        // storedVelocity keeps a copy of the launch vector beside the live
		                        // velocity.
		                        storedVelocity = velocity;
		                                                
		                        break;
		
		
		                    case 2:
		                        Audio.PlayCue("swingMid");
		                        break;
		
		                    case 1:
		                        break;
		
		                    case 43:
		                        if(holdDash)
		                        {
		                            curActionFrame = 16;
		                            currentFrame = 16;
		                        }
		                        break;
		
		                    case 56:
		                        curActionFrame = 0;
		                        currentAction = 0;
		
		                        break;
		
		                    default:
		                        break;
		
		                }
		
		}

		/// <summary>
		/// Forward dash with the same launch as RexBackDash: speed 14 along the stick, NaN
		/// components zeroed for a centred stick, and facing taken from the stick. It differs in
		/// animation and cues, loops 20 back to 7 while dash is held, and ends at 29.
		/// </summary>
		public void RexDash()
		{
		
		                switch (curActionFrame)
		                {
		                    case 0:
		                        velocity.X = leftStickX;
		                        velocity.Y = -leftStickY;
		                        velocity.Normalize();
		                        velocity.X = velocity.X * 14;
		                        velocity.Y = velocity.Y * 14;
		
		
		                        if (float.IsNaN(velocity.X))
		                        {
		                            velocity.X = 0;
		                        }
		                        if (float.IsNaN(velocity.Y))
		                        {
		                            velocity.Y = 0;
		                        }
		
		                        hitConfirm = false;
		
		                        if (leftStickX > 0.05f)
		                        {
		                            facingLeft = false;
		                        }
		                        if (leftStickX < -0.05f)
		                        {
		                            facingLeft = true;
		                        }
		                        currentAnimation = 373;
		                        acting = true;
		                        canCancel = false;
		                        ignoreGravity = true;
		                        loopAnimation = false;
		                        canCancel = true;
		                        storedVelocity = velocity;
		
		                        // The voice cue plays only for subType 0; other subTypes get only
		                        // the dash cue at frame 2.
		                        if (subType == 0)
		                        {
		                            Audio.PlayCue("rexattack1");
		                        }
		
		                        break;
		
		
		                    case 2:
		                        Audio.PlayCue("dash");
		                        break;
		
		                    case 1:
		                        break;
		
		                    case 20:
		                        if(holdDash)
		                        {
		                            curActionFrame = 7;
		                            currentFrame = 7;
		                        }
		                        break;
		
		                    case 29:
		                        curActionFrame = 0;
		                        currentAction = 0;
		
		                        break;
		
		                    default:
		                        break;
		
		                }
		

		}
		
		/// <summary>
		/// Uppercut action that applies HitCancel(24) and boxAdjuster on every call. Frame 0 loads
		/// the attack, and frames 6 and 14 push forward by 5 and then 7, with 5 taken off
		/// velocity.Y at 14. The hit window is open from 19 to 22, and frame 40 ends the action.
		/// </summary>
		public void RexUpper()
		{
		
		HitCancel(24);
		
		
		
		                boxAdjuster = new Vector2(80, 10);
		
		
		                switch (curActionFrame)
		                {
		
		
		                        case 0:
		                        makeProjectile = true;
		                        spinAttack = true;
		                        wildDamage = true;
		                        attackBounce = true;
		                        attackSound = 6;
		                        attackPower.X = 7;
		                        attackPower.Y = -19;
		                        attackSpark = 3;
		                        NewRegistry();
		                        hitConfirm = false;
		                        hitPause = 5;
		                        attackDamage = 45;
		                        attackHoming = false;
		                        attackStun = 50;
		                        highAttack = true;
		                        powerAttack = true;
		                        canCancel = false;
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
		                        currentAnimation = 374;
		                        break;
		
		                        case 6:
		                        // Forward follows facing: facingLeft subtracts from velocity.X,
		                        // otherwise it adds.
		                        if (facingLeft)
		                            {
		                                velocity.X = velocity.X - 5;
		                            }
		                        else
		                            {
		                                velocity.X = velocity.X + 5;
		                            }
		
		
		
		
		                        break;
		
		
		
		
		
		                        case 10:
		
		                            if (subType == 0)
		                            {
		                                Audio.PlayCue("rexattack2");
		                            }
		
		                        break;
		
		
		                        case 14:
		                        Audio.PlayCue("swingMid");
		                            if (facingLeft)
		                            {
		                                velocity.X = velocity.X - 7;
		                            }
		                            else
		                            {
		                                velocity.X = velocity.X + 7;
		                            }
		
		                            velocity.Y = velocity.Y - 5;
		                        break;
		
		
		                        case 19:
		                        hitActive = true;
		                        break;
		
		                        case 23:
		                        hitActive = false;
		                        break;
		
		                        case 40:
		                        hitConfirm = false;
		                        canCancel = false;
		                        acting = false;
		                        currentAction = 0;
		                        curActionFrame = 0;
		                        break;
		
		
		
		                    }
		
		
		                
		
		}


		
		/// <summary>
		/// Explosion reversal that turns invisible at frame 0 and sets off LowExplosion2 at frames
		/// 5 and 9, with hitActive on from 7 to 10. At 19 it calls Poof and stops, and at 20 it
		/// becomes visible and ends. attackBox is copied from hitBox, and the 150 by 150
		/// boxAdjuster is set, on every call.
		/// </summary>
		public void RexBombReversal()
		{
		            attackBox = hitBox;
		            boxAdjuster = new Vector2(150, 150);
		            
		
		                switch (curActionFrame)
		                {
		
		                    case 0:
		                        // invisible is cleared only by case 20 in this method.
		                        invisible = true;
		                        attackBox = hitBox;
		                        makeProjectile = true;
		                        spinAttack = false;
		                        attackStun = 45;
		                        wildDamage = false;
		                        attackBounce = true;
		                        attackSound = 3;
		                        attackPower.X = 15;
		                        attackPower.Y = -15;
		                        NewRegistry();
		                        hitConfirm = false;
		                        hitPause = 0;
		                        attackDamage = 40;
		                        attackHoming = false;
		                        highAttack = false;
		                        powerAttack = true;
		                        canCancel = false;
		                        variaSmash = true;
		
		                        if (leftStickX > 0.05f)
		                        {
		                            facingLeft = false;
		                        }
		                        if (leftStickX < -0.05f)
		                        {
		                            facingLeft = true;
		                        }
		                        ignoreGravity = true;
		                        ignoreFriction = true;
		                        DampenAscent();
		                        hitActive = false;
		                        ethereal = false;
		              
		                        break;
		
		
		                        case 1:
		                
		                        break;
		
		
		
		                        case 5:
		                        LowExplosion2();
		                        Audio.PlayCue("explosion2");
		                        break;
		
		
		                        case 7:
		                        hitActive = true;
		                        break;
		
		                        case 9:
		                        LowExplosion2();
		                        break;
		
		
		                        case 11:
		                        hitActive = false;
		                        break;
		                   
		                   	
		                   	  case 19:
				              Poof();
				              ethereal = false;
		        		      // Multiplying by 0 stops all motion before the reappearance at frame
		        		      // 20.
		        		      velocity = velocity * 0;
		                   	  break;
		
		
		                        case 20:
		                        invisible = false;
		                        curActionFrame = 0;
		                        currentAction = 0;
		                        break;
		
		                        default:
		                        break;
		
		                    }
		
		
		                
		

		}
		
		/// <summary>
		/// Has an empty body, so a call leaves all state unchanged.
		/// </summary>
		public void RexCloneExplode()
		{
		}

		
		/// <summary>
		/// Dive action: before frame 13, velocity.Y gains 4 per frame up to 18, and each call adds
		/// 3 × leftStickX to velocity.X. From frame 5 to 13 it calls SmashDust and, once arial is
		/// false, jumps to the landing at frame 14. hitActive is set at 6 and cleared at 17.
		/// Holding jump at frame 13 while arial is still true restarts the dive from frame 0.
		/// </summary>
		public void RexDive()
		{
			
		HitCancel(6);
		
		if (curActionFrame < 13)
		{
		    // Starting from 0, velocity.Y runs 4, 8, 12, 16, then the cap holds it at 18.
		    velocity.Y = velocity.Y + 4;
		}
		
		if (velocity.Y > 18)
		{
		    velocity.Y = 18;
		}
		
		velocity.X = velocity.X + (leftStickX * 3);
		
		if (curActionFrame > 4 && curActionFrame < 14)
		{
		    // The jump to 14 happens before the switch, so case 14 runs in the same call and
		    // handles the landing at once.
		    if (arial == false)
		    {
		        curActionFrame = 14;
		    }
		
		
		    SmashDust();
		}
		
		NewImage(13);
		
		switch (curActionFrame)
		{
		    case 0: /* Inititialize The Attack */
		        makeProjectile = true;
		        spinAttack = false;
		        wildDamage = false;
		        attackBounce = true;
		        attackSound = 3;
		        attackPower.X = 10;
		        attackPower.Y = 10;
		        attackSpark = 1;
		        NewRegistry();
		        hitConfirm = false;
		        hitPause = 5;
		        attackDamage = 30;
		        acting = true;
		        attackHoming = false;
		        highAttack = false;
		        powerAttack = true;
		        canCancel = false;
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
		        currentAnimation = 375;
		        ignoreTerminal = true;
		        attackStun = 30;
		        attackSlam = true;
		        break;
		
		    case 4:

		        if (subType == 0)
		        {
		            Audio.PlayCue("rexattack2");
		        }

		        break;


		    case 13:
		        // Restarting from 0 re-runs the setup, including NewRegistry, so another dive
		        // follows without touching down.
		        if (arial == true && holdJump == true)
		        {
		            curActionFrame = 0;
		            currentFrame = 0;
		        }

		        break;
		
		    case 14:
		        
		        if (arial == false)
		        {
		            HeavyLanding();
		        }
		
		        // A hit or a landing sets velocity.Y to -5, the opposite sign to the dive.
		        if (hitConfirm == true || arial == false)
		        {
		        
		                velocity.Y = -5;
		          
		        }
		      
		        break;
		
		
		    case 6:
		        hitActive = true;
		        break;
		
		    case 15:
		    case 16:
		
		        break;
		
		    case 17:
		        hitActive = false;
		        break;
		
		    case 22:
		        hitConfirm = false;
		        canCancel = false;
		        acting = false;
		        currentAction = 0;
		        curActionFrame = 0;
		        break;
		
		
		}
		

		}

		
		/// <summary>
		/// Kunai routine that forces currentFrame to 0 on every call. Frame 0 places it at the
		/// owner's hitbox edge with a random throw that has negative velocity.Y. Up to frame 159 it
		/// slows while spinning; from 160 it turns toward attackTarget and speeds up, and it can
		/// hit from 170. A hit, a collision, a NaN velocity or passing frame 300 stops it and sets
		/// currentAction to 99.
		/// </summary>
		public void HomingKunai()
		{
			currentFrame = 0;

		    if (curActionFrame == 0)
		    {

		        hitConfirm = false;
		        attackSound = 7;
		        currentAnimation = 205;
		        position = Game1.GetActorPosition(owner);

		        // The spawn edge follows the owner's facing: Left when GetActorFacing is true,
		        // Right otherwise. 25 units are then taken off Y.
		        if (Game1.GetActorFacing(owner) == true)
		        {
		            position.X = Game1.GetActorHitBox(owner).Left;
		        }
		        else
		        {
		            position.X = Game1.GetActorHitBox(owner).Right;
		        }

		        attackStun = 10;
		        hitQuantity = 1;

		        // highAttack is false only when GetRandomInt(0, 2) returns 1, so each kunai gets
		        // its own random choice.
		        if (Rand.GetRandomInt(0, 2) == 1)
		        {
		            highAttack = false;
		        }
		        else
		        {
		            highAttack = true;
		        }
		        attackPower.X = 0;
		        attackPower.Y = 0;
		        hitActive = true;
		        NewRegistry();
		        position.Y = position.Y - 25;

		        velocity.X = Rand.GetRandomFloat(-20f, 20);
		        velocity.Y = Rand.GetRandomFloat(-20f, -10);
		        ignoreFriction = true;
		        ignoreGravity = true;
		        attackDamage = 5;
		        powerAttack = false;
		        attackBounce = false;
		        hitActive = false;
		    }

		    if (curActionFrame == 60)
		    {
		        // Staggers launches by index. A kunai with index % 3 of 2 jumps to 160 and starts
		        // homing at once; one with 1 jumps to 110 and waits 50 more frames; one with 0
		        // waits 100.
		        if (index % 3 == 1)
		        {
		            curActionFrame = curActionFrame + 50;
		        }

		        if (index % 3 == 2)
		        {
		            curActionFrame = curActionFrame + 100;
		        }
		    }

		
		    if (curActionFrame < 160)
		    {
		        // Keeping 94% per frame roughly halves the speed every 11 frames.
		        velocity = velocity * 0.94f;
		    }
		    else
		    {
		        if (curActionFrame < 170)
		        {

		            // Frames 160 to 169 re-aim at the target on each call with speed (frame - 160)
		            // × 1.3 before the × 1.1 below. Frame 165 gives 6.5 × 1.1 = 7.15; at 160 the
		            // speed is 0.
		            velocity = Game1.GetActorPosition(attackTarget) - position;
		            velocity.Normalize();

		            velocity = velocity * ((curActionFrame - 160) * 1.3f);

		        }

		        if (curActionFrame == 170)
		        {
		            velocity = velocity * 1f;
		        }

		        // From 170 the direction is no longer reset, so speed grows by 10% a frame; ten
		        // frames multiply it by about 2.6.
		        velocity = velocity * 1.1f;
		              NewSpark(195);

		    }

		    if (curActionFrame == 170)
		    {
		        hitActive = true;
		    }


		    // A target exactly on the kunai gives a zero vector, which Normalize turns into NaN.
		    // The component is zeroed and treated as a collision, and curActionFrame 7 makes the
		    // check below stop the kunai in the same call.
		    if (float.IsNaN(velocity.X))
		    {
		        velocity.X = 0;
		        collision = true;
		        curActionFrame = 7;
		    }
		    if (float.IsNaN(velocity.Y))
		    {
		        velocity.Y = 0;
		        collision = true;
		        curActionFrame = 7;
		    }

		    if (hitConfirm == true || curActionFrame > 300 || collision == true)
		    {
		        // Frames 0 to 6 ignore hits and collisions by clearing the flags, so contact right
		        // at spawn does not end the kunai.
		        if (curActionFrame > 6)
		        {
		            Audio.PlayCue("footstep");
		            hitActive = false;
		            velocity = velocity * 0;
		            curActionFrame = 0;
		            currentAction = 99;
		        }
		        else
		        {
		            collision = false;
		            hitConfirm = false;
		        }
		    }
		    else
		    {
		        if (curActionFrame > 160)
		        {
		            // The angle is measured from the negative Y axis: acos(-vy / |v|) gives 0 for
		            // (0, -5) and π/2 for (5, 0). It is negated when velocity.X is negative, so
		            // rotation follows the direction of travel.
		            rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
		            if (velocity.X < 0)
		            {
		                rotation = rotation * -1;
		            }
		        }
		        else
		        {
		            // Until homing begins, the kunai spins 0.3 radians per frame.
		            rotation = rotation + 0.3f;
		        }
		    }
		}

		/// <summary>
		/// Toss action: on frames 3 to 9, holding B makes one GetNewObject(15, …) per frame, and
		/// holding dash makes two GetNewObject(14, …) per frame, so a full hold yields up to 7 and
		/// 14. Frame 6 recoils against facing, frame 18 restores gravity, and frame 24 ends the
		/// action.
		/// </summary>
		public void RexToss()
		{
			HitCancel(24);
			// canCancel is set true on every call, so only frames 0 and 24, whose cases set it
			// false after this line, end the call with it false.
			canCancel = true;
			
		   if (curActionFrame > 2 && curActionFrame < 10)
		        {
		            if (holdB == true)
		            {
		                Game1.GetNewObject(15, 0, position, team, index, 103, (short)14, (short)5, -1);
		
		            
		            }
		
		            if(holdDash == true)
		            {
		               Game1.GetNewObject(14, 0, position, team, index, 106 , 14, 5, -1);
		               Game1.GetNewObject(14, 0, position, team, index, 106 , 14, 5, -1);
		            }
		        }
		
		
		        switch (curActionFrame)
		        {
		            case 0:
		                makeProjectile = true;
		                spinAttack = true;
		                wildDamage = true;
		                attackBounce = true;
		                attackSound = 5;
		                attackPower.X = 0;
		                attackSpark = 3;
		                NewRegistry();
		                hitConfirm = false;
		                hitPause = 1;
		                attackDamage = 1;
		                attackHoming = false;
		                highAttack = false;
		                powerAttack = false;
		                canCancel = false;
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
		                currentAnimation = 376;
		
		
		                break;
		
		
		            case 2:
		                Audio.PlayCue("swingQuick");
		                if (subType == 0)
		                {
		                    Audio.PlayCue("rexattack1");
		                }
		                break;
		
		
		            // Pushes velocity.X against facing by 4 and takes 3 off velocity.Y; facingLeft
		            // adds rather than subtracts.
		            case 6:
		                if (facingLeft)
		                {
		                    velocity.X = velocity.X + 4;
		                }
		                else
		                {
		                    velocity.X = velocity.X - 4;
		                }
		                velocity.Y = velocity.Y - 3;
		                Audio.PlayCue("arrowswish");
		
		                break;
				
				case 18:
				    ignoreGravity = false;
				    break;
		
		
		            case 24:
		                hitConfirm = false;
		                canCancel = false;
		                acting = false;
		                currentAction = 0;
		                curActionFrame = 0;
		                break;
		
		        }
		

		}

		/// <summary>
		/// Picks a destination on the edge of currentBounds away from the current position's side,
		/// at a random Y between the top and the vertical centre.
		/// </summary>
		public void GetRoadrunnerPosition()
		{
		    if(position.X < Game1.currentBounds.Center.X)
		    {
		        attackPosition.X = Game1.currentBounds.Right;
		    }
		    else
		    {
		        attackPosition.X = Game1.currentBounds.Left;
		    }
		    attackPosition.Y = Rand.GetRandomFloat(Game1.currentBounds.Top, Game1.currentBounds.Center.Y);
		}

		/// <summary>
		/// Job step that picks a destination with GetRoadrunnerPosition on frame 0 and sets the
		/// input. It reverses leftStickY after StickPosition on every call, and at frame 90 it
		/// chains into job 186 with jobFrame -1.
		/// </summary>
		public void RoadJump()
		{
		    StickPosition();
		    leftStickY = leftStickY * -1;
		
		switch (jobFrame)
		{
		    case 0:
		        GetRoadrunnerPosition();
		        canCancel = true;
		        currentInput.X = 4;
		        currentInput.Y = 5;
		        break;
		
		    case 90:
		        jobFrame = -1;
		        currentJob = 186;
		        break;
		}
		

		}

		/// <summary>
		/// Spinning throw job. Frame 40 sets velocity.Y to -4 and sets the input. On frames 41 to
		/// 69 it rotates storedVelocity, writes its negated unit components to the stick, and holds
		/// X and Y. Frame 130 ends the job without setting chargeTime.
		/// </summary>
		public void RoadCenterThrow2()
		{
		

		    if (jobFrame > 40 && jobFrame < 70)
		    {

		        StickTarget();

		        // The rotation angle grows by 0.75 radians per frame from -0.3 at frame 41, giving
		        // 0.45 at 42 and 1.2 at 43; StickTarget runs first on each of these frames.
		        Matrix rotationMatrix = Matrix.CreateRotationZ((jobFrame - 41) * 0.75f - 0.3f);
		        storedVelocity = Vector2.Transform(storedVelocity, rotationMatrix);

		        storedVelocity.Normalize();
		        // The stick gets the negated unit vector, so the pressed direction points opposite
		        // to storedVelocity after the turn.
		        leftStickX = storedVelocity.X * -1;
		        leftStickY = storedVelocity.Y * -1;

		        holdX = true;
		        holdY = true;
		    }

		        switch (jobFrame)
		        {
		            case 40:
		                velocity.Y = velocity.Y * 0.6f;
		                velocity.Y = -4;
		                currentInput.X = 1;
		                currentInput.Y = 5;
		                FaceTarget();
		                break;

		            case 55:
		                FaceTarget();
		                break;

		            case 70:
		                FaceTarget();
		                break;

		            case 130:
		                currentJob = 0;
		                jobFrame = 0;
		                break;
		        }

		
		}




}
}
