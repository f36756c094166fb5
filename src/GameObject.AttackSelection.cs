/*
 * Chooses the next attack for a GameObject and steers it around its target. GetAttack saves the
 * running job in prevJob and resets per-attack state. It then sets currentJob, and for some types
 * queuedJob and attackPosition, from actorType, subType, stage, Rand rolls and a jobStep counter
 * that cycles through fixed patterns. Approach dispatches by actorType to ground, air, mech or fox
 * movement, which reads the target's position from Game1 and steers through StickTarget or
 * StickPosition to hold a distance band. jobStep, attackTarget and attackPosition are shared
 * fields, so the values one call leaves behind shape the next.
 */
using System;

using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {

        /// <summary>
        /// Ends with currentJob set by the branch for actorType and, where that branch sets them,
        /// queuedJob and attackPosition. jobStep is a per-object cursor, so repeated calls walk a
        /// fixed pattern. Unlisted actor types keep the previous currentJob, although the resets
        /// above the switch still happen.
        /// </summary>
        public void GetAttack()
        {

            // Returns before any field is touched, so prevJob, jobFrame and the rest keep their
            // values for actor type 1, sub-type 15 while stage is below 1.
            if (actorType == 1 && subType == 15 && stage < 1)
                return;

            // prevJob keeps the job that was running, and the resets below start the new job at
            // frame 0 with waitTime 20.
            prevJob = currentJob;
            leftStickX = 0;
            waitTime = 20;
            jobFrame = 0;
            int roll = 0;
            // Only an independent object asks Game1 for a target; otherwise the attackTarget
            // already stored is reused.
            if (independent)
                attackTarget = Game1.GetAttackTarget();

            // Cleared before the target check, so even an early return leaves attackPosition at
            // (0,0). Branches that need a point set it again below.
            attackPosition = new Vector2(0,0);
            // A negative index means there is no target: the resets above have happened but
            // currentJob stays unchanged.
            if (attackTarget < 0)
                return;

            // Actor type 6 keeps its invisible flag, which FoxApproach reads; every other type is
            // made visible when it attacks.
            if (actorType != 6)
                invisible = false;

			switch (actorType)
			{

                case 55: //rex
                    // The cue plays only for a living, unstunned object of sub-type 0.
                    if (health > 0 && hitStun < 1 && subType == 0)
                        Audio.PlayCue("rexquip");
					// Each stage walks its own fixed jobStep sequence: stage 1 repeats 171, 172,
					// 173, 176 and stage 0 repeats six jobs starting with 178. Stage 2 only
					// advances the counter and leaves currentJob as it was.
					switch (stage)
					{
					case 1:
						switch (jobStep)
						{
						case 0:
							currentJob = 171;
							break;
						case 1:
							currentJob = 172;
							break;
						case 2:
							currentJob = 173;
							break;
						case 3:
							currentJob = 176;
							break;
						}
						jobStep++;
						if (jobStep > 3)
							jobStep = 0;
						break;
					case 0:
						switch (jobStep)
						{
						case 0:
							currentJob = 178;
							break;
						case 1:
							currentJob = 171;
							break;
						case 2:
							currentJob = 172;
							break;
						case 3:
							currentJob = 173;
							break;
						case 4:
							currentJob = 178;
							break;
						case 5:
							currentJob = 176;
							break;
						}
						jobStep++;
						if (jobStep > 5)
							jobStep = 0;
						break;
					case 2:
						switch (jobStep)
						{
						case 0:
							break;
						case 1:
							break;
						case 2:
							break;
						case 3:
							break;
						case 4:
							break;
						}
						jobStep++;
						if (jobStep > 4)
							jobStep = 0;
						break;
					}
					// Sub-types 3, 1 and 4 pin the job after the stage switch, but jobStep has
					// still advanced, so the stage pattern carries on from a shifted point.
					if (subType == 3)
					{
						currentJob = 173;
					}
					if (subType == 1)
					{
						currentJob = 178;
					}
					if (subType == 4)
					{
						currentJob = 171;
					}
                    break;
                case 58: //jupiter
                    currentJob = 181;
                    break;
                // The two assignments run in order, so the job that stays is 182.
                case 72: //Ym
                    currentJob = 181;
                    currentJob = 182;
                    break;
				// jobStep runs 0 to 5, giving one 187 followed by five 185s. For example, jobStep
				// 0 gives 187, 1 to 5 give 185, and then it wraps to 0.
				case 75:
                    if (jobStep == 0)
                        currentJob = 187;
                    if (jobStep > 0)
                        currentJob = 185;
                    jobStep++;
                    if (jobStep > 5)
                        jobStep = 0;
					break;
				case 90:
					// Sub-types 0 and 3 roll between 208 and 210 and sub-types 1 and 2 are fixed.
					// Any other sub-type leaves currentJob unchanged.
					switch (subType)
					{
						case 0:
							roll = Rand.GetRandomInt(0, 2);
							switch (roll)
							{
								case 0:
									currentJob = 208;
									break;
								case 1:
									currentJob = 210;
									break;
							}
							break;
						case 1:
							currentJob = 210;
							break;
						case 2:
							currentJob = 208;
							break;
						case 3:
							roll = Rand.GetRandomInt(0, 2);
							switch (roll)
							{
								case 0:
									currentJob = 208;
									break;
								case 1:
									currentJob = 210;
									break;
							}
							break;
					}
					break;
				case 1:
					// Each sub-type picks either from a random pool or a fixed job, and sub-type 7
					// lands on 86 whatever the roll. Sub-types with no case, such as 6, 8 or 12,
					// leave currentJob unchanged.
					switch (subType)
					{
						case 0:
							roll = Rand.GetRandomInt(0, 3);
							switch (roll)
							{
								case 0: currentJob = 17; break;
								case 1: currentJob = 82; break;
								case 2: currentJob = 15; break;
							}
							break;
						case 1:
							roll = Rand.GetRandomInt(0, 4);
							switch (roll)
							{
								case 0: currentJob = 82; break;
								case 1: currentJob = 17; break;
								case 2: currentJob = 13; break;
								case 3: currentJob = 15; break;
							}
							break;
						case 2:
							currentJob = 82;
							break;
						case 3:
							currentJob = 17;
							break;
						case 4:
							roll = Rand.GetRandomInt(0, 4);
							switch (roll)
							{
								case 0: currentJob = 17; break;
								case 1: currentJob = 82; break;
								case 2: currentJob = 13; break;
								case 3: currentJob = 15; break;
							}
							break;
						case 5:
							roll = Rand.GetRandomInt(0, 4);
							switch (roll)
							{
								case 0: currentJob = 17; break;
								case 1: currentJob = 82; break;
								case 2: currentJob = 13; break;
								case 3: currentJob = 15; break;
							}
							break;
						case 7:
							roll = Rand.GetRandomInt(0, 3);
							switch (roll)
							{
								case 0: currentJob = 86; break;
								case 1: currentJob = 86; break;
								case 2: currentJob = 86; break;
							}
							break;
						case 10:
							currentJob = 82;
							break;
						case 11:
							currentJob = 82;
							break;
						case 13:
							currentJob = 13;
							break;
						case 15:
							// For sub-type 15 the stage decides the job. Stage 0 never gets here
							// because of the early return at the top, and stages other than 1 to 3
							// leave currentJob unchanged.
							switch (stage)
							{
								case 1:
									currentJob = 82;
									break;
								case 2:
									currentJob = 17;
									break;
								case 3:
									switch (Rand.GetRandomInt(0, 3))
									{
										case 0: currentJob = 82; break;
										case 1: currentJob = 17; break;
										case 2: currentJob = 15; break;
									}
									break;
							}
							break;
					}
					break;
				case 2:
					// Whatever a stage branch assigns, the GetGeneAttack call after this switch
					// runs last and sets currentJob. The branches still decide when jobStep wraps:
					// after 2 in stage 0, after 5 in stage 1, and after 4 in stages 2 and 3.
					switch (stage)
					{
						case 0:
							switch (jobStep)
							{
								case 0:
									currentJob = 150;
									currentJob = GetGeneAttack();
									break;
								case 1:
									currentJob = 151;
									currentJob = GetGeneAttack();
									break;
								case 2:
									currentJob = 152;
									currentJob = 158;
									currentJob = GetGeneAttack();
									break;
								case 3:
									currentJob = 158;
									break;
								case 4:
									currentJob = 153;
									break;
								case 5:
									currentJob = 153;
									break;
							}
							jobStep++;
							if (jobStep > 2)
								jobStep = 0;
							break;
						case 1:
							switch (jobStep)
							{
								case 0:
									break;
								case 1:
									break;
								case 2:
									break;
								case 3:
									break;
								case 4:
									break;
								case 5:
									break;
							}
							currentJob = GetGeneAttack();
							jobStep++;
							if (jobStep > 5)
								jobStep = 0;
							break;
						case 2:
							switch (jobStep)
							{
								case 0:
									break;
								case 1:
									break;
								case 2:
									break;
								case 3:
									break;
								case 4:
									break;
							}
							currentJob = GetGeneAttack();
							jobStep++;
							if (jobStep > 4)
								jobStep = 0;
							break;
						case 3:
							switch (jobStep)
							{
								case 0:
									break;
								case 1:
									break;
								case 2:
									break;
								case 3:
									break;
								case 4:
									break;
							}
							currentJob = GetGeneAttack();
							jobStep++;
							if (jobStep > 4)
								jobStep = 0;
							break;
					}
					currentJob = GetGeneAttack();
					break;
				case 6:
					currentJob = 116;
					break;
				case 7:
                    // Sub-types 0 and 1 roll a job and set a fixed attackPosition of (500, 270).
                    // Sub-type 3 is fixed at 22 with attackPosition left at zero. Sub-type 2 and
                    // unlisted sub-types keep the previous currentJob.
                    switch (subType)
                    {
                        case 0:
                            // Two of the five handled roll values give 38 and three give 22.
                            roll = Rand.GetRandomInt(0, 5);
                            switch (roll)
                            {
                                case 0:
                                    currentJob = 38;
                                    break;
                                case 1:
                                    currentJob = 38;
                                    break;
                                case 2:
                                    currentJob = 22;
                                    break;
                                case 3:
                                    currentJob = 22;
                                    break;
                                case 4:
                                    currentJob = 22;
                                    break;
                            }
                            attackPosition = new Vector2(500, 270);
                            break;
                        case 1:
                            roll = Rand.GetRandomInt(0, 4);
                            switch (roll)
                            {
                                case 0:
                                    currentJob = 39;
                                    break;
                                case 1:
                                    currentJob = 39;
                                    break;
                                case 2:
                                    currentJob = 22;
                                    break;
                                case 3:
                                    currentJob = 22;
                                    break;
                            }
                            attackPosition = new Vector2(500, 270);
                            break;
                        case 3:
                            currentJob = 22;
                            break;
                        case 2:
                            break;
                    }
					break;
				case 8:
					currentJob = 19;
					break;
				case 10:
					roll = Rand.GetRandomInt(0, 5);
					switch (roll)
					{
						case 0:
							currentJob = 8;
							break;
						case 1:
							currentJob = 9;
							break;
						case 2:
							currentJob = 20;
							break;
						case 3:
							currentJob = 18;
							break;
						case 4:
							currentJob = 17;
							break;
					}
					break;
				case 11:
					roll = Rand.GetRandomInt(0, 2);
					switch (roll)
					{
						case 0:
							currentJob = 8;
							break;
						case 1:
							currentJob = 18;
							break;
					}
					break;
				case 12:
					roll = Rand.GetRandomInt(0, 2);
					switch (roll)
					{
						case 0:
							currentJob = 21;
							break;
						case 1:
							currentJob = 17;
							break;
					}
					break;
				case 13:
					currentJob = 18;
					break;
				case 14:
					roll = Rand.GetRandomInt(0, 3);
					switch (roll)
					{
						case 0:
							currentJob = 8;
							break;
						case 1:
							currentJob = 9;
							break;
						case 2:
							currentJob = 18;
							break;
					}
					break;
				case 17: //bat
					// Rolls 0 and 1 also take a random attackPosition from Rand.GetRandomVector2
					// with these bounds. Every roll queues job 50 to follow.
					roll = Rand.GetRandomInt(0, 5);
					switch (roll)
					{
						case 0: attackPosition = Rand.GetRandomVector2(-130f, 1000f, -400f, 0f); currentJob = 49; break;
						case 1: attackPosition = Rand.GetRandomVector2(-130f, 1000f, -400f, 0f); currentJob = 49; break;
						case 2: currentJob = 55; break;
						case 3: currentJob = 52; break;
						case 4: currentJob = 52; break;
					}
					queuedJob = 50;
                    break;
				case 25:
					// Each handled sub-type rolls a job and sets attackPosition to 350 on X,
					// mirrored to -350 when the second Rand call returns 0. Unlisted sub-types
					// keep the previous job and a zero attackPosition.
					switch (subType)
					{
						case 0:
							roll = Rand.GetRandomInt(0, 5);
							switch (roll)
							{
								case 0:
									currentJob = 90;
									break;
								case 1:
									currentJob = 90;
									break;
								case 2:
									currentJob = 91;
									break;
								case 3:
									currentJob = 95;
									break;
								case 4:
									currentJob = 95;
									break;
							}
							attackPosition = new Vector2(350, 0);
							if (Rand.GetRandomInt(0, 2) == 0)
								attackPosition.X *= -1;
							// For sub-type 0 a seven-step jobStep cycle then replaces the rolled
							// job: 90, 90, 90, 94, 95, 90, 99. The roll stands only if jobStep is
							// outside 0 to 6 on entry.
							switch (jobStep)
							{
								case 0:
									currentJob = 90;
									break;
								case 1:
									currentJob = 90;
									break;
								case 2:
									currentJob = 90;
									break;
								case 3:
									currentJob = 94;
									break;
								case 4:
									currentJob = 95;
									break;
								case 5:
									currentJob = 90;
									break;
								case 6:
									currentJob = 99;
									break;
							}
							jobStep++;
							if (jobStep > 6)
								jobStep = 0;
							break;
						case 4:
							roll = Rand.GetRandomInt(0, 5);
							switch (roll)
							{
								case 0:
									currentJob = 90;
									break;
								case 1:
									currentJob = 90;
									break;
								case 2:
									currentJob = 91;
									break;
								case 3:
									currentJob = 95;
									break;
								case 4:
									currentJob = 95;
									break;
							}
							attackPosition = new Vector2(350, 0);
							if (Rand.GetRandomInt(0, 2) == 0)
								attackPosition.X *= -1;
							break;
						case 5:
							roll = Rand.GetRandomInt(0, 5);
							switch (roll)
							{
								case 0:
									currentJob = 90;
									break;
								case 1:
									currentJob = 90;
									break;
								case 2:
									currentJob = 90;
									break;
								case 3:
									currentJob = 91;
									break;
								case 4:
									currentJob = 91;
									break;
							}
							attackPosition = new Vector2(350, 0);
							if (Rand.GetRandomInt(0, 2) == 0)
								attackPosition.X *= -1;
							break;
						case 6:
							roll = Rand.GetRandomInt(0, 5);
							switch (roll)
							{
								case 0:
									currentJob = 90;
									break;
								case 1:
									currentJob = 90;
									break;
								case 2:
									currentJob = 90;
									break;
								case 3:
									currentJob = 94;
									break;
								case 4:
									currentJob = 94;
									break;
							}
							attackPosition = new Vector2(350, 0);
							if (Rand.GetRandomInt(0, 2) == 0)
								attackPosition.X *= -1;
							break;
					}
					break;
				case 28:
					// In each sub-type, roll 1 sets attackPosition to (250, 0) and queues 78
					// behind 79. Sub-type 2 rolls only between 72 and that branch.
					switch (subType)
					{
						case 0:
							roll = Rand.GetRandomInt(0, 3);
							switch (roll)
							{
								case 0:
									currentJob = 72;
									break;
								case 1:
									attackPosition = new Vector2(250, 0);
									queuedJob = 78;
									currentJob = 79;
									break;
								case 2:
									currentJob = 75;
									break;
							}
							break;
						case 1:
							roll = Rand.GetRandomInt(0, 3);
							switch (roll)
							{
								case 0:
									currentJob = 72;
									break;
								case 1:
									attackPosition = new Vector2(250, 0);
									queuedJob = 78;
									currentJob = 79;
									break;
								case 2:
									currentJob = 75;
									break;
							}
							break;
						case 2:
							roll = Rand.GetRandomInt(0, 2);
							switch (roll)
							{
								case 0:
									currentJob = 72;
									break;
								case 1:
									attackPosition = new Vector2(250, 0);
									queuedJob = 78;
									currentJob = 79;
									break;
							}
							break;
						case 3:
							roll = Rand.GetRandomInt(0, 3);
							switch (roll)
							{
								case 0:
									currentJob = 72;
									break;
								case 1:
									attackPosition = new Vector2(250, 0);
									queuedJob = 78;
									currentJob = 79;
									break;
								case 2:
									currentJob = 75;
									break;
							}
							break;
					}
					// The mirror applies to every sub-type. When no branch set attackPosition its
					// X is still 0, so flipping it changes nothing.
					if (Rand.GetRandomInt(0, 2) == 0)
						attackPosition.X *= -1;
					break;
				case 29:
                    // Four of the nine handled values give 120. The jobStep switch below replaces
                    // the roll for jobStep 0 to 3, so the roll stands only when jobStep is outside
                    // that range on entry.
                    roll = Rand.GetRandomInt(0, 9);
					switch (roll)
					{
						case 0: currentJob = 122; break;
						case 1: currentJob = 120; break;
						case 2: currentJob = 120; break;
						case 3: currentJob = 120; break;
						case 4: currentJob = 184; break;
						case 5: currentJob = 121; break;
						case 6: currentJob = 122; break;
						case 7: currentJob = 189; break;
						case 8: currentJob = 120; break;
					}
                    // Besides the health and stun checks, the cue needs objectTimer above 240.
                    if (health > 0 && hitStun < 1 && objectTimer > 240)
                        Audio.PlayCue("renaquip2");
                    canCancel = true;
                    // Four-step cycle: GetRenaAttack, GetRenaAttack, the fixed job 121, then
                    // GetRenaAttack again, after which jobStep wraps to 0.
                    switch (jobStep)
                    {
                        case 0:
                            currentJob = GetRenaAttack();
                            break;
                        case 1:
                            currentJob = GetRenaAttack();
                            break;
                        case 2:
                            currentJob = 121;
                            break;
                        case 3:
                            currentJob = GetRenaAttack();
                            break;
                    }
                    jobStep++;
                    if (jobStep > 3)
                        jobStep = 0;
					break;
				case 30:
					// Three of the seven handled roll values give 61 and four give 62.
					roll = Rand.GetRandomInt(0, 7);
					switch (roll)
					{
						case 0: currentJob = 61; break;
						case 1: currentJob = 61; break;
						case 2: currentJob = 61; break;
						case 3: currentJob = 62; break;
						case 4: currentJob = 62; break;
						case 5: currentJob = 62; break;
						case 6: currentJob = 62; break;
					}
					break;
				case 40:
					// Five-step cycle. Steps 0 and 2 start 111, or 101 when IfTargetGapFits(400)
					// is true, and queue 101 either way. A false result also moves attackPosition
					// to a point 400 beyond the target.
					switch (jobStep)
					{
						case 0:
							currentJob = 111;
							if (IfTargetGapFits(400))
								currentJob = 101;
							queuedJob = 101;
							break;
						case 1:
							queuedJob = 100;
							currentJob = 103;
							break;
						case 2:
							currentJob = 111;
							if (IfTargetGapFits(400))
								currentJob = 101;
							queuedJob = 101;
							break;
						case 3:
							currentJob = 110;
							queuedJob = 114;
							break;
						case 4:
							currentJob = 104;
							break;
					}
					jobStep++;
					if (jobStep > 4)
						jobStep = 0;
					break;
				case 41:
					// Ten-step cycle built around 163: odd steps run 163 and queue a follow-up,
					// with GetCyboAttack2 or GetCyboAttack3 supplying it at steps 5 and 7. Steps 0
					// and 2 call those helpers directly.
					switch (jobStep)
					{
						case 0:
                            currentJob = GetCyboAttack2();
							break;
						case 1:
							currentJob = 163;
							queuedJob = 165;
							break;
						case 2:
							currentJob = GetCyboAttack3();
							break;
						case 3:
							currentJob = 163;
							queuedJob = 167;
							break;
						case 4:
							currentJob = 165;
							break;
						case 5:
                            currentJob = 163;
                            queuedJob = GetCyboAttack2();
							break;
						case 6:
							currentJob = 165;
							break;
						case 7:
                            currentJob = 163;
                            queuedJob = GetCyboAttack3();
							break;
						case 8:
							currentJob = 167;
							break;
						case 9:
							currentJob = 163;
							queuedJob = 165;
							break;
					}
					jobStep++;
					if (jobStep > 9)
						jobStep = 0;
					break;
				case 49:
					switch (subType)
					{
						case 0:
							// Aims at a point near the target. X shifts by a Rand integer times
							// 60, and Y by a negative random amount drawn with bounds -150 and
							// -330.
							attackPosition = Game1.GetActorPosition(attackTarget);
                            attackPosition.X += Rand.GetRandomInt(-5, 5) * 60;
                            attackPosition.Y += Rand.GetRandomFloat(-150, -330);
							currentJob = 140;
                            // jobStep is incremented before the stage switch, so the cases below
                            // start at 1, not 0.
                            jobStep++;
                            if (health > 0 && hitStun < 1)
                                Audio.PlayCue("joanquip1");
                            canCancel = true;
                            // Cases that only set queuedJob keep currentJob at 140 from above.
                            // queuedJob is not cleared at the top of GetAttack, so steps without a
                            // case keep the last queued value. For stage 0, steps 1 to 4 give 148,
                            // then 140 queuing 141, then 140 queuing 143, then 134, and step 4
                            // wraps jobStep to 0.
                            switch (stage)
                            {
                                case 0:
                                    switch (jobStep)
                                    {
                                        case 1:
                                            currentJob = 148;
                                            break;
                                        case 2:
                                            queuedJob = 141;
                                            break;
                                        case 3:
                                            queuedJob = 143;
                                            break;
                                        case 4:
                                            currentJob = 134;
                                            break;
                                    }
                                    if (jobStep > 3)
                                        jobStep = 0;
                                    break;
                                case 1:
                                    switch (jobStep)
                                    {
                                        case 1:
                                            currentJob = 136;
                                            queuedJob = 149;
                                            break;
                                        case 2:
                                            queuedJob = 143;
                                            break;
                                        case 3:
                                            currentJob = 148;
                                            break;
                                        case 4:
                                            currentJob = 136;
                                            queuedJob = 149;
                                            break;
                                        case 5:
                                            currentJob = 134;
                                            break;
                                        case 6:
                                            queuedJob = 139;
                                            break;
                                    }
                                    // Stage 1 wraps after step 6, which queues 139, so its cycle
                                    // has six steps.
                                    if (jobStep > 5)
                                        jobStep = 0;
                                    break;
                                case 2:
                                    switch (jobStep)
                                    {
                                        case 1:
                                            currentJob = 136;
                                            queuedJob = 149;
                                            break;
                                        case 2:
                                            queuedJob = 143;
                                            break;
                                        case 3:
                                            currentJob = 148;
                                            break;
                                        case 4:
                                            currentJob = 136;
                                            queuedJob = 149;
                                            break;
                                        case 5:
                                            currentJob = 134;
                                            break;
                                        case 6:
                                            queuedJob = 139;
                                            break;
                                        case 7:
                                            currentJob = 136;
                                            queuedJob = 149;
                                            break;
                                        case 8:
                                            currentJob = 134;
                                            currentJob = 142;
                                            break;
                                        case 9:
                                            currentJob = 142;
                                            break;
                                    }
                                    // Wraps once jobStep passes 7, so step 7 (136 queuing 149)
                                    // ends the cycle.
                                    if (jobStep > 7)
                                        jobStep = 0;
                                    break;
                            }
							break;
						case 1:
                            attackPosition = Game1.GetActorPosition(attackTarget);
                            attackPosition.X += Rand.GetRandomInt(-5, 5) * 60;
                            attackPosition.Y += Rand.GetRandomFloat(-150, -330);
                            // GetJoanRush is called twice and its results pass through currentJob
                            // and queuedJob. The last two assignments settle the pair: currentJob
                            // 133 with 141 queued.
                            currentJob = GetJoanRush();
							if (currentJob == 149 || currentJob == 137)
							{
								queuedJob = currentJob;
								currentJob = 140;
							}
                            queuedJob = GetJoanRush();
							currentJob = 140;
                            currentJob = 133;
							queuedJob = 141;
							break;
					}
					break;
			}
        }

        /// <summary>
        /// Returns true only while both holdR and dodged are set. Each true result plays the
        /// counter cue, spawns spark 259 and sets forcedInvincible to 25, while counterCount rises
        /// by one up to a cap of 5.
        /// </summary>
        public bool CanWildCounter()
        {
            if (holdR && dodged)
            {
                if (counterCount < 5)
                    counterCount++;
                Audio.PlayCue("counter");
                SparkTest(259, 30);
                forcedInvincible = 25;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests whether more than _distance lies between the target and a screen bound. A target
        /// to the right of this object is measured against currentBounds.Left; otherwise the right
        /// bound is used. Example: target X 900, this object at 500 and Left 300 give 600 &gt; 400,
        /// so it returns true with attackPosition untouched. With Left 600 the gap is 300, so
        /// attackPosition becomes (1300, own Y) and it returns false.
        /// </summary>
        public bool IfTargetGapFits(int _distance)
        {
            if (Game1.GetActorPosition(attackTarget).X > position.X)
            {
                if (Game1.GetActorPosition(attackTarget).X - Game1.currentBounds.Left > _distance)
                    return true;
                attackPosition = new Vector2(Game1.GetActorPosition(attackTarget).X + _distance, position.Y);
            }
            else
            {
                // Equal X values land in this branch, so they are measured against the right
                // bound.
                if (Game1.currentBounds.Right - Game1.GetActorPosition(attackTarget).X > _distance)
                    return true;
                attackPosition = new Vector2(Game1.GetActorPosition(attackTarget).X - _distance, position.Y);
            }
            return false;
        }

        /// <summary>
        /// Runs each frame of a sentry job, keyed to jobFrame. Throughout, it zeroes velocity,
        /// ignores gravity, holds dash and faces the target. Frames 51 to 69 steer at the target,
        /// and frames 51 to 55 also hold B.
        /// </summary>
        public void NinjaSentryShuri()
        {
            if (jobFrame > 50 && jobFrame < 70)
                StickTarget();
            if (jobFrame > 50 && jobFrame < 56)
                holdB = true;
            // Each call multiplies leftStickY by a factor from Rand with bounds -1.1 and -0.9,
            // reversing its sign. In frames 51 to 69 this applies to the direction StickTarget has
            // just written.
            leftStickY *= Rand.GetRandomFloat(-1.1f, -0.9f);
            velocity *= 0f;
            ignoreGravity = true;
            holdDash = true;
            GetFaceTargetRotation();
            if (jobFrame > 10 && jobFrame < 50)
                Game1.GetAssaultImage(index, 0);
            switch (jobFrame)
            {
                case 1: attackTarget = Game1.GetAttackTarget(); break;
                case 50: currentInput.X = 3; currentInput.Y = 3; break;
                case 75:
                    canCancel = true;
                    currentInput.Y = 6;
                    currentInput.X = 9;
                    // Skips ahead by 80 times sentryRate plus half of player 0's POW bonus,
                    // truncated to int. Example: sentryRate 1 and a bonus of 20 give 80 + 10 = 90,
                    // so jobFrame becomes 165. With sentryRate 1.5 and no bonus the jump is 120,
                    // giving 195, which the check below wraps to 0.
                    jobFrame += (int)(80 * sentryRate + Game1.GetActorWildPlusPOW(Game1.GetPlayerActorIndex(0)) * 0.5f);
                    break;
                case 170: jobFrame = 0; break;
            }
            // Catches any jump past 170, since case 170 matches only that exact value.
            if (jobFrame > 170)
                jobFrame = 0;
        }

        /// <summary>
        /// Stops stick input and switches to job 14, starting from frame 0.
        /// </summary>
        public void DoNothing()
        {
            leftStickX = 0;
            leftStickY = 0;
            jobFrame = 0;
            currentJob = 14;
        }

        /// <summary>
        /// Writes the unit direction from this object to attackPosition into the stick axes. If the
        /// two positions are equal the difference is zero, and Vector2.Normalize then yields NaN
        /// components.
        /// </summary>
        public void StickPosition()
        {
            storedVelocity = attackPosition - position;
            storedVelocity.Normalize();
            leftStickX = storedVelocity.X;
            leftStickY = storedVelocity.Y;
        }

        /// <summary>
        /// Same as StickPosition, but it aims at the target's current position as reported by
        /// Game1.
        /// </summary>
        public void StickTarget()
        {
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            storedVelocity.Normalize();
            leftStickX = storedVelocity.X;
            leftStickY = storedVelocity.Y;
        }

        /// <summary>
        /// Types 90 and 7 only record a side: approachLeft becomes true when targetLeft() is false.
        /// Other types, when on the wrong side of the target for approachLeft, head for a point 500
        /// beyond the target on the chosen side. They overwrite velocity with the stick direction,
        /// vertical component halved, times 6; for example, direction (-0.8, -0.6) gives velocity
        /// (-4.8, -1.8).
        /// </summary>
        public void ApproachSide()
        {
            if (actorType == 90 || actorType == 7)
            {
                if (targetLeft())
                    approachLeft = false;
                else
                    approachLeft = true;
            }
            else
            {
                if (approachLeft && position.X > Game1.GetActorPosition(attackTarget).X)
                {
                    attackPosition = Game1.GetActorPosition(attackTarget);
                    attackPosition.X -= 500;
                    StickPosition();
                    velocity.X = leftStickX;
                    velocity.Y = leftStickY * 0.5f;
                    velocity *= 6;
                }
                else if (!approachLeft && position.X < Game1.GetActorPosition(attackTarget).X)
                {
                    attackPosition = Game1.GetActorPosition(attackTarget);
                    attackPosition.X += 500;
                    StickPosition();
                    velocity.X = leftStickX;
                    velocity.Y = leftStickY * 0.5f;
                    velocity *= 6;
                }
            }
        }

        /// <summary>
        /// Keeps a ground distance band around the target and changes only velocity.X. Beyond 300
        /// it moves in: at 4 times the stick X past walkBuffer 400, or walking at 2 times between
        /// 300 and 400. Closer than 100 (300 minus frontBuffer 200) it backs away, walking at 3
        /// times since that distance never exceeds 400. Between 100 and 300 velocity is kept and
        /// walking stays false.
        /// </summary>
        public void GroundApproach()
        {
            approachDistance = 300;
            walkBuffer = 400;
            frontBuffer = 200;
            ignoreFriction = false;
            ignoreGravity = false;
            holdDash = false;
            walking = false;
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            // Euclidean length of the offset to the target.
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
            if (targetDistance > approachDistance)
            {
                StickTarget();
                velocity.X = leftStickX;
                if (targetDistance > walkBuffer)
                {
                    walking = false;
                    velocity.X *= 4;
                }
                else
                {
                    walking = true;
                    velocity.X *= 2;
                }
            }
            else if (targetDistance < approachDistance - frontBuffer)
            {
                StickTarget();
                velocity.X = leftStickX;
                velocity.X *= -1;
                if (targetDistance > walkBuffer)
                {
                    walking = false;
                    velocity.X *= 4;
                }
                else
                {
                    walking = true;
                    velocity.X *= 3;
                }
            }
            // Zeroes attackPosition at the end of every ground approach step, clearing any point
            // GetAttack stored.
            attackPosition *= 0;
        }

        /// <summary>
        /// Flying version of the distance band with full 2D velocity. Beyond 400 it moves toward
        /// the target at 2 times the unit direction, within 100 it moves away at the same speed,
        /// and in between it keeps velocity. ApproachSide runs last and may replace this velocity.
        /// </summary>
        public void AirApproach()
        {
            approachDistance = 400;
            frontBuffer = 300;
            // Input (9, 6) is written on the first frame and on any frame where currentAction is
            // not 69, except for types 7, 49 and 90.
            if (jobFrame == 1 || currentAction != 69)
            {
                if (actorType != 7 && actorType != 49 && actorType != 90)
                {
                    currentInput.Y = 6;
                    currentInput.X = 9;
                }
            }
            ignoreFriction = true;
            ignoreGravity = true;
            holdDash = true;
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
            if (targetDistance > approachDistance)
            {
                StickTarget();
                velocity.X = leftStickX;
                velocity.Y = leftStickY;
                velocity *= 2;
            }
            else if (targetDistance < approachDistance - frontBuffer)
            {
                StickTarget();
                velocity.X = leftStickX;
                velocity.Y = leftStickY;
                velocity *= -2;
            }
            attackPosition *= 0;
            GetFaceTargetRotation();
            ApproachSide();
        }

        /// <summary>
        /// Follows the same steps as AirApproach with a wider band: it closes in beyond 700 and
        /// retreats within 100.
        /// </summary>
        public void MechApproach()
        {
            approachDistance = 700;
            frontBuffer = 600;
            if (jobFrame == 1 || currentAction != 69)
            {
                if (actorType != 7 && actorType != 49 && actorType != 90)
                {
                    currentInput.Y = 6;
                    currentInput.X = 9;
                }
            }
            ignoreFriction = true;
            ignoreGravity = true;
            holdDash = true;
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
            if (targetDistance > approachDistance)
            {
                StickTarget();
                velocity.X = leftStickX;
                velocity.Y = leftStickY;
                velocity *= 2;
            }
            else if (targetDistance < approachDistance - frontBuffer)
            {
                StickTarget();
                velocity.X = leftStickX;
                velocity.Y = leftStickY;
                velocity *= -2;
            }
            attackPosition *= 0;
            GetFaceTargetRotation();
            ApproachSide();
        }

        /// <summary>
        /// An invisible object is sent to frame 51, which matches neither case, so no input is
        /// written while it stays invisible. Otherwise frame 1 clears ethereal and sets input (3,
        /// 6), and frame 50 sets input (3, 3); both frames allow cancelling.
        /// </summary>
        public void FoxApproach()
        {
            if (invisible)
                jobFrame = 51;
            switch (jobFrame)
            {
                case 1:
                    ethereal = false;
                    canCancel = true;
                    currentInput.X = 3;
                    currentInput.Y = 6;
                    break;
                case 50:
                    canCancel = true;
                    currentInput.X = 3;
                    currentInput.Y = 3;
                    break;
            }
        }

        /// <summary>
        /// Dispatches the approach step by actorType. Types 2 to 5, 29 and unlisted types do
        /// nothing here, and type 7 of sub-type 3 skips movement. Types 41 and 49 only turn toward
        /// the target.
        /// </summary>
        public void Approach()
        {
            switch (actorType)
            {
                case 1: AirApproach(); break;
                case 6: FoxApproach(); break;
                case 7: if (subType != 3) MechApproach(); break;
                case 28: GroundApproach(); break;
                case 30: GroundApproach(); break;
                case 41: FaceTarget(); break;
                case 49: FaceTarget(); break;
                case 90: AirApproach(); break;
                case 2: break;
                case 3: break;
                case 4: break;
                case 5: break;
                case 29: break;
            }
        }
    }
}
