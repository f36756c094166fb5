/*
 * Per-frame move scripts for GameObject, each read off a frame counter: the Road and job methods
 * use jobFrame, and the rest use curActionFrame. Each method does some work on every call, such as
 * steering, hurtbox scaling or stick handling, then switches on the counter to run one-off steps
 * at set frames. Frame 0 usually calls NewRegistry and loads the attack fields (damage, pause,
 * bounce, power). Later frames add impulses, play cues and open then close hitActive. A closing
 * frame clears hitConfirm, acting and currentAction, and often resets curActionFrame. The attack
 * fields set at frame 0 are read when the hit window opens later, so that setup has to run first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
		public void RoadCenterThrow ()
		{
			// After frame 40 the stored velocity is rotated by an angle that grows 0.75 rad per
			// frame, starting at -0.3 rad on frame 41 and reaching 0.45 rad on frame 42. It is
			// then normalized, and its negation is held on both stick axes. At exactly frame 40
			// neither branch runs.
			if (jobFrame > 40) {
				StickTarget();
				Matrix transformation = Matrix.CreateRotationZ((float)(jobFrame - 41) * (0.75f) - 0.3f);
				storedVelocity = Vector2.Transform (storedVelocity, transformation);
				storedVelocity.Normalize ();
				leftStickX = -storedVelocity.X;
				leftStickY = -storedVelocity.Y;
				holdX = true;
				holdY = true;
			}
			else if (jobFrame < 40) {
				StickPosition();
				// The Y axis from StickPosition is flipped so that it matches the sign used by the
				// stick-driven moves.
				leftStickY*=-1;
			}
			switch (jobFrame) {
				case 0:
				{
					// The attack position is pinned to the centre of the current bounds at frame
					// 0.
					attackPosition.X = Game1.currentBounds.Center.X;
					attackPosition.Y = Game1.currentBounds.Center.Y;
					canCancel = true;
					currentInput.X = 4;
					currentInput.Y = 5;
					break;
				}
				case 40:
				{
					velocity.Y *= (0.6f);
					velocity.Y = -4;
					currentInput.X = 1;
					currentInput.Y = 5;
					FaceTarget();
					break;
				}
				case 55:
				{
					FaceTarget();
					break;
				}
				case 60:
				{
					// The job hands over to job 188 at its frame 10, not its frame 0.
					currentJob = 188;
					jobFrame = 10;
					break;
				}
			}
		}
		public void RoadThrow ()
		{
			// For the first 30 frames the stick aims at the target with X held, and skillFlag is
			// kept false. From frame 30 the stick switches to StickPosition.
			if (jobFrame < 30) {
				StickTarget();
				leftStickY*=-1;
				holdX = true;
				skillFlag = false;
			}
			else {
				StickPosition();
				leftStickY*=-1;
			}
			switch (jobFrame) {
				case 0:
				{
					FaceTarget();
					currentInput.X = 1;
					currentInput.Y = 5;
					break;
				}
				case 13:
				{
					FaceTarget();
					break;
				}
				case 60:
				{
					// The counter is set to -1 here, unlike the hand-over in RoadCenterThrow,
					// which jumps to frame 10.
					jobFrame = -1;
					currentJob = 185;
					break;
				}
			}
		}
		public void RoadFlip ()
		{

			acting = true;
			// The stick adds up to 2 to horizontal speed on every call, not only at launch.
			velocity.X += leftStickX*2;
			if (curActionFrame < 6) {
				SmashDust();
			}
			// While skillTimer is between 7 and 35 and there is no collision, both frame counters
			// are stepped back. This freezes the move at its current frame while the sprite spins
			// 0.285 rad per call toward the facing side. Outside that range the rotation is
			// zeroed.
			if (skillTimer > 6 && skillTimer < 36) {
				if (!collision) {
					curActionFrame--;
					currentFrame--;
					if (facingLeft == true) {
						rotation -= (0.285f);
					}
					else {
						rotation += (0.285f);
					}
				}
			}
			else {
				rotation *= 0f;
			}
			switch (curActionFrame) {
				case 0:
				{
					canCancel = true;
					skillTimer = 0;
					makeProjectile = true;
					spinAttack = true;
					currentAnimation = 246;
					wildDamage = true;
					attackBounce = true;
					attackSound = 3;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 15;
					attackDamage = 25;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					// The launch vector is the stick with Y flipped, jittered by up to ±0.05 per
					// axis, normalized and scaled to 20. A stick of (1,0) gives (20,0) before
					// DampenAscent and the 12-unit lift. A barely tilted stick still launches at
					// full length 20.
					velocity = new Vector2(leftStickX, -leftStickY);
					velocity.Y += Rand.GetRandomFloat(-0.05f, 0.05f);
					velocity.X += Rand.GetRandomFloat(-0.05f, 0.05f);
					velocity.Normalize();
					velocity *= 20;
					ignoreGravity = false;
					DampenAscent ();
					velocity.Y -= 12;
					break;
				}
				case 15:
				{
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void RoadToss ()
		{
			acting = true;
			// Object type 70 spawns on frames 11 to 18: even frames when holdX is set, odd frames
			// when holdY is set. With both held that gives 8 spawns, and with one held it gives 4.
			if (curActionFrame%2 == 0 && holdX == true && curActionFrame > 10 && curActionFrame < 19)
			{
				Game1.GetNewObject(70, 0, position, team, index, 0, 0, 0, -1);
			}
			if (curActionFrame%2 == 1 && holdY == true && curActionFrame > 10 && curActionFrame < 19)
			{
				Game1.GetNewObject(70, 0, position, team, index, 0, 0, 0, -1);
			}
			switch (curActionFrame) {
				case 0:
				{
					makeProjectile = true;
					spinAttack = true;
					currentAnimation = 250;
					wildDamage = true;
					attackBounce = true;
					attackSound = 3;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 15;
					attackDamage = 25;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					// Gravity stays off from frame 0 until frame 32.
					ignoreGravity = true;
					DampenAscent ();
					break;
				}
				case 32:
				{
					ignoreGravity = false;
					break;
				}
				case 42:
				{
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void NewImage(int _type)
		{
			// Forwards the object's index, palette, layer and current rotation so the after-image
			// matches its pose.
			Game1.GetAfterImage(index, _type, colorPal, zLayer, rotation);
		}
		public void AcePileBunker ()
		{
			SmashDust();
			// The cancel call is repeated on every call with 20.
			HitCancel(20);
			currentAnimation = 18;
			acting = true;
			currentAction = 33;
			// The stick steers horizontally only on frames 4 to 11.
			if (curActionFrame < 12 && curActionFrame > 3)
			{
				velocity.X += leftStickX;
			}
			// The hurtbox grows with Wild+POW. A sum of 50 gives X = 40 and Y = 37.5.
			boxAdjuster.X = ((Wild+POW)*.4f)+20;
			boxAdjuster.Y = ((Wild+POW)*.15f)+30;
			if (facingLeft == true) {
				// Both facing branches push by the negated horizontal velocity.
				boxPusher = new Vector2(-velocity.X, 0);
			} else {
				boxPusher = new Vector2(-velocity.X, 0);
			}
			switch (curActionFrame) {
				case 0:
				{
					makeProjectile = true;
					spinAttack = false;
					wildDamage = true;
					attackBounce = true;
					attackSound = 3;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 5;
					attackDamage = 25;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					velocity.Y *= 0.5f;
					attackSlam = true;
					break;
				}
				case 6:
				{
					if (facingLeft == true) {
						velocity.X -= 5;
					} else {
						velocity.X +=5;
					}
					break;
				}
				case 10:
				{
					// Voice cues are picked by a random int. Only results 0 and 1 play a cue, and
					// any other value plays nothing.
					switch (Rand.GetRandomInt(0, 2)) {
						case 0:
						{
							Audio.PlayCue("aceyeah1");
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
				case 12:
				{
					Audio.PlayCue("swingMid");
					break;
				}
				case 16:
				{
					hitQuantity = 1;
					attackStun = 60;
					// The horizontal knockback is added onto the 0 set at frame 0, so it is 38
					// unless changed in between. The hit window runs from frame 16 until frame 20
					// closes it.
					attackPower.X +=38;
					attackPower.Y =-3;
					hitActive = true;
					break;
				}
				case 20:
				{
					hitActive = false;
					break;
				}
				case 44:
				{
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void AcePlatinum ()
		{
			SmashDust();
			HitCancel(24);
			currentAnimation = 24;
			acting = true;
			currentAction = 50;
			if (curActionFrame < 12 && curActionFrame > 3)
			{
				velocity.X += leftStickX;
			}
			// A Wild+POW sum of 50 gives X = 45 and Y = 7.5, which is wider and flatter than the
			// pile-bunker box.
			boxAdjuster.X = ((Wild+POW)*.7f)+10;
			boxAdjuster.Y = ((Wild+POW)*.15f);
			if (facingLeft == true) {
				boxPusher = new Vector2(-velocity.X, 0);
			} else {
				boxPusher = new Vector2(-velocity.X, 0);
			}
			switch (curActionFrame) {
				case 0:
				{
					makeProjectile = true;
					spinAttack = true;
					wildDamage = true;
					attackBounce = true;
					attackSound = 3;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 15;
					attackDamage = 25;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					velocity.Y *= 0.5f;
					hitActive = false;
					attackSlam = false;
					break;
				}
				case 6:
				{
					if (facingLeft == true) {
						velocity.X -= 5;
					} else {
						velocity.X +=5;
					}
					break;
				}
				case 9:
				{
					Charge ();
					break;
				}
				case 10:
				{
					switch (Rand.GetRandomInt(0, 2)) {
						case 0:
						{
							Audio.PlayCue("acehua");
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
				case 12:
				{
					Audio.PlayCue("swingMid");
					// Frame 12 adds a second dash of 7 on top of frame 6's 5 and gives gravity
					// back.
					if (facingLeft == true) {
						velocity.X -= 7;
					} else {
						velocity.X += 7;
					}
					ignoreGravity = false;
					break;
				}
				case 14:
				{
					SparkTest(185, 20);
					break;
				}
				case 16:
				{
					hitQuantity = 1;
					attackStun = 25;
					// The knockback is (28, -4.3), which is lower than the pile bunker's, with a
					// shorter stun of 25.
					attackPower.X +=28;
					attackPower.Y =-4.3f;
					hitActive = true;
					break;
				}
				case 20:
				{
					hitActive = false;
					break;
				}
				case 39:
				{
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void CrateExplode ()
		{
			invisible = true;
			invincible = true;
			// The attack box is rebuilt from the hitbox on every call. Inflate grows each side by
			// 200, so the box is 400 wider and 400 taller than the hitbox.
			attackBox = hitBox;
			attackBox.Inflate(200, 200);
			switch (curActionFrame) {
				case 0: {
					makeProjectile = false;
					spinAttack = true;
					wildDamage = false;
					attackBounce = true;
					attackSound = 3;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 0;
					attackDamage = 25;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					DampenAscent ();
					variaSmash = true;
					break;
				}
				case 2: {
					// On frame 2 the blast goes live with up to 100 hits on team 2. On frame 3 the
					// object calls Death, which ends the script.
					hitQuantity = 100;
					attackStun = 35;
					attackPower.X += 25;
					attackPower.Y = 5;
					hitActive = true;
					team = 2;
					projectiled = false;
					break;
				}
				case 3:
				{
					Death ();
					break;
				}
			}
		}
		public void AceUpRock ()
		{
			currentAnimation = 25;
			acting = true;
			currentAction = 17;
			// Bonus is built by 0.1 on every call while this runs.
			Game1.BuildBonus(player, 0.1f);
			switch (curActionFrame) {
				case 0:
				{
					canCancel = true;
					// Frame 0 restarts the looping animation at frame 38.
					currentFrame = 38;
					loopAnimation = true;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					break;
				}
				case 19:
				{
					// Facing flips once per cycle, at frame 19.
					if (facingLeft == true) {
						facingLeft = false;
					} else {
						facingLeft = true;
					}
					break;
				}
				case 58:
				{
					// Frame 58 restarts the cycle at 0, so this method never clears acting or
					// currentAction itself.
					curActionFrame = 0;
					break;
				}
			}
		}
		public void NinjaUpper ()
		{
			acting = true;
			currentAction = 108;
			boxAdjuster = new Vector2(30, 60);
			// The hurtbox is pushed by the negated full velocity, both axes, on every call.
			boxPusher = -velocity;
			switch (curActionFrame) {
				case 0:
				{
					makeProjectile = false;
					attackSound = 6;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 5;
					attackDamage = 40;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					currentAnimation = 420;
					powerAttack = true;
					attackSpark = 6;
					attackSound = 6;
					spinAttack = true;
					attackBounce = true;
					break;
				}
				case 41:
				{
					if (facingLeft == true) {
						// A 13-unit dash comes at frame 41, after a long wind-up.
						velocity.X -= 13;
					} else {
						velocity.X += 13;
					}
					break;
				}
				case 42:
				{
					Audio.PlayCue("swingMid");
					break;
				}
				case 44:
				{
					// The voice cue depends on subType. Values outside {0, 11, 1, 4, 5} get no
					// voice.
					if (subType == 0 || subType == 11) {
						Audio.PlayCue("ninja2attack1");
					}
					if (subType == 1 || subType == 4 || subType == 5) {
						Audio.PlayCue("ninja1attack2");
					}
					break;
				}
				case 45:
				{
					hitQuantity = 1;
					attackStun = 30;
					attackPower.X = 5;
					// The launcher hit (5, -22) is active on frames 45 to 52. Gravity is on only
					// during that window and goes back off at frame 53.
					attackPower.Y = -22;
					hitActive = true;
					ignoreGravity = false;
					break;
				}
				case 53:
				{
					hitActive = false;
					ignoreGravity = true;
					break;
				}
				case 72:
				{
					hitConfirm = false;
					canCancel = false;
					// The move ends at frame 72 without resetting curActionFrame.
					acting = false;
					currentAction = 0;
					break;
				}
			}
		}
		public void AceDeepKick ()
		{
			currentAnimation = 7;
			acting = true;
			currentAction = 41;
			switch (curActionFrame) {
				case 0:
				{
					// This kick sets fullProjectile rather than makeProjectile.
					fullProjectile = true;
					attackSlam = true;
					attackSound = 3;
					attackPower.X = 0;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 10;
					attackDamage = 25;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					attackBounce = true;
					ignoreGravity = true;
					break;
				}
				case 2:
				{
					if (facingLeft == true) {
						velocity.X -= 3;
					} else {
						velocity.X += 3;
					}
					break;
				}
				case 10:
				{
					Audio.PlayCue("swingMid");
					if (facingLeft == true) {
						velocity.X -= 7;
					} else {
						velocity.X += 7;
					}
					ignoreGravity = false;
					break;
				}
				case 11:
				{
					switch (Rand.GetRandomInt(0, 2)) {
						case 0:
						{
							Audio.PlayCue("acehua");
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
				case 16:
				{
					hitQuantity = 1;
					attackStun = 50;
					// Knockback X becomes 18 from the 0 set at frame 0. Y is lowered by 9 from its
					// current value.
					attackPower.X +=18;
					attackPower.Y -= 9;
					hitActive = true;
					break;
				}
				case 20:
				{
					hitActive = false;
					break;
				}
				case 30:
				{
					// A cancel is allowed at frame 30 only if the hit landed.
					if (hitConfirm) {
						canCancel = true;
					}
					break;
				}
				case 34:
				{
					hitConfirm = false;
					acting = false;
					currentAction = 0;
					break;
				}
			}
		}
		public void AceShuttle ()
		{
			currentAnimation = 36;
			attackSound = 2;
			acting = true;
			currentAction = 55;
			attackSound = 2;
			hitQuantity = 1;
			// HitCancel(13) and hitQuantity = 1 are reapplied on every call.
			HitCancel(13);
			switch (curActionFrame) {
				case 0: {
					rapidAttack = true;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 4;
					attackDamage = 30;
					attackBounce = false;
					attackSlam = false;
					attackHoming = false;
					highAttack = true;
					powerAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					// A 6-unit dash in the facing direction starts the move, with gravity off.
					if (facingLeft == true) {
						velocity.X -= 6;
					} else {
						velocity.X += 6;
					}
					ComboMove();
					break;
				}
				case 6: {
					switch (Rand.GetRandomInt(0, 2)) {
						case 0: {
							Audio.PlayCue("aceha2");
							break;
						}
						case 1: {
							Audio.PlayCue("aceooya");
							break;
						}
					}
					Audio.PlayCue("chase");
					break;
				}
				case 12: {
					attackStun = 35;
					attackPower.X = 10;
					attackPower.Y = -5;
					hitActive = true;
					break;
				}
				case 16: {
					hitActive = false;
					// When frame 16 ends the hit window, a miss gives gravity back. A hit keeps
					// the object floating, calls ComboMove again and allows a cancel.
					if (!hitConfirm) {
						ignoreGravity = false;
					}
					else {
						ComboMove();
						canCancel = true;
					}
					break;
				}
				case 40: {
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void AceJetKick ()
		{
			currentAnimation = 15;
			attackSound = 2;
			acting = true;
			currentAction = 38;
			attackSound = 2;
			hitQuantity = 1;
			HitCancel(14);
			switch (curActionFrame) {
				case 0: {
					rapidAttack = true;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 4;
					attackDamage = 30;
					attackBounce = false;
					attackSlam = false;
					attackHoming = false;
					highAttack = false;
					powerAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					if (facingLeft == true) {
						velocity.X -= 6;
					} else {
						velocity.X += 6;
					}
					// This matches AceShuttle, plus a small upward lift of -2 at frame 0, a later
					// non-high hit and a weaker push of 3.
					velocity.Y = -2;
					ComboMove();
					break;
				}
				case 6: {
					switch (Rand.GetRandomInt(0, 2)) {
						case 0: {
							Audio.PlayCue("aceha2");
							break;
						}
						case 1: {
							Audio.PlayCue("aceooya");
							break;
						}
					}
					Audio.PlayCue("chase");
					break;
				}
				case 12: {
					attackStun = 30;
					attackPower.X = 3;
					attackPower.Y = -5;
					hitActive = true;
					break;
				}
				case 16: {
					hitActive = false;
					if (!hitConfirm) {
						ignoreGravity = false;
					}
					else {
						ComboMove();
						canCancel = true;
					}
					break;
				}
				case 37: {
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void AceUpPunch ()
		{
			attackSound = 2;
			acting = true;
			currentAction = 51;
			attackSound = 2;
			hitQuantity = 1;
			switch (curActionFrame) {
				case 0: {
					NewRegistry ();
					hitConfirm = false;
					hitPause = 8;
					attackDamage = 30;
					attackBounce = false;
					attackSlam = false;
					attackHoming = false;
					highAttack = false;
					powerAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					// With holdR held at frame 0 the punch rises straight up at -4. Without it, it
					// steps 3 forward and rises at -8.
					if (holdR == true) {
						velocity.Y = -4;
					}
					else {
						if (facingLeft == true) {
							velocity.X -= 3;
						} else {
							velocity.X += 3;
						}
					velocity.Y = -8;
					}
					break;
				}
				case 4: {
					switch (Rand.GetRandomInt(0, 2)) {
						case 0: {
							Audio.PlayCue("aceha2");
							break;
						}
						case 1: {
							Audio.PlayCue("acehoo");
							break;
						}
					}
					Audio.PlayCue("chase");
					break;
				}
				case 11: {
					attackStun = 45;
					attackPower.X = 1;
					attackPower.Y = -6;
					hitActive = true;
					break;
				}
				case 15: {
					hitActive = false;
					// Gravity comes back at frame 15 only if holdR is not held at that moment. If
					// held, it stays off past the end of the move.
					if (holdR == false) {
						ignoreGravity = false;
					}
					break;
				}
				case 23: {
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					break;
				}
			}
		}
		public void AceSuperman ()
		{
			currentAnimation = 12;
			acting = true;
			currentAction = 48;
			// highAttack is toggled on every fifth frame before the switch runs. Frame 0 toggles
			// it and then the switch sets it true, so it reads false at 5, true at 10 and false at
			// 15, when the hit opens.
			if (curActionFrame%5 == 0) {
				if (highAttack == true) {
					highAttack = false;
				}
				else {
					highAttack =true;
				}
			}
			// A Wild+POW sum of 20 gives X = 33 and Y = 23.
			boxAdjuster.X = ((Wild+POW)*.15f)+30;
			boxAdjuster.Y = ((Wild+POW)*.15f)+20;
			HitCancel(18);
			hitQuantity = 1;
			SmashDust();
			// Vertical speed decays by 10% on every call. This eases the -10 jump set at frame 8.
			velocity.Y *= 0.9f;
			switch (curActionFrame) {
				case 0: {
					rapidAttack = true;
					NewRegistry ();
					hitConfirm = false;
					hitPause = 6;
					attackDamage = 8;
					attackBounce = true;
					attackSlam = true;
					attackHoming = false;
					highAttack = true;
					powerAttack = true;
					spinAttack = false;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					makeProjectile = false;
					attackSound = 3;
					invincible = false;
					if (facingLeft == true) {
						velocity.X = -6;
					} else {
						velocity.X = 6;
					}
					rapidAttack = false;
					velocity.X += leftStickX*1;
					// If the object is already falling at frame 0, the fall is sped up by 2.
					if (velocity.Y > 0) {
						velocity.Y += 2;
					}
					ignoreFriction = false;
					wildDamage = true;
					makeProjectile = true;
					break;
				}
				case 8: {
					switch (Rand.GetRandomInt(0, 2)) {
						case 0: {
							Audio.PlayCue("aceha2");
							break;
						}
						case 1: {
							Audio.PlayCue("aceooya");
							break;
						}
					}
					Audio.PlayCue("chase");
					velocity.Y = -10;
					break;
				}
				case 15: {
					if (facingLeft == true) {
						velocity.X -= 2;
					} else {
						velocity.X += 2;
					}
					// The hit on frames 15 to 19 launches by (20, -22) with a 60-frame stun.
					attackStun = 60;
					attackPower.X = 20;
					attackPower.Y = -22;
					hitActive = true;
					break;
				}
				case 20: {
					hitActive = false;
					break;
				}
				case 40: {
					hitConfirm = false;
					canCancel = false;
					acting = false;
					currentAction = 0;
					curActionFrame = 0;
					break;
				}
			}
		}
		public void AceBike ()
		{
			currentAnimation = 87;
			attackSound = 3;
			acting = true;
			currentAction = 39;
			HitCancel(28);
			SmashDust();
			hitQuantity = 1;
			// Frames 2 to 6 each add 3 toward the facing side, 15 in total.
			if (curActionFrame > 1 && curActionFrame < 7) {
				if (facingLeft == true) {
					velocity.X -= 3;
				} else {
					velocity.X += 3;
				}
			}
			boxAdjuster.X = ((Wild+POW)*.2f)+5;
			boxAdjuster.Y = ((Wild+POW)*.2f)+20;
			switch (curActionFrame) {
				case 0: {
					makeProjectile = true;
					wildDamage = true;
					variaSmash = false;
					hitConfirm = false;
					NewRegistry ();
					hitPause = 14;
					attackStun = 0;
					attackDamage = 25;
					attackPower.X = 0;
					attackPower.Y = 0;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					attackPower.X = 0;
					attackPower.Y = 0;
					hitQuantity =1;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					attackBounce = true;
					attackSlam = false;
					DampenAscent ();
					if (stepDown > 0) {
						velocity.Y -= 2;
					}
					// This replaces the box computed above only for frame 0. The next call
					// recomputes it from Wild+POW.
					boxAdjuster = new Vector2(0, 10);
					break;
				}
				case 8: {
					ignoreGravity = false;
					// If holdY is no longer set at frame 8, the move ends early, with no hit.
					if (holdY == true) {
						DampenAscent ();
					}
					else {
						hitConfirm = false;
						acting = false;
						curActionFrame = 0;
						currentAction = 0;
					}
					break;
				}
				case 11: {
					Charge ();
					break;
				}
				case 15: {
					Audio.PlayCue("swingMid");
					switch (Rand.GetRandomInt(0, 2)) {
						case 0: {
							Audio.PlayCue("aceyeah2");
							break;
						}
						case 1: {
							Audio.PlayCue("aceooya");
							break;
						}
					}
					break;
				}
				case 18: {
					hitActive = true;
					attackStun = 25;
					// The horizontal knockback is -20, opposite to the other kicks' positive
					// values. Vertical knockback follows the stick: below -0.05 gives 9, above
					// 0.05 gives -16, and otherwise -6.
					attackPower.X = -20;
					if (leftStickY < -0.05f)
						{
							attackPower.Y = 9;
						}
					else if (leftStickY > 0.05f)
						{
							attackPower.Y = -16;
						}
					else {
						attackPower.Y = -6;
					}
					break;
				}
				case 22: {
					hitActive = false;
					break;
				}
				case 41: {
					hitConfirm = false;
					acting = false;
					curActionFrame = 0;
					currentAction = 0;
					break;
				}
			}
		}
		public void AceBicycleKick ()
		{
			currentAnimation = 8;
			attackSound = 3;
			acting = true;
			currentAction = 40;
			// This move cancels at 45, the latest of these moves.
			HitCancel(45);
			hitQuantity = 1;
			switch (curActionFrame) {
				case 0: {
					variaSmash = true;
					hitConfirm = false;
					NewRegistry ();
					hitPause = 4;
					attackStun = 0;
					attackDamage = 25;
					attackPower.X = 0;
					attackPower.Y = 0;
					attackHoming = false;
					highAttack = false;
					powerAttack = true;
					attackPower.X = 0;
					attackPower.Y = 0;
					hitQuantity =1;
					canCancel = false;
					if (leftStickX > 0.05f) {
						facingLeft = false;
					}
					if (leftStickX < -0.05f) {
						facingLeft = true;
					}
					ignoreGravity = true;
					attackBounce = true;
					attackSlam = false;
					break;
				}
				case 4: {
					if (facingLeft == true) {
						velocity.X -= 2;
					} else {
						velocity.X += 2;
					}
					// Frame 4 adds a small hop of -5 with gravity still off. Gravity returns at
					// frame 15, before the swing.
					velocity.Y = -5;
					break;
				}
				case 15: {
					ignoreGravity = false;
					break;
				}
				case 20: {
					Audio.PlayCue("swingMid");
					switch (Rand.GetRandomInt(0, 2)) {
						case 0: {
							Audio.PlayCue("aceyeah2");
							break;
						}
						case 1: {
							Audio.PlayCue("acewoo1");
							break;
						}
					}
					break;
				}
				case 24: {
					hitActive = true;
					hitQuantity = 1;
					// From the zeroed power of frame 0 this gives (20, -24) with an 80-frame stun,
					// live on frames 24 to 29.
					attackStun = 80;
					attackPower.X +=20;
					attackPower.Y -= 24;
					break;
				}
				case 30: {
					hitActive = false;
					break;
				}
				case 50: {
					hitConfirm = false;
					acting = false;
					curActionFrame = 0;
					currentAction = 0;
					break;
				}
			}
		}
    }
}
