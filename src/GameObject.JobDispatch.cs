/*
 * Drives one game object frame by frame: missile flight and its explosion countdown, knockout
 * sequences that end in Death, and AI job selection. Missile1 calls GetMissileLife, which steers
 * by currentAnimation and, when the flight ends, sets curActionFrame to -10 so Missile1's switch
 * plays the blast steps and calls Death at -2. KillProjectile runs the KO sequence, calling MechKO
 * or NinjaKO for some actor types and Death at frame 30. UpdateJob clears input and then runs the
 * job method chosen by currentJob. These methods share curActionFrame, velocity, hit flags and the
 * animation fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
	partial class GameObject
	{
		/// <summary>
		/// Handles only animations 203, 204 and 355; any other animation returns at once. While
		/// curActionFrame is negative it only aims rotation along velocity; otherwise it steers
		/// with GetMissileChase. A hit, a collision or a timeout zeroes velocity and sets
		/// curActionFrame to -10, which starts Missile1's explosion steps.
		/// </summary>
		public void GetMissileLife()
		{
			switch (this.currentAnimation)
			{
			case 203:
				// Wraps currentFrame so this animation loops over frames 0 to 4.
				if (this.currentFrame >= 5)
				{
					this.currentFrame = 0;
				}
				if (this.hitStun <= 0)
				{
					if (this.curActionFrame < 0)
					{
						// Angle between velocity and straight up (negative Y): velocity (5, 0)
						// gives acos(0) = π/2, and (0, -5) gives acos(1) = 0.
						this.rotation = (float)Math.Acos((-1f * this.velocity.Y / Math.Sqrt((this.velocity.X * this.velocity.X + this.velocity.Y * this.velocity.Y))));
						if (this.velocity.X < 0f)
						{
							// Acos only returns 0 to π, so the angle is negated for leftward
							// motion to get a signed rotation.
							this.rotation *= -1f;
						}
					}
					else
					{
						this.GetMissileChase(10f, 35f);
						if (this.curActionFrame < 12)
						{
							// For frames 0 to 11 the integer division curActionFrame / 15 is 0, so
							// velocity is scaled by 0.7 on each of these frames.
							this.velocity *= 0.7f + this.curActionFrame / 15;
						}
					}
				}
				// Animation 203 times out after frame 200.
				if (this.hitConfirm || this.curActionFrame > 200 || this.collision)
				{
					if (this.collision)
					{
						this.collision = false;
					}
					this.velocity.X = 0f;
					this.velocity.Y = 0f;
					this.curActionFrame = -10;
					return;
				}
				break;
			case 204:
				if (this.currentFrame >= 5)
				{
					this.currentFrame = 0;
				}
				if (this.hitStun <= 0)
				{
					if (this.curActionFrame < 0)
					{
						this.rotation = (float)Math.Acos((-1f * this.velocity.Y / Math.Sqrt((this.velocity.X * this.velocity.X + this.velocity.Y * this.velocity.Y))));
						if (this.velocity.X < 0f)
						{
							this.rotation *= -1f;
						}
					}
					else if (this.curActionFrame < 60)
					{
						// Animation 204 steers only on frames 0 to 59 and keeps its last velocity
						// after that; the 0.7 scaling applies only on frames 0 to 3.
						this.GetMissileChase(20f, 60f);
						if (this.curActionFrame < 4)
						{
							this.velocity *= 0.7f + this.curActionFrame / 15;
						}
					}
				}
				if (this.hitConfirm || this.curActionFrame > 200 || this.collision)
				{
					if (this.collision)
					{
						this.collision = false;
					}
					this.velocity.X = 0f;
					this.velocity.Y = 0f;
					this.curActionFrame = -10;
					return;
				}
				break;
			case 355:
				if (this.hitStun <= 0)
				{
					if (this.curActionFrame < 0)
					{
						this.rotation = (float)Math.Acos((-1f * this.velocity.Y / Math.Sqrt((this.velocity.X * this.velocity.X + this.velocity.Y * this.velocity.Y))));
						if (this.velocity.X < 0f)
						{
							this.rotation *= -1f;
						}
					}
					else
					{
						// Animation 355 has no frame wrap and no early scaling, and it times out
						// later, after frame 360.
						this.GetMissileChase(15f, 29f);
					}
				}
				if (this.hitConfirm || this.curActionFrame > 360 || this.collision)
				{
					if (this.collision)
					{
						this.collision = false;
					}
					this.velocity.X = 0f;
					this.velocity.Y = 0f;
					this.curActionFrame = -10;
				}
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Per-frame behavior of a missile: its setup at frame 0, arming at 12, and the countdown
		/// from -10 to -2 that ends in Death.
		/// </summary>
		public void Missile1()
		{
			this.attackSound = 3;
			if (this.curActionFrame % 5 == 0)
			{
				this.NewSpark(4);
			}
			// Runs before the switch, so a hit or timeout detected here sets curActionFrame to -10
			// and the -10 case below runs in the same call.
			this.GetMissileLife();
			int num = this.curActionFrame;
			switch (num)
			{
			// First blast step: the missile is hidden, explodes and deals a hit. boxAdjuster is
			// set to (70, 70) only when the flight ended by a hit or collision, not by timeout.
			// Movement stops and the missile turns invincible and ethereal.
			case -10:
				this.invisible = true;
				this.Explosion();
				this.hitActive = true;
				if (this.hitConfirm || this.collision)
				{
					this.boxAdjuster = new Vector2(70f, 70f);
				}
				this.hitConfirm = false;
				this.invincible = true;
				this.ethereal = true;
				this.collision = false;
				this.velocity *= 0f;
				this.ignoreGravity = true;
				this.hitConfirm = false;
				this.collision = false;
				break;
			case -9:
				break;
			case -8:
				// The blast stays able to hit only on steps -10 and -9.
				this.NewSpark(198);
				this.hitActive = false;
				break;
			case -7:
				break;
			case -6:
				this.NewSpark(198);
				break;
			case -5:
				break;
			case -4:
				this.NewSpark(198);
				break;
			case -3:
				Audio.PlayCue("explosion1");
				break;
			case -2:
				this.NewSpark(198);
				// Sets the frame back to 0 before Death, which also clears the object's state.
				this.curActionFrame = 0;
				this.Death();
				break;
			case -1:
				break;
			// Launch setup: damage, stun and knockback, then a random direction of length 5. The
			// animation is chosen from the owner's actor type, and the missile does no damage
			// until frame 12.
			case 0:
				this.loopAnimation = true;
				this.wisp = true;
				this.attackSpark = 1;
				this.attackDamage = 30f;
				this.attackStun = 20;
				this.attackBounce = true;
				this.NewRegistry();
				this.attackPower.X = (float)Rand.GetRandomInt(-10, 10);
				this.attackPower.Y = -20f;
				this.powerAttack = true;
				this.velocity.Y = Rand.GetRandomFloat(-7f, 7f);
				this.velocity.X = Rand.GetRandomFloat(-7f, 7f);
				this.hitQuantity = 100;
				if (Rand.GetRandomInt(0, 1) > 0)
				{
					this.highAttack = true;
				}
				else
				{
					this.highAttack = false;
				}
				this.attackPower.X = (float)Rand.GetRandomInt(-15, 15);
				this.attackPower.Y = (float)Rand.GetRandomInt(-20, -15);
				this.NewRegistry();
				this.ignoreFriction = true;
				this.ignoreGravity = true;
				// A random vector scaled to length 5, for example (0.3, -0.4) becomes (0.6, -0.8)
				// and then (3, -4).
				this.velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
				this.velocity.Normalize();
				this.velocity *= 5f;
				this.spinPower = Rand.GetRandomFloat(-0.1f, 0.1f);
				// Owner type 49 launches the missile upward at -20, moving 9 to the left when the
				// owner faces true and 9 to the right otherwise.
				if (Game1.GetActorType(this.owner) == 49)
				{
					this.velocity.Y = -20f;
					if (Game1.GetActorFacing(this.owner))
					{
						this.velocity.X = -9f;
					}
					else
					{
						this.velocity.X = 9f;
					}
				}
				this.hitActive = false;
				// Owner type 49 uses animation 355 and ignores bounds. Type 7 uses 204 for subtype
				// 3 and 203 for other subtypes. Other owners leave currentAnimation unchanged.
				if (Game1.GetActorType(this.owner) == 49)
				{
					this.currentAnimation = 355;
					this.ignoreBounds = true;
				}
				else if (Game1.GetActorType(this.owner) == 7)
				{
					if (Game1.GetActorSubType(this.owner) == 3)
					{
						this.currentAnimation = 204;
					}
					else
					{
						this.currentAnimation = 203;
					}
				}
				this.SparkTest(41, 9);
				break;
			case 12:
				this.hitActive = true;
				break;
			}
			// After frame 140 a trail spark appears every third frame.
			if (this.curActionFrame > 140 && this.curActionFrame % 3 == 0)
			{
				this.NewSpark(3);
			}
			// During the countdown gravity is added here by hand, because -10 set ignoreGravity,
			// so the spent missile falls while it spins.
			if (this.curActionFrame < 0)
			{
				this.rotation += this.spinPower;
				this.velocity.Y += Aces_Wild_Proto.GameObject.gravity;
			}
			// Runs on frames 10, 20, 30 and so on, and on -20 and lower, but not on 0 or -10, and
			// never after a confirmed hit.
			if (this.curActionFrame % 10 == 0 && !this.hitConfirm && (this.curActionFrame > 0 || this.curActionFrame < -10))
			{
				this.NewRegistry();
				this.dodgeCounter = 0;
			}
			// Normalize of a zero vector gives NaN components; these checks set any NaN component
			// back to 0.
			if (float.IsNaN(this.velocity.X))
			{
				this.velocity.X = 0f;
			}
			if (float.IsNaN(this.velocity.Y))
			{
				this.velocity.Y = 0f;
			}
		}

		/// <summary>
		/// Plays the cue only when curActionFrame is 0.
		/// </summary>
		public void AceKO()
		{
			if (this.curActionFrame != 0)
			{
				return;
			}
			Audio.PlayCue("aceko");
		}

		public void GeneKO()
		{
			if (this.curActionFrame != 0)
			{
				return;
			}
			Audio.PlayCue("geneko");
		}

		/// <summary>
		/// One MechKO step, run on each KillProjectile call for actor type 7. It adds a spark each
		/// frame and keeps the object floating; the explosion at 29 comes one frame before
		/// KillProjectile calls Death at 30.
		/// </summary>
		public void MechKO()
		{
			this.NewSpark(3);
			this.ignoreGravity = true;
			switch (this.curActionFrame)
			{
			case 0:
				Audio.PlayCue("mechnoise1");
				this.velocity *= 0.4f;
				return;
			case 10:
				Audio.PlayCue("mechnoise5");
				return;
			case 29:
				this.Explosion();
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Frame 0 slows the object to 40%. Sparks appear on frames 21, 23, 25 and 27, and frame 29
		/// adds a poof. The other listed frames do nothing.
		/// </summary>
		public void NinjaKO()
		{
			this.ignoreGravity = true;
			switch (this.curActionFrame)
			{
			case 0:
				this.velocity *= 0.4f;
				return;
			case 10:
			case 22:
			case 24:
			case 26:
			case 28:
				return;
			case 21:
				this.NewSpark(144);
				return;
			case 23:
				this.NewSpark(144);
				return;
			case 25:
				this.NewSpark(144);
				return;
			case 27:
				this.NewSpark(144);
				return;
			case 29:
				this.Poof();
				this.NewSpark(144);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// One frame of a knockout. It disables hits, makes the object invincible and takes it out
		/// of AI control with currentJob -1 and currentAction 99. Death follows at frame 30.
		/// </summary>
		public void KillProjectile()
		{
			this.hitActive = false;
			this.invincible = true;
			// Invisibility follows the parity of skillTimer, so the object blinks as the timer
			// changes.
			if (this.skillTimer % 2 == 0)
			{
				this.invisible = true;
			}
			else
			{
				this.invisible = false;
			}
			this.ignoreCamera = true;
			this.currentJob = -1;
			this.currentAction = 99;
			// Type-specific effects apply only to non-projectiles.
			if (!this.projectile)
			{
				this.NewSpark(116);
				switch (this.actorType)
				{
				case 1:
					this.NinjaKO();
					break;
				case 2:
					if (this.subType == 0)
					{
						Audio.PlayCue("genelose");
					}
					break;
				case 7:
					this.MechKO();
					break;
				case 29:
					Audio.PlayCue("renalose");
					break;
				case 40:
					Audio.PlayCue("ruterlose");
					break;
				case 41:
					// Type 41 explodes every 10 frames and is flung in a random direction scaled
					// by 20.
					if (this.curActionFrame % 10 == 0)
					{
						this.Explosion();
						this.velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
						this.velocity *= 20f;
					}
					break;
				case 49:
					Audio.PlayCue("joanlose");
					break;
				case 55:
					if (this.subType == 0)
					{
						Audio.PlayCue("rexlose");
					}
					break;
				default:
					break;
				}
			}
			// The frame-0 flash and burst of one 145 spark and five 139 sparks skip type 26, wisps
			// and projectiles.
			if (this.curActionFrame == 0 && this.actorType != 26 && !this.wisp && !this.projectile)
			{
				this.Flash(new Color(0, 0, 0, 0), new Vector4(0f, 0f, 0f, 9f));
				this.NewSpark(145);
				for (int num = 0; num < 5; num++)
				{
					this.NewSpark(139);
				}
			}
			// These types are forced invisible after the blink above, which hides them for the
			// whole sequence.
			if (this.actorType == 26)
			{
				this.ethereal = true;
				this.invisible = true;
			}
			if (this.actorType == 27 || this.actorType == 50 || this.actorType == 54)
			{
				this.invisible = true;
			}
			if (this.curActionFrame == 30)
			{
				this.Death();
			}
		}

		/// <summary>
		/// Removes the object from play. It fires its KO event trigger and updates any player slot
		/// it belongs to. If no players are left alive outside arena mode, it starts a new life and
		/// returns with this object's fields unchanged; otherwise it clears the object.
		/// </summary>
		public void Death()
		{
			this.flash = new Color(0, 0, 0, 0);
			this.flashRate = new Vector4(0f, 0f, 0f, 0f);
			// A koTrigger of -1 means no trigger; any other value is used as an index into
			// eventTriggers.
			if (this.koTrigger > -1)
			{
				Aces_Wild_Proto.map.Map.eventTriggers[this.koTrigger] = true;
			}
			// Player slots 0 and 1 are checked separately. In normal play the player is marked
			// lost and sent to selection; in arena or hardcore mode the player is only set
			// inactive.
			if (Game1.GetPlayerActorIndex(0) == this.index)
			{
				if (!Game1.arena && !Game1.hardcore)
				{
					Game1.SetPlayerLoss(0);
					Game1.SetPlayerSelect(0);
				}
				else
				{
					Game1.SetPlayerInactive(0);
				}
			}
			if (Game1.GetPlayerActorIndex(1) == this.index)
			{
				if (!Game1.arena && !Game1.hardcore)
				{
					Game1.SetPlayerLoss(1);
					Game1.SetPlayerSelect(1);
				}
				else
				{
					Game1.SetPlayerInactive(1);
				}
			}
			// The KO counts toward the assault tally only for AI values of 5 or higher, for
			// non-projectiles, for objectType other than 26 and for non-ghosts.
			if (this.AI >= 5 && !this.projectile && this.objectType != 26 && !this.ghost)
			{
				Game1.KOIncreaseAssault();
			}
			if (!Game1.AnyPlayersAlive() && !Game1.arena)
			{
				Game1.GetWinQuip();
				Game1.NewLife();
				return;
			}
			this.hazard = false;
			this.pit = false;
			// ResetAttributes runs first, so the assignments after it set the final values.
			this.ResetAttributes();
			this.projectiled = false;
			this.actorType = -1;
			this.health = 0f;
			this.collision = false;
			this.hitConfirm = false;
			this.hitStun = 0;
			this.curActionFrame = 0;
			this.hitActive = false;
			this.AI = -1;
			this.currentAction = -1;
			this.prevPosition = this.position;
			this.flash = new Color(0, 0, 0, 0);
			this.flashRate = new Vector4(0f, 0f, 0f, 0f);
			this.ignoreCamera = true;
			this.ignoreBounds = false;
			this.forcedInvincible = 0;
		}

		/// <summary>
		/// Puts the object into action 7. It clears bounce, slam, power, gravity-ignore and cancel
		/// flags and resets rotation.
		/// </summary>
		public void KO()
		{
			this.hitBounce = false;
			this.hitSlam = false;
			this.powerAttack = false;
			this.ignoreGravity = false;
			this.canCancel = false;
			this.currentAction = 7;
			this.rotation = 0f;
		}

		/// <summary>
		/// Clears sticks and hold flags. currentInput is set to (0, 5) rather than zero.
		/// </summary>
		public void ResetInput()
		{
			this.leftStickX = 0f;
			this.leftStickY = 0f;
			this.rightStickX = 0f;
			this.rightStickY = 0f;
			this.currentInput = new Vector2(0f, 5f);
			this.holdX = false;
			this.holdY = false;
			this.holdDash = false;
			this.holdB = false;
			this.holdR = false;
			this.holdJump = false;
		}

		/// <summary>
		/// Called for AI control. Input is cleared first, so each job starts from neutral input and
		/// only what it sets this frame is held. With no target or with hitStun of 1 or more it
		/// returns with neutral input and jobFrame unchanged. Job numbers not listed run nothing
		/// but still advance jobFrame.
		/// </summary>
		public void UpdateJob()
		{
			this.ResetInput();
			if (this.attackTarget < 0)
			{
				return;
			}
			if (this.hitStun >= 1)
			{
				return;
			}
			switch (this.currentJob)
			{
			case 0:
				this.Approach();
				break;
			case 1:
				this.FindTarget();
				break;
			case 2:
				this.Chase();
				break;
			case 3:
				this.Approach();
				break;
			case 9:
				this.NinjaSneakPound();
				break;
			case 11:
				this.NinjaTelepoMixup();
				break;
			case 12:
				this.NinjaRegularAttack();
				break;
			case 13:
				this.NinjaSneakDash();
				break;
			case 14:
				this.DoNothing();
				break;
			case 15:
				this.NinjaLowerUpper();
				break;
			case 16:
				this.MechDart();
				break;
			case 17:
				this.NinjaVertJumpKunai();
				break;
			case 22:
				this.MechMissileFire();
				break;
			case 23:
				this.MechSalvoFire();
				break;
			case 25:
				this.NinjaSearch();
				break;
			case 27:
				this.BasicApproach();
				break;
			case 29:
				this.NinjaFloat();
				break;
			case 31:
				this.BackflipRetreat();
				break;
			case 32:
				this.BackdashRetreat();
				break;
			case 33:
				this.MechShooting();
				break;
			case 34:
				this.MechCloseShot();
				break;
			case 35:
				this.MechCarpetRange();
				break;
			case 36:
				this.MechCarpetFire();
				break;
			case 37:
				this.MechBombDrop();
				break;
			case 38:
				this.MechSweepFire();
				break;
			case 39:
				this.MechDartShoot();
				break;
			case 49:
				this.LeslieTargetDash();
				break;
			case 50:
				this.LeslieDashDuckhunt();
				break;
			case 61:
				this.FiddlerShockwave();
				break;
			case 62:
				this.FiddlerDelayPunch();
				break;
			case 63:
				this.FiddlerUppercut();
				break;
			case 64:
				this.FiddlerRolling();
				break;
			case 70:
				this.IronSideJabs();
				break;
			case 71:
				this.IronSideStep();
				break;
			case 72:
				this.IronSideCombo();
				break;
			case 73:
				this.IronSideReversePunch();
				break;
			case 74:
				this.IronSideDashStraight();
				break;
			case 75:
				this.IronSideShockwave();
				break;
			case 77:
				this.IronSideJumpShockwave();
				break;
			case 78:
				this.IronSideDemonKick();
				break;
			case 79:
				this.IronSideTargetDash();
				break;
			case 80:
				this.NinjaTelepoSlash();
				break;
			case 81:
				this.NinjaTelepoDash();
				break;
			case 82:
				this.NinjaDoubleSlash();
				break;
			case 83:
				this.NinjaSentryShuri();
				break;
			case 84:
				this.NinjaTripleRush();
				break;
			case 85:
				this.NinjaSearchSlash();
				break;
			case 86:
				this.NinjaShuriken();
				break;
			case 87:
				this.NinjaGhostIntro();
				break;
			case 90:
				this.DogTackle();
				break;
			case 91:
				this.DogBiting();
				break;
			case 94:
				this.DogSpitting();
				break;
			case 95:
				this.DogBurrowing();
				break;
			case 96:
				this.DogBurrowingIntro();
				break;
			case 97:
				this.BarkleyIntro();
				break;
			case 98:
				this.DogRunBite();
				break;
			case 99:
				this.BarkleyPee();
				break;
			case 100:
				this.BernardRolling();
				break;
			case 101:
				this.BernardBlazing();
				break;
			case 102:
				this.BernardComboCross();
				break;
			case 103:
				this.BernardJumpingHaymaker();
				break;
			case 104:
				this.BernardShock();
				break;
			case 105:
				this.BernardSlipStraight();
				break;
			case 106:
				this.BernardPop();
				break;
			case 107:
				this.BernardObjects();
				break;
			case 108:
				this.BernardComboStomp();
				break;
			case 109:
				this.BernardDynamicDuck();
				break;
			case 110:
				this.BernardTargetDash();
				break;
			case 111:
				this.BernardPositionDash();
				break;
			case 112:
				this.BernardFallIntro();
				break;
			case 113:
				this.BernardAmazing();
				break;
			case 114:
				this.BernardBruiser();
				break;
			case 115:
				this.FoxShadowGut();
				break;
			case 116:
				this.FoxShadowHead();
				break;
			case 120:
				this.DeadSlashing();
				break;
			case 121:
				this.DeadThrowing();
				break;
			case 122:
				this.DeadFlashing();
				break;
			case 126:
				this.IronSideGuardCancel();
				break;
			case 133:
				this.JoanAttackDart();
				break;
			case 134:
				this.JoanFlakLite();
				break;
			case 135:
				this.JoanQuadMissile();
				break;
			case 136:
				this.JoanFlashDart();
				break;
			case 137:
				this.JoanFlipGunner();
				break;
			case 138:
				this.JoanReversal();
				break;
			case 139:
				this.JoanDoubleMissile();
				break;
			case 140:
				this.JoanDart();
				break;
			case 141:
				this.JoanMissileKick();
				break;
			case 142:
				this.JoanRollCombo();
				break;
			case 143:
				this.JoanVulcanAttack();
				break;
			case 145:
				this.JoanIntro();
				break;
			case 146:
				this.JoanNapalm();
				break;
			case 147:
				this.JoanFlak();
				break;
			case 148:
				this.JoanFlybyDouble();
				break;
			case 149:
				this.JoanFlybyEdge();
				break;
			case 150:
				this.GeneLeapGorilla();
				break;
			case 151:
				this.GeneLeapDoubleWave();
				break;
			case 152:
				this.GeneDashDelay();
				break;
			case 153:
				this.GeneInstaUSSk();
				break;
			case 154:
				this.GeneTargetJump();
				break;
			case 155:
				this.GeneReversalHorizon();
				break;
			case 156:
				this.GeneReversalChop();
				break;
			case 157:
				this.GeneSurfIntro();
				break;
			case 158:
				this.GeneRush();
				break;
			case 159:
				this.GenePositionJump();
				break;
			case 160:
				this.CyboGunner();
				break;
			case 161:
				this.CyboSalvo();
				break;
			case 162:
				this.CyboBomber();
				break;
			case 163:
				this.CyboSlide();
				break;
			case 164:
				this.CyboOrbArray1();
				break;
			case 165:
				this.CyboOrbArray2();
				break;
			case 166:
				this.CyboOrbSlide();
				break;
			case 167:
				this.CyboLeaping();
				break;
			case 168:
				this.CyboPawing();
				break;
			case 170:
				this.RexDart();
				break;
			case 171:
				this.RexComboSlash();
				break;
			case 172:
				this.RexTeleportDive();
				break;
			case 173:
				this.RexShuriken();
				break;
			case 174:
				this.RexShock();
				break;
			case 175:
				this.RexSlash();
				break;
			case 176:
				this.RexHomingShuriken();
				break;
			case 177:
				this.RexReversalBomb();
				break;
			case 178:
				this.RexTeleportUpper();
				break;
			case 179:
				this.RexSwarm();
				break;
			case 181:
				this.SamsSwordSlash();
				break;
			case 182:
				this.DeadBrellaSpin();
				break;
			case 183:
				this.DeadBlinking();
				break;
			case 184:
				this.DeadBlinkTell();
				break;
			case 185:
				this.RoadJump();
				break;
			case 186:
				this.RoadThrow();
				break;
			case 187:
				this.RoadCenterThrow();
				break;
			case 188:
				this.RoadCenterThrow2();
				break;
			case 189:
				this.DeadTripleFlash();
				break;
			case 195:
				this.GeneWait();
				break;
			case 206:
				this.GeneDashDelayLayered();
				break;
			case 207:
				this.GeneLeapInsta();
				break;
			case 208:
				this.ValkDashSlash();
				break;
			case 209:
				this.ValkReversal();
				break;
			case 210:
				this.ValkStabbing();
				break;
			}
			// Increments after the job runs. After FindTarget sets jobFrame to 0, it becomes 1
			// here, so Approach first sees jobFrame 1.
			this.jobFrame++;
		}

		/// <summary>
		/// Reachable only through UpdateJob when attackTarget is already 0 or more. It replaces the
		/// target and switches to job 0.
		/// </summary>
		public void FindTarget()
		{
			this.attackTarget = Game1.GetAttackTarget();
			this.jobFrame = 0;
			this.currentJob = 0;
		}

		/// <summary>
		/// AI 5, 7 and 8 hold dash. Other AI values leave the neutral input that UpdateJob set.
		/// </summary>
		public void Chase()
		{
			switch (this.AI)
			{
			case 5:
			case 7:
				this.holdDash = true;
				return;
			case 8:
				this.holdDash = true;
				return;
			default:
				return;
			}
		}
	}
}
