/*
 * Holds the frame scripts for one fighter's moves, one method per move, each run against the
 * shared action state of the partial GameObject class. Every call first re-asserts the move's
 * action number and per-call effects, then switches on curActionFrame so that frame 0 loads the
 * attack settings and later frame numbers open and close the hitbox (hitActive), play cues, push
 * velocity, and finally clear acting and reset currentAction to 0. Variants branch on subType, and
 * several moves read held buttons or AI to loop, extend or change the move. Moves that rewind
 * curActionFrame move currentFrame back by the same amount in most cases. Facing is taken from the
 * stick at frame 0 with a dead zone of 0.05, so a centred stick keeps the old facing.
 */
using System;

namespace Aces_Wild_Proto
{
	internal partial class GameObject
	{
		public void SamsStampede()
		{
			// These assignments run on every call, not just frame 0, so they are re-applied on
			// each frame of the move.
			hitQuantity = 1;
			attackSound = 3;
			acting = true;
			currentAction = 74;
			switch (curActionFrame)
			{
				case 0:
					currentAnimation = 75;
					attackSpark = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 0;
					attackDamage = 20f;
					attackBounce = false;
					attackHoming = false;
					powerAttack = false;
					highAttack = false;
					// Knockback is zeroed here because frame 19 adds to it; starting from zero,
					// the hit launches at (40, -8) when facing right.
					attackPower.X = 0f;
					attackPower.Y = 0f;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					return;
				// The lunge adds 15 to the current horizontal speed rather than setting it. The
				// hitbox stays off until frame 19, so the active window is frames 19 to 22.
				case 16:
					if (facingLeft)
					{
						velocity.X -= 15f;
					}
					else
					{
						velocity.X += 15f;
					}
					hitActive = false;
					return;
				case 19:
					powerAttack = true;
					attackSlam = true;
					hitActive = true;
					attackStun = 50;
					attackPower.X += 40f;
					attackPower.Y += -8f;
					return;
				case 23:
					hitActive = false;
					return;
				case 49:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					return;
			}
		}
		public void SamsChop()
		{
			attackSound = 6;
			acting = true;
			currentAction = 75;
			hitQuantity = 1;
			HitCancel(32);
			// On frames 9 to 18 the stick adds steering to horizontal speed, for example 1.05 per
			// call at full tilt.
			if (curActionFrame > 8 && curActionFrame < 19)
			{
				velocity.X += leftStickX * 1.05f;
			}
			if (curActionFrame > 14 && curActionFrame < 19)
			{
				// Fall speed is set from skillTimer, not from the frame. With skillTimer at 16
				// this gives 28 + 2 × 0.6 = 29.2.
				velocity.Y = 28 + (skillTimer - 14) * 0.6f;
			}
			// skillFlag is cleared at frame 0, so the landing sparks and the two cues play at most
			// once per use, on the first grounded call between frames 16 and 19.
			if (!arial && curActionFrame > 15 && curActionFrame < 20 && !skillFlag)
			{
				SparkTest(218, 34);
				skillFlag = true;
				Audio.PlayCue("clash1");
				Audio.PlayCue("slam");
			}
			if (curActionFrame > 14 && curActionFrame < 21)
			{
				SparkTest(226, 1);
			}
			switch (curActionFrame)
			{
				case 0:
					ignoreTerminal = true;
					currentAnimation = 76;
					hitQuantity = 1;
					skillFlag = false;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 60;
					attackDamage = 20f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					highAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					// The small upward nudge before the dive at frame 12 adds 28 to downward
					// speed.
					velocity.Y -= 5f;
					wildDamage = true;
					variaSmash = false;
					attackSpark = 6;
					return;
				case 1:
					Audio.PlayCue("geneattack2");
					return;
				case 12:
					velocity.Y += 28f;
					hitActive = true;
					spinAttack = true;
					attackPower.X = 0f;
					attackPower.Y = 16f;
					// Variant 1 adds a small sideways push of 4 to the otherwise straight-down
					// knockback of 16.
					if (subType == 1)
					{
						attackPower.X = 4f;
					}
					return;
				case 17:
					// In the air, holding Y or B undoes one frame of progress on both counters.
					// The move stays on frame 17 with the hitbox live, and the fall speed set
					// above is re-applied, until the player lands or lets go.
					if (arial && (holdY || holdB))
					{
						curActionFrame--;
						currentFrame--;
						return;
					}
					return;
				case 19:
					hitActive = false;
					return;
				case 40:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					return;
			}
		}
		public void SamsPitch()
		{
			attackSound = 6;
			acting = true;
			currentAction = 79;
			hitQuantity = 1;
			// Both box offsets are reset to -10 on every call, whatever earlier code left in
			// boxAdjuster.
			boxAdjuster.X = -10f;
			boxAdjuster.Y = -10f;
			switch (curActionFrame)
			{
				case 0:
					currentAnimation = 74;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 60;
					// Variant 1 keeps the same launch but stuns for 15 instead of 60. Damage is 0
					// in both variants.
					if (subType == 1)
					{
						attackStun = 15;
					}
					attackDamage = 0f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					highAttack = true;
					canCancel = false;
					spinAttack = true;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					variaSmash = true;
					// The opening hop is set outright, for example (10, -13) facing right,
					// replacing any speed the fighter carried in.
					velocity.Y = -13f;
					if (facingLeft)
					{
						velocity.X = -10f;
					}
					else
					{
						velocity.X = 10f;
					}
					wildDamage = true;
					makeProjectile = false;
					break;
				case 22:
					Audio.PlayCue("geneattack2");
					break;
				case 24:
					Audio.PlayCue("swingMid");
					break;
				case 25:
					// Invincibility covers frames 25 to 31. Frame 32 turns it off as the hitbox
					// opens, and frames 50 and 56 clear it again.
					invincible = true;
					break;
				case 32:
					SparkTest(248, 24);
					attackPower.X = 20f;
					hitActive = true;
					invincible = false;
					break;
				case 44:
					hitActive = false;
					break;
				case 50:
					invincible = false;
					break;
				case 56:
					invincible = false;
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					break;
			}
		}
		public void SamsLeapGorilla()
		{
			if (curActionFrame < 3)
			{
				NewSpark(147);
				NewSpark(147);
				NewSpark(147);
			}
			if (curActionFrame < 25)
			{
				NewSpark(149);
			}
			// Adds 0.42 to vertical speed on each call. From frame 39 on, the fixed fall speed set
			// below replaces it.
			velocity.Y += 0.42f;
			// A confirmed hit allows cancelling at any point in the move.
			if (hitConfirm)
			{
				canCancel = true;
			}
			if (!arial && curActionFrame > 38 && !skillFlag)
			{
				SparkTest(218, 34);
				skillFlag = true;
				Audio.PlayCue("clash1");
				Audio.PlayCue("slam");
			}
			if (curActionFrame > 40 && curActionFrame < 52 && arial)
			{
				SparkTest(226, 1);
			}
			attackSound = 6;
			acting = true;
			currentAction = 81;
			hitQuantity = 1;
			// From frame 39 on, vertical speed is forced to 34 before the switch. Frame 39 then
			// adds 36, so that single call moves at 70 and later calls drop back to 34.
			if (curActionFrame > 38)
			{
				velocity.Y = 34f;
			}
			switch (curActionFrame)
			{
				case 0:
					skillFlag = false;
					ignoreTerminal = true;
					currentAnimation = 86;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 52;
					attackDamage = 55f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					highAttack = false;
					canCancel = false;
					spinAttack = true;
					hitBounce = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					SparkTest(148, 5);
					return;
				case 2:
					SparkTest(152, 30);
					return;
				case 4:
					velocity.Y -= 24f;
					return;
				case 18:
					Audio.PlayCue("geneattack2");
					return;
				case 38:
					attackPower.X = 1f;
					attackPower.Y = -13f;
					hitActive = true;
					return;
				case 39:
					velocity.Y += 36f;
					return;
				case 52:
					hitActive = false;
					return;
				case 81:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					return;
			}
		}
		public void SamsLift()
		{
			HitCancel(28);
			attackSound = 6;
			acting = true;
			currentAction = 80;
			hitQuantity = 1;
			// Box width follows horizontal speed and the box is pushed back by twice that speed.
			// Variant 0 then replaces the whole offset with a fixed (40, 30) on every call.
			boxAdjuster.X = Math.Abs(velocity.X);
			boxPusher.X = -velocity.X * 2f;
			// Variant 1 calls NewRegistry again on frames 22, 24 and 26, while the hitbox is
			// active from frame 20.
			if (subType == 1 && curActionFrame > 20 && curActionFrame < 28 && curActionFrame % 2 == 0)
			{
				NewRegistry();
			}
			if (subType == 0)
			{
				boxAdjuster = new Microsoft.Xna.Framework.Vector2(40f, 30f);
			}
			switch (curActionFrame)
			{
				case 0:
					currentAnimation = 69;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					if (subType == 0)
					{
						hitPause = 8;
					}
					else
					{
						hitPause = 2;
					}
					attackStun = 40;
					attackDamage = 25f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					attackPower.X = 5f;
					attackPower.Y = -10f;
					if (AI > 4)
					{
						powerAttack = true;
						attackPower.X = 5f;
					}
					highAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					if (facingLeft)
					{
						velocity.X -= 5f;
					}
					else
					{
						velocity.X += 5f;
					}
					// The push is added before halving. Starting at rest and facing right,
					// velocity.X goes 0 → 5 → 2.5, and any vertical speed is halved as well.
					velocity *= 0.5f;
					ignoreGravity = false;
					if (subType == 1)
					{
						ignoreGravity = true;
					}
					// Variant 1 turns the lift into a floating rapid attack: lighter stun, no
					// bounce, no gravity, and a further 0.6 cut to vertical speed.
					if (subType == 1)
					{
						rapidAttack = true;
						powerAttack = false;
						velocity.Y *= 0.6f;
						ComboMove();
						ignoreGravity = true;
						attackBounce = false;
						spinAttack = true;
						attackStun = 18;
					}
					spinAttack = true;
					return;
				case 7:
					Audio.PlayCue("geneattack2");
					return;
				case 8:
					if (facingLeft)
					{
						velocity.X -= 21f;
					}
					else
					{
						velocity.X += 21f;
					}
					Audio.PlayCue("swingMid");
					return;
				case 20:
					hitActive = true;
					return;
				// Variant 1 calls HitComboMove when the hitbox closes. Variant 0 instead restores
				// gravity, which its frame-0 setup had already left on.
				case 28:
					if (subType == 1)
					{
						HitComboMove();
					}
					else
					{
						ignoreGravity = false;
					}
					hitActive = false;
					return;
				case 58:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					return;
			}
		}
		public void SamsDash()
		{
			attackSound = 6;
			// From frame 3 on, variant 1 rebuilds velocity from storedVelocity on every call and
			// adds stick steering of up to 7 per axis. This discards the ±5 facing kick given at
			// frame 0.
			if (subType == 1 && curActionFrame > 2)
			{
				velocity = storedVelocity;
				velocity.X += leftStickX * 7f;
				velocity.Y += -leftStickY * 7f;
			}
			acting = true;
			currentAction = 90;
			hitQuantity = 1;
			// Sparks taper off: 15 − curActionFrame here, so 15 on frame 0 and none from frame 15.
			// Together with the two calls below, frame 0 emits 15 + 1 + 13 = 29.
			for (int i = curActionFrame; i < 15; i++)
			{
				NewSpark(154);
			}
			if (curActionFrame < 26)
			{
				NewSpark(154);
			}
			if (curActionFrame < 8)
			{
				for (int i = curActionFrame; i < 13; i++)
				{
					NewSpark(112);
				}
			}
			if (skillTimer < 12 && subType == 0)
			{
				storedVelocity *= 1.03f;
			}
			HomingDash();
			switch (curActionFrame)
			{
				case 0:
					currentAnimation = 71;
					Audio.PlayCue("dash");
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 8;
					attackStun = 30;
					attackDamage = 15f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = false;
					highAttack = true;
					canCancel = false;
					velocity.X = leftStickX;
					velocity.Y = -leftStickY;
					// A centred stick gives a zero vector, whose normalization produces NaN
					// components. The two checks below turn those into 0, so a neutral dash relies
					// only on the ±5 facing kick.
					velocity.Normalize();
					if (subType == 0)
					{
						// At full right stick, variant 0 gives 12.7. The +5 kick below brings
						// velocity.X to 17.7, but storedVelocity keeps the 12.7.
						velocity *= 12.7f;
					}
					else
					{
						velocity *= 11f;
					}
					if (float.IsNaN(velocity.X))
					{
						velocity.X = 0f;
					}
					if (float.IsNaN(velocity.Y))
					{
						velocity.Y = 0f;
					}
					storedVelocity = velocity;
					hitConfirm = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					if (facingLeft)
					{
						velocity.X -= 5f;
					}
					else
					{
						velocity.X += 5f;
					}
					dashes = 0;
					StartHomingDash();
					return;
				case 2:
					canCancel = true;
					return;
				case 25:
					// Holding dash in variant 0 steps both counters back 8 frames, repeating
					// frames 17 to 25 for as long as the button stays down.
					if (holdDash && subType == 0)
					{
						curActionFrame -= 8;
						currentFrame -= 8;
					}
					// Variant 1 pays Wild for each repeat, at a cost of 35 / (skillTimer × 0.4).
					// With skillTimer at 25 that is 3.5. If skillTimer is 0 the cost is infinite
					// and the check fails.
					if (holdDash && Wild >= 35f / (skillTimer * 0.4f) && subType == 1)
					{
						Wild -= 35f / (skillTimer * 0.4f);
						curActionFrame -= 8;
						currentFrame -= 8;
						return;
					}
					return;
				case 34:
					if (subType == 1)
					{
						velocity.Y *= 0.35f;
					}
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					return;
			}
		}
		public void SamsonJump()
		{
			// Air steering by moveRate is allowed only while wallDown is under 4.
			if (wallDown < 4)
			{
				velocity.X += leftStickX * moveRate;
			}
			// Holding jump adds −1 of lift per call on frames 0 to 6. Frame 2 then sets vertical
			// speed to −12, so only frames 3 to 6 add to the jump.
			if (curActionFrame < 7 && holdJump)
			{
				velocity.Y -= 1f;
			}
			if (curActionFrame < 3)
			{
				NewSpark(147);
				NewSpark(147);
				NewSpark(147);
			}
			if (curActionFrame < 25)
			{
				NewSpark(149);
			}
			switch (curActionFrame)
			{
				case 0:
					SparkTest(148, 5);
					currentAnimation = 386;
					acting = true;
					currentAction = 292;
					loopAnimation = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					// A wall jump pushes away from the wall: collideSide 9 sends the fighter right
					// and 3 sends it left. Frame 2 strengthens this push to ±10 and clears
					// collideSide.
					if (wallDown > 0)
					{
						if (collideSide == 9)
						{
							velocity.X = 7f;
						}
						if (collideSide == 3)
						{
							velocity.X = -7f;
							return;
						}
					}
					break;
				case 2:
					if (wallDown > 0)
					{
						if (collideSide == 9)
						{
							velocity.X = 10f;
						}
						if (collideSide == 3)
						{
							velocity.X = -10f;
						}
						velocity.Y += 1f;
						collideSide = 0;
					}
					velocity.Y = -12f;
					return;
				case 4:
					jumps = 0;
					velocity.X += leftStickX * 3f;
					return;
				case 10:
					canCancel = true;
					return;
				// The jump ends by resetting currentAction and curActionFrame only. acting and
				// canCancel keep whatever values they had.
				case 32:
					currentAction = 0;
					curActionFrame = 0;
					return;
				default:
					return;
			}
		}
		public void SamsBackdash()
		{
			// For a fighter steering while skillTimer is under 15, the stick adds 0.9 × moveRate
			// horizontally and 0.5 × moveRate vertically per call.
			if (skillTimer < 15)
			{
				velocity.X += leftStickX * moveRate * 0.9f;
				velocity.Y -= leftStickY * moveRate * 0.5f;
			}
			// An afterimage is made on frames 1, 4, 7 and so on up to 25.
			if (curActionFrame % 3 == 1 && curActionFrame < 26)
			{
				NewImage(0);
			}
			pushBack *= 0.7f;
			if (curActionFrame > 15)
			{
				velocity *= 0.94f;
			}
			// Once past frame 10, the counters are stepped back on every call until skillTimer
			// reaches 22, which holds the dodge on frame 10.
			if (curActionFrame > 10 && skillTimer < 22)
			{
				curActionFrame--;
				currentFrame--;
			}
			switch (curActionFrame)
			{
				case 0:
					dodgeDecay += 1f;
					currentAnimation = 68;
					acting = true;
					currentAction = 91;
					dodging = true;
					// The facing test is reversed here, so the fighter faces away from the
					// direction of travel.
					if (leftStickX > 0.05f)
					{
						facingLeft = true;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = false;
					}
					// At full stick (1, 1) the dodge starts at (12, −9). The 0.6 factor below then
					// lowers the vertical part to −5.4.
					velocity.X = leftStickX * 12f;
					velocity.Y = -leftStickY * 9f;
					// Variant 1 dodges invincible and weightless. Frame 12 restores gravity, and
					// frame 20 clears invincible.
					if (subType == 1)
					{
						invincible = true;
						ignoreGravity = true;
					}
					velocity.Y *= 0.6f;
					dodges = 0f;
					dodged = false;
					canCancel = false;
					Audio.PlayCue("geneattack1");
					return;
				case 4:
					if (subType == 0)
					{
						canCancel = true;
						return;
					}
					return;
				case 12:
					ignoreGravity = false;
					DampenAscent();
					return;
				case 19:
					canCancel = true;
					FinishCrashDodge();
					return;
				case 20:
					dodging = false;
					invincible = false;
					currentAction = 0;
					curActionFrame = 0;
					return;
				default:
					return;
			}
		}
		public void SamsFrog()
		{
			attackSound = 6;
			acting = true;
			currentAction = 82;
			hitQuantity = 1;
			HitCancel(24);
			if (subType == 0)
			{
				boxAdjuster = new Microsoft.Xna.Framework.Vector2(40f, 30f);
			}
			if (subType == 1)
			{
				// The box grows with Wild + POW. For example, Wild + POW = 40 gives 30 + 40 × 0.25
				// = 40 on each side.
				boxAdjuster = new Microsoft.Xna.Framework.Vector2(30f + (Wild + POW) * 0.25f, 30f + (Wild + POW) * 0.25f);
			}
			if (curActionFrame > 11 && curActionFrame < 28)
			{
				NewSpark(262);
			}
			switch (curActionFrame)
			{
				case 0:
					wildDamage = true;
					currentAnimation = 83;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 10;
					attackStun = 30;
					attackDamage = 40f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					highAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					if (facingLeft)
					{
						velocity.X -= 5f;
					}
					else
					{
						velocity.X += 5f;
					}
					// For AI above 4, the kick is doubled here and then tripled at frame 1.
					// Starting at rest, velocity.X goes 5 → 10 → 30.
					if (AI > 4)
					{
						velocity.X *= 2f;
					}
					ignoreFriction = false;
					velocity.Y = -7f;
					makeProjectile = true;
					return;
				case 1:
					if (AI > 4)
					{
						velocity.X *= 3f;
					}
					return;
				case 7:
					Audio.PlayCue("geneattack2");
					return;
				case 8:
					if (facingLeft)
					{
						velocity.X -= 4f;
					}
					else
					{
						velocity.X += 4f;
					}
					Audio.PlayCue("swingMid");
					return;
				case 11:
					Charge();
					return;
				case 16:
					hitActive = true;
					attackPower.X = 19f;
					attackPower.Y = 15f;
					if (subType == 1)
					{
						attackPower.X = 20f;
						attackPower.Y = 15f;
						attackStun = 40;
						return;
					}
					return;
				case 20:
					hitActive = false;
					return;
				// This move ends with canCancel left true.
				case 44:
					hitConfirm = false;
					canCancel = true;
					acting = false;
					currentAction = 0;
					return;
			}
		}
		public void SamsDevil()
		{
			attackSound = 5;
			acting = true;
			currentAction = 83;
			hitQuantity = 1;
			HitCancel(17);
			switch (curActionFrame)
			{
				case 0:
					if (subType == 1)
					{
						rapidAttack = true;
					}
					currentAnimation = 80;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 2;
					attackStun = 27;
					attackDamage = 20f;
					attackBounce = false;
					attackHoming = false;
					powerAttack = false;
					highAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					// Holding dash keeps the current horizontal speed. Otherwise the fighter is
					// set to move at 6 in its facing direction.
					if (!holdDash)
					{
						if (facingLeft)
						{
							velocity.X = -6f;
						}
						else
						{
							velocity.X = 6f;
						}
					}
					if (subType == 1)
					{
						velocity.Y *= 0.5f;
						ComboMove();
						ignoreGravity = true;
					}
					attackSpark = 5;
					return;
				case 3:
					Audio.PlayCue("geneattack1");
					return;
				case 4:
					Audio.PlayCue("swingQuick");
					return;
				case 8:
					// Only when AI is exactly 5 and X is held does this spawn an object through
					// Game1.GetNewObject. The hitbox opens on the same frame either way.
					if (holdX && AI == 5)
					{
						Game1.GetNewObject(53, 0, position, team, index, 255, 14, 5, eventOrigin);
					}
					hitActive = true;
					attackPower.X = 10f;
					attackPower.Y = -7f;
					return;
				case 12:
					hitActive = false;
					if (subType == 1)
					{
						HitComboMove();
						return;
					}
					break;
				case 35:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					break;
				default:
					return;
			}
		}
		public void SamsCadilac()
		{
			attackSound = 2;
			// After frame 12, velocity is pinned on every call to a 45° rise of 15 per axis in the
			// facing direction.
			if (curActionFrame > 12)
			{
				if (facingLeft)
				{
					velocity.X = -15f;
				}
				else
				{
					velocity.X = 15f;
				}
				velocity.Y = -15f;
			}
			acting = true;
			currentAction = 89;
			hitQuantity = 1;
			switch (curActionFrame)
			{
				case 0:
					attackSpark = 1;
					currentAnimation = 84;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 60;
					attackDamage = 0f;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					highAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					if (facingLeft)
					{
						velocity.X = -5f;
						return;
					}
					velocity.X = 5f;
					return;
				case 16:
					hitActive = true;
					attackPower.X = 6f;
					attackPower.Y = -12f;
					return;
				case 20:
					// Here a cancel is granted only if the hit has connected.
					if (hitConfirm)
					{
						canCancel = true;
						return;
					}
					return;
				case 23:
					// Holding B sends the move back to frame 15, so the hitbox is opened again at
					// frame 16. This repeats the 16–23 hit window for as long as B is held.
					if (holdB)
					{
						curActionFrame = 15;
						return;
					}
					break;
				case 24:
					hitActive = false;
					return;
				case 35:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					break;
				default:
					return;
			}
		}
		public void SamsCross()
		{
			attackSound = 5;
			acting = true;
			currentAction = 84;
			hitQuantity = 1;
			HitCancel(14);
			switch (curActionFrame)
			{
				case 0:
					if (subType == 1)
					{
						rapidAttack = true;
					}
					currentAnimation = 82;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 27;
					attackDamage = 20f;
					attackBounce = false;
					attackHoming = false;
					powerAttack = false;
					highAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					if (facingLeft)
					{
						velocity.X = -15f;
					}
					else
					{
						velocity.X = 15f;
					}
					if (subType == 1)
					{
						velocity.Y *= 0.5f;
						ComboMove();
						ignoreGravity = true;
					}
					attackSpark = 5;
					return;
				case 2:
					Audio.PlayCue("geneattack1");
					return;
				case 3:
					Audio.PlayCue("swingMid");
					return;
				case 7:
					hitActive = true;
					attackPower.X = 20f;
					attackPower.Y = -9.5f;
					// Holding R flips the horizontal knockback from 20 to −25.
					if (holdR)
					{
						attackPower.X = -25f;
						return;
					}
					break;
				case 9:
					if (holdX && AI == 5)
					{
						Game1.GetNewObject(53, 0, position, team, index, 255, 14, 5, eventOrigin);
						return;
					}
					break;
				case 11:
					hitActive = false;
					if (subType == 1)
					{
						HitComboMove();
						return;
					}
					break;
				case 40:
					hitConfirm = false;
					acting = false;
					currentAction = 0;
					return;
				default:
					return;
			}
		}
		public void SamsCounter()
		{
			attackSound = 6;
			acting = true;
			currentAction = 88;
			hitQuantity = 1;
			if (subType == 1)
			{
				// Variant 1 has a wide box built from the fighter's own Wild. For example, Wild +
				// POW = 20 gives 190 + 100 = 290 wide and 40 + 3 = 43 tall.
				boxAdjuster.X = 190f + (Wild + POW) * 5f;
				boxAdjuster.Y = 40f + (Wild + POW) * 0.15f;
				HitCancel(24);
			}
			else
			{
				// Variant 0 sizes the box with the value fetched for attackTarget, so the box
				// scales with that actor's Wild, not the fighter's own.
				var targetWild = Game1.GetActorWild(attackTarget);
				boxAdjuster.X = 140f + (targetWild + POW) * 9f;
				boxAdjuster.Y = 10f + (targetWild + POW) * 0.2f;
			}
			// Damage is set to 100 on every call rather than only at frame 0.
			attackDamage = 100f;
			switch (curActionFrame)
			{
				case 0:
					currentAnimation = 70;
					hitQuantity = 1;
					hitConfirm = false;
					NewRegistry();
					hitPause = 3;
					attackStun = 70;
					attackBounce = true;
					attackHoming = false;
					powerAttack = true;
					highAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f)
					{
						facingLeft = false;
					}
					if (leftStickX < -0.05f)
					{
						facingLeft = true;
					}
					attackPower.X = 22f;
					attackPower.Y = -12f;
					variaSmash = false;
					spinAttack = true;
					// Gravity is off from frame 0 until frame 25, which spans the whole 15–22 hit
					// window.
					ignoreGravity = true;
					velocity.Y *= 0.5f;
					wildDamage = true;
					// Variant 1 swaps the sideways launch of 22 for a straight upward one of −11.
					if (subType == 1)
					{
						attackPower.X = 0f;
						attackPower.Y = -11f;
					}
					attackSpark = 6;
					return;
				case 7:
					Charge();
					return;
				case 8:
					Audio.PlayCue("swingMid");
					if (subType == 1)
					{
						Audio.PlayCue("geneattack3");
						return;
					}
					return;
				case 10:
					SparkTest(225, 4);
					SparkTest(227, 1);
					return;
				case 15:
					hitActive = true;
					return;
				case 23:
					hitActive = false;
					return;
				case 25:
					ignoreGravity = false;
					return;
				case 46:
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					break;
				default:
					return;
			}
		}
	}
}
