/*
 * Holds static helpers of the game class that pass each frame's controller state to the actor
 * list, check that list for remaining enemies, bosses or event children, start hit-spark bursts,
 * and set shared tuning values from the difficulty level. Most members read or write the static
 * actors and Players arrays. They reach a player's actor through Players[n].index, so both arrays
 * must be filled before any call. UpdateDifficulty should run after difficulty changes: it first
 * wraps the level back into 0..difficultyMax and then writes the scaled values from it in one
 * pass. The palette lookups turn a character number and palette slot into a color-table index.
 */
using Microsoft.Xna.Framework; 
using Microsoft.Xna.Framework.Graphics; 
using Microsoft.Xna.Framework.Input; 
using Microsoft.Xna.Framework.Media;
using Aces_Wild_Proto.map;

namespace Aces_Wild_Proto
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Copies one frame of controller state onto the actor owned by player _player. The button
        /// parameters go to differently named flags: _holdCom to holdX, _holdSma to holdY,
        /// _holdChas to holdB and _holdDodge to holdR. GetActorBuffer is called only on the
        /// live-input branch, so nothing is buffered while input is ignored.
        /// </summary>
        public static void PlayerInput(Vector2 _input, Vector2 _left, Vector2 _right, bool _holdCom, bool _holdSma, bool _holdChas, bool _holdJump, bool _holdDash, bool _holdDodge, int _player)
        {
            // While input is ignored, the actor's fields are still overwritten rather than left
            // alone. Without this, buttons held when the freeze began would stay pressed for the
            // whole freeze.
            if (ignoreInput)
            {
                actors[Players[_player].index].currentInput.X = 0f;
                // The neutral input is the vector (0, 5), not the zero vector; only X is cleared
                // to zero.
                actors[Players[_player].index].currentInput.Y = 5f;

                actors[Players[_player].index].leftStickX = 0f;
                actors[Players[_player].index].leftStickY = 0f;

                actors[Players[_player].index].rightStickX = 0f;
                actors[Players[_player].index].rightStickY = 0f;


                // All six hold flags are forced to false, so a frozen frame reports no button as
                // held.
                actors[Players[_player].index].holdX = false;
                actors[Players[_player].index].holdY = false;
                actors[Players[_player].index].holdB = false;
                actors[Players[_player].index].holdJump = false;
                actors[Players[_player].index].holdDash = false;
                actors[Players[_player].index].holdR = false;
            }
            else
            {
                // Vector2 is a struct, so this assignment copies the value into the actor's field.
                actors[Players[_player].index].currentInput = _input;

                actors[Players[_player].index].leftStickX = _left.X;
                actors[Players[_player].index].leftStickY = _left.Y;

                actors[Players[_player].index].rightStickX = _right.X;
                actors[Players[_player].index].rightStickY = _right.Y;


                actors[Players[_player].index].holdX = _holdCom;
                actors[Players[_player].index].holdY = _holdSma;
                actors[Players[_player].index].holdB = _holdChas;
                actors[Players[_player].index].holdJump = _holdJump;
                actors[Players[_player].index].holdDash = _holdDash;
                actors[Players[_player].index].holdR = _holdDodge;

                // This call comes after all stick and button fields are written, so GetActorBuffer
                // sees this frame's complete input.
                actors[Players[_player].index].GetActorBuffer();
            }
           
        }

        /// <summary>
        /// Returns false at the first actor slot that counts as a live enemy, and true if the scan
        /// finds none. A slot counts when all of these hold: its actorType is not -1, 26, 15, 42 or
        /// 44, its health is above zero, it is not a projectile, and its team is 1. For example, a
        /// team-1 actor of type 3 with health 10 makes the result false. The same actor with health
        /// 0, or with projectile set, is skipped.
        /// </summary>
        public static bool NoEnemies()
        {         
		    // The loop walks indices 0 through actors.Capacity - 1.
		    for (int c = 0; c < actors.Capacity; c++)
            {
                // The checks are joined with &&, so evaluation stops at the first one that fails.
                if (actors[c].actorType != -1 && actors[c].actorType != 26 && actors[c].actorType != 15 && actors[c].health > 0 && actors[c].actorType != 42 && actors[c].actorType != 44 && !actors[c].projectile && actors[c].team == 1)
				{
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Calls KOEnemy on each actor of type 55 whose subType is 1, 2, 3 or 4. A type 55 actor
        /// with subType 0, or any other subType, is left untouched. For example, type 55 with
        /// subType 2 is knocked out, while type 55 with subType 0 stays.
        /// </summary>
        public static void ClearRexClones()
        {         
		    for (int c = 0; c < actors.Capacity; c++)
            {
			    if(actors[c].actorType == 55)
			    {
				    if(actors[c].subType == 1 || actors[c].subType == 2 || actors[c].subType == 3 || actors[c].subType == 4)
				    {
					    actors[c].KOEnemy();
				    }
			    }
		    }
        }

        /// <summary>
        /// Uses the same type, health and team filter as NoEnemies, but only actors with boss set
        /// count. Projectiles are not excluded here, so a team-1 projectile flagged boss with
        /// health above zero still makes the result false.
        /// </summary>
        public static bool NoBoss()
        {
            for (int c = 0; c < actors.Capacity; c++)
            {
                if (actors[c].actorType != -1 && actors[c].actorType != 26 &&
                    actors[c].actorType != 15 && actors[c].health > 0 && 
                    actors[c].actorType != 42 && actors[c].actorType != 44 
                    && actors[c].team == 1 &&actors[c].boss)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true while the child count stored for _event is below _value. For example, a
        /// count of 2 with _value 3 gives true, and a count of 3 or more gives false.
        /// </summary>
        public static bool ChildLess(int _event, int _value)
        {
            if (eventMothers[_event] >= _value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the event's child count is zero or negative. It also returns true
        /// whenever specialKO is set and player 0's actor has health above zero, whatever the
        /// count. For example, a count of 4 with specialKO set and player health 50 gives true.
        /// </summary>
        public static bool NoChildren(int _event)
        {
            // This check runs before the count check, so it wins even when children remain.
            if (specialKO && actors[Players[0].index].health > 0)
                return true;

            // Any positive count blocks the result; a count of exactly 0 passes.
            if (eventMothers[_event] > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts a burst at _pos from the pool of hit-spark slots, where sparkType 0 marks a free
        /// slot. One type 143 spark is placed first. Then up to 18 more sparks are placed, each
        /// taking the lowest free slot. Every search restarts at index 0, but slots already claimed
        /// now have a nonzero type, so each search moves past them. When the pool runs out, the
        /// remaining sparks are skipped without error.
        /// </summary>
        public static void CollisionEffect(Vector2 _pos, int _side)
        {
            for (int c = 0; c < hitSparks.Length; c++)
            {
                if (hitSparks[c].sparkType == 0)
                {
                    hitSparks[c].currentFrame = 0;
                    hitSparks[c].sparkType = 143;
                    hitSparks[c].ownerIndex = 0;
                    hitSparks[c].position = _pos;
                    // The _side argument is carried in the spark's timer field.
                    hitSparks[c].timer = _side;
                    // The break makes sure only one slot is claimed for the leading spark.
                    break;
                }
            }       
            // Eighteen passes, where d % 6 == 0 is true for d = 0, 6 and 12. That gives three type
            // 140 sparks and fifteen type 117 sparks.
            for (int d = 0; d < 18; d++)
            {
                for (int h = 0; h < hitSparks.Length; h++)
                {
                    if (hitSparks[h].sparkType == 0)
                    {
                        hitSparks[h].currentFrame = 0;
                        if (d % 6 == 0)
                        {
                            hitSparks[h].sparkType = 140;
                        }
                        else
                        {
                            hitSparks[h].sparkType = 117;
                        }
                        hitSparks[h].ownerIndex = 0;
                        hitSparks[h].position = _pos;
                        hitSparks[h].timer = _side;
                        // The break ends the slot search after one claim, so each pass adds at
                        // most one spark.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Skipped entirely while Transition is true. Otherwise each entry in Players gets its
        /// meter update, in array order.
        /// </summary>
        public void UpdateMeters()
        {
            if (!Transition)
            {
                for (int c = 0; c < Players.Length; c++)
                {
                    Players[c].UpdateMeters();
                }
            }                       
        }
        /// <summary>
        /// Resets exitTarget and targetMap to the starting values, then lets a non-empty debugStage
        /// override the map. It places player 0 at startingPosition and only then gives the chosen
        /// path to theMap.
        /// </summary>
        public void SetStage()
        {
            exitTarget = startingPosition;
            targetMap = startingMap;

            // The override runs after the default is assigned, so a non-empty debugStage replaces
            // startingMap.
            if (debugStage != "")
            {
                targetMap = debugStage;
            }

            SetPlayerPosition(0, startingPosition);

            // The map path is set last, so it receives the final targetMap after any debug
            // override.
            theMap.path = targetMap;
        }
        /// <summary>
        /// Performs the same steps as SetStage, in the same order: default exit and map, the
        /// optional debug override, player 0's position, then the map path.
        /// </summary>
        public void GetStageSelection()
        {
            exitTarget = startingPosition;
            targetMap = startingMap;

            if (debugStage != "")
            {
                targetMap = debugStage;
            }

            SetPlayerPosition(0, startingPosition);

            theMap.path = targetMap;
        }

        /// <summary>
        /// Returns true only when player 0's actor has arial set and its stepDown is below 1. A
        /// stepDown of 1 or more counts as not aerial even while arial is set.
        /// </summary>
        public static bool GetPlayerAerial()
        {
            if (actors[Players[0].index].arial && actors[Players[0].index].stepDown < 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The index is not checked, so _player must be a valid index into Players.
        /// </summary>
        public static Vector2 GetPlayerPosition(int _player)
        {
            return actors[Players[_player].index].position;
        }

        /// <summary>
        /// Returns the position of the first player, in array order, that is both alive and active.
        /// If no player qualifies, it falls back to player 0's actor position even if that player
        /// is dead or inactive, so a position is always returned.
        /// </summary>
        public static Vector2 GetAlivePlayerPosition()
        {
            for (int c = 0; c < Players.Length; c++)
            {
                if (Players[c].alive && Players[c].active)
                {
                    return actors[Players[c].index].position;
                }
            }
            return actors[Players[0].index].position;
        }

        /// <summary>
        /// Always reads player 0; no other player's previous position is available through this
        /// helper.
        /// </summary>
        public static Vector2 GetPlayerPrevPosition()
        {
            return actors[Players[0].index].prevPosition;
        }

        /// <summary>
        /// A negative index returns the origin instead of indexing the list. Indices past the end
        /// are not checked.
        /// </summary>
        public static Vector2 GetActorPosition(int _index)
        {
            if (_index < 0)
            {
                return new Vector2(0, 0);
            }
            else
            {
                return actors[_index].position;
            }
        }

        /// <summary>
        /// Unlike GetActorPosition, there is no guard here, so a negative index goes straight into
        /// the list lookup.
        /// </summary>
        public static Vector2 GetActorPrevPosition(int _index)
        {
            return actors[_index].prevPosition;
        }

        /// <summary>
        /// Returns the actor's player field as stored, with no bounds check on _index.
        /// </summary>
        public static int GetActorPlayer(int _index)
        {
            return actors[_index].player;
        }

        /// <summary>
        /// Cycles the step through 0, 1, 2, 3 and back to 0, one step per call.
        /// </summary>
        public void UpdateMapStep()
        {
            mapFlameAniStep++;
            if (mapFlameAniStep > 3)
            {
                mapFlameAniStep = 0;
            }
        }

        /// <summary>
        /// When quitSwitch is set, this asks the XNA game loop to exit. The cursor decay below
        /// still runs in that call.
        /// </summary>
        public void UpdateQuitScreen()
        {
            if (quitSwitch == true)
            {
                Exit();
            }

            // Each call scales the cursor by 0.75 and truncates to a byte, so 100 becomes 75, then
            // 56, 42 and so on. Small values reach zero: 3 becomes 2, then 1, then 0.
            pauseCursor = (byte)((float)pauseCursor * 0.75f);
        }

        /// <summary>
        /// Cycles mapFlash through 0 to 5, six values, before wrapping to 0.
        /// </summary>
        public static void UpdateMapFlash()
        {
            mapFlash++;
            if (mapFlash > 5)
            {
                mapFlash = 0;
            }
        }

        /// <summary>
        /// Levels 0 through 8 have their own labels. Any other value, including a negative one,
        /// falls back to the level 1 label.
        /// </summary>
        public static string GetDifficultyName(int _difficult)
        {
            switch (_difficult)
            {
                case 0:
                    return "Calm";
                case 1:
                    return "Sassy!";
                case 2:
                    return "Wild!!";
                case 3:
                    return "Maniac!!!";
                case 4:
                    return "Maximus!!!!";
                case 5:
                    return "Heat Chain";
                case 6:
                    return "Ante Up";
                case 7:
                    return "Ace Shot";
                case 8:
                    return "Fast Heat";
                default:
                    return "Sassy!";
            }
        }          

        /// <summary>
        /// Wraps difficulty into range, then sets each shared tuning value from a formula that is
        /// linear in the level. For example, at level 2: PanicHealth 0.8, PanicDefault 24,
        /// PanicPenalty 30, score mod 1.0, chargeMax 2500, damage 0.09, assaultBase 270,
        /// assaultInfluence 3, WildAssaultInfluence 0.75, BonusAssaultInfluence 1.6,
        /// KOAssaultInfluence 160, WildChargeInfluence 3, BonusChargeInfluence 45,
        /// KOChargeInfluence 275, EnemyHealth 0.55 and BossSpeed 1.35.
        /// </summary>
        public static void UpdateDifficulty()
        {
            // heatChain is cleared here and never set again in this method, so it is always false
            // after this path.
            heatChain = false;
            // Any value above the maximum becomes 0, and any negative value becomes difficultyMax.
            // Stepping past either end therefore cycles around instead of clamping.
            if (difficulty > difficultyMax)
            {
                difficulty = 0;
            }
            if (difficulty < 0)
            {
                difficulty = difficultyMax;
            }

            GameObject.getAngry = false;
            // Anger is on from level 2 upward; levels 0 and 1 leave it off.
            if (difficulty>1)
                GameObject.getAngry=true;

            // Drops 0.1 per level: 1.0 at level 0, 0.6 at level 4 and 0.2 at level 8.
            GameObject.DifficultyPanicHealth = 1.0f - 0.1f*difficulty;

            GameObject.DifficultyCoopPenalty = 1.5f;

            // Both panic values rise per level, with the penalty climbing faster. Level 0 gives 20
            // and 24; level 4 gives 28 and 36.
            Player.PanicDefault = 20 + 2*difficulty;
            Player.PanicPenalty = 24 + 3*difficulty;
           
            // The score multiplier rises 0.25 per level: 0.5 at level 0, 1.0 at level 2 and 2.5 at
            // level 8.
            GameObject.difficultyScoreMod = 0.50f + difficulty * .25f;

            GameObject.difficultyPlayerStrength = 1.5f;
            GameObject.DifficultyCrashMod = 1.5f;
            GameObject.DifficultyRapidMod = 1.1f;           

            GameObject.healthGain = 15.0f;
            
            // Falls 250 per level: 3000 at level 0 and 2000 at level 4.
            GameObject.chargeMax = 3000-250*difficulty;

            GameObject.difficultyDamage = 0.07f + difficulty * .01f;

            // Falls 40 per level: 350 at level 0 and 190 at level 4.
            assaultBase = 350 - difficulty * 40;
            assaultInfluence = 1+difficulty;
            WildAssaultInfluence = 0.5f+difficulty*.125f;
            BonusAssaultInfluence = 1.2f + .2f*difficulty;
            KOAssaultInfluence = 100 + 30*difficulty;
            WildChargeInfluence = 1.0f+difficulty;
            // Grows 15 per level: 15 at level 0 and 75 at level 4.
            BonusChargeInfluence = 15.0f+difficulty*15;
            KOChargeInfluence = 225+difficulty*25;

            GameObject.WildPenalty = 0.09f;
            GameObject.difficultyHitStunMod = 0;
            GameObject.sentryRate = 0.1f;

            // Rises 0.05 per level: 0.45 at level 0 and 0.65 at level 4.
            GameObject.DifficultyEnemyHealth = 0.45f+difficulty*.05f;
            GameObject.DifficultyWildDamagePenalty = 0.2f + .085f*difficulty;
            GameObject.DifficultyBonusDamagePenalty = 2.0f + 1.0f*difficulty;
            // Rises 0.5 per level, far steeper than the other boss values: 0.35 at level 0 and
            // 2.35 at level 4.
            GameObject.DifficultyBossSpeed = 0.35f+.5f*difficulty;

            GameObject.DifficultyArmorRestore = 0.3f;
            // Rises 0.1 per level: 0.3 at level 0 and 0.7 at level 4.
            GameObject.difficultyBossArmor = 0.3f + .1f*difficulty;


            // Rises only 0.001 per level, so level 8 gives 0.058.
            GameObject.DifficultyWildLossPenalty = 0.05f + .001f*difficulty;       
        }
        /// <summary>
        /// Applies the same wrap, then a fixed value table for each of levels 0 to 5. A level above
        /// 5 hits the empty default branch. Only heatChain is cleared in that case, and every other
        /// tuning value keeps whatever it held before. Case 5 is the only branch that sets
        /// heatChain.
        /// </summary>
        public static void UpdateDifficultyOLD()
        {
            #region
            heatChain = false;
            if (difficulty > difficultyMax)
            {
                difficulty = 0;
            }
            if (difficulty < 0)
            {
                difficulty = difficultyMax;
            }
            // The default label comes first in the switch, but this does not affect which case
            // matches.
            switch (difficulty)
            {
                default:
                    break;
                case 0:
                    // Levels 0 to 4 differ mainly in panic health, score mod, chargeMax, damage,
                    // assault base, enemy health, bonus damage penalty, boss speed and boss armor.
                    // The multipliers for co-op, strength, crash and rapid are the same in every
                    // case.
                    GameObject.DifficultyPanicHealth = 1.0f;

                    GameObject.getAngry = false;
                    GameObject.DifficultyCoopPenalty = 1.5f;

                    Player.PanicDefault = 20;
                    Player.PanicPenalty = 25;                              

                    GameObject.difficultyPlayerStrength = 1.5f;
                    GameObject.DifficultyCrashMod = 1.5f;
                    GameObject.DifficultyRapidMod = 1.1f;

                    GameObject.difficultyScoreMod = 0.5f;
                    GameObject.healthGain = 15.0f;
                    GameObject.chargeMax = 3000f;

                    GameObject.difficultyDamage = 0.085f;

                    assaultBase = 340;
                    assaultInfluence = 3;
                    WildAssaultInfluence = 0.6f;
                    BonusAssaultInfluence = 1.4f;
                    KOAssaultInfluence = 100;
                    WildChargeInfluence = 3;
                    BonusChargeInfluence = 15;
                    KOChargeInfluence = 250;

                    GameObject.WildPenalty = 0.09f;
                    GameObject.difficultyHitStunMod = 0;
                    GameObject.sentryRate = 0.1f;
                    GameObject.DifficultyEnemyHealth = 0.5f;
                    GameObject.DifficultyWildDamagePenalty = 0.4f;
                    GameObject.DifficultyBonusDamagePenalty = 2.0f;
                    GameObject.DifficultyBossSpeed = 0.35f;
                    #region Safe
                    GameObject.DifficultyArmorRestore = 0.3f;
                    GameObject.difficultyBossArmor = 0.3f;
                    #endregion

                    GameObject.DifficultyWildLossPenalty = 0.05f;

                    break;
                case 1:
                    GameObject.DifficultyPanicHealth = 0.9f;
                    GameObject.getAngry = false;
                    GameObject.DifficultyCoopPenalty = 1.5f;

                    Player.PanicDefault = 25;
                    Player.PanicPenalty = 28;
                    
                    GameObject.difficultyPlayerStrength = 1.5f;
                    GameObject.DifficultyCrashMod = 1.5f;
                    GameObject.DifficultyRapidMod = 1.1f;

                    GameObject.difficultyScoreMod = 0.75f;
                    GameObject.healthGain = 15.0f;
                    GameObject.chargeMax = 2700f;

                    GameObject.difficultyDamage = 0.089f;

                    assaultBase = 340;
                    assaultInfluence = 3;   
                    WildAssaultInfluence = 0.75f;
                    BonusAssaultInfluence = 1.4f;
                    KOAssaultInfluence = 100;
                    WildChargeInfluence = 3;
                    BonusChargeInfluence = 30;
                    KOChargeInfluence = 250;

                    GameObject.WildPenalty = 0.09f;
                    GameObject.difficultyHitStunMod = 0;
                    GameObject.sentryRate = 0.1f;
                    GameObject.DifficultyEnemyHealth = 0.52f;
                    GameObject.DifficultyWildDamagePenalty = 0.4f;
                    GameObject.DifficultyBonusDamagePenalty = 3.0f;
                    GameObject.DifficultyBossSpeed = 0.37f;
                    #region Safe
                    GameObject.DifficultyArmorRestore = 0.3f;
                    GameObject.difficultyBossArmor = 0.39f;
                    #endregion

                    GameObject.DifficultyWildLossPenalty = 0.05f;

                    break;
                case 2:

                    GameObject.DifficultyPanicHealth = 0.75f;

                    GameObject.getAngry = false;
                    GameObject.DifficultyCoopPenalty = 1.5f;

                    Player.PanicDefault = 25;
                    Player.PanicPenalty = 30;

                    GameObject.difficultyPlayerStrength = 1.5f;
                    GameObject.DifficultyCrashMod = 1.5f;
                    GameObject.DifficultyRapidMod = 1.1f;

                    GameObject.difficultyScoreMod = 1.0f;
                    GameObject.healthGain = 15.0f;
                    GameObject.chargeMax = 2200f;

                    GameObject.difficultyDamage = 0.1f;

                    assaultBase = 300;
                    assaultInfluence = 4;
                    WildAssaultInfluence = 0.9f;
                    BonusAssaultInfluence = 1.5f;
                    KOAssaultInfluence = 170;
                    WildChargeInfluence = 4;
                    BonusChargeInfluence = 45;
                    KOChargeInfluence = 250;

                    GameObject.WildPenalty = 0.09f;
                    GameObject.difficultyHitStunMod = 0;
                    GameObject.sentryRate = 0.1f;
                    GameObject.DifficultyEnemyHealth = 0.6f;
                    GameObject.DifficultyWildDamagePenalty = 0.4f;
                    GameObject.DifficultyBonusDamagePenalty = 5.0f;
                    GameObject.DifficultyBossSpeed = 0.5f;
                    #region Safe
                    GameObject.DifficultyArmorRestore = 0.3f;
                    GameObject.difficultyBossArmor = 0.5f;
                    #endregion

                    GameObject.DifficultyWildLossPenalty = 0.07f;
                    break;

                case 3:
                    GameObject.DifficultyPanicHealth = 0.7f;

                    GameObject.getAngry = false;
                    GameObject.DifficultyCoopPenalty = 1.5f;

                    Player.PanicDefault = 25;
                    Player.PanicPenalty = 30;

                    GameObject.difficultyPlayerStrength = 1.5f;
                    GameObject.DifficultyCrashMod = 1.5f;
                    GameObject.DifficultyRapidMod = 1.1f;

                    GameObject.difficultyScoreMod = 1.25f;
                    GameObject.healthGain = 15.0f;
                    GameObject.chargeMax = 2100f;
                    GameObject.difficultyDamage = 0.15f;

                    assaultBase = 240;
                    assaultInfluence = 4;
                    WildAssaultInfluence = 1.2f;
                    BonusAssaultInfluence = 1.5f;
                    KOAssaultInfluence = 170;
                    WildChargeInfluence = 4;
                    BonusChargeInfluence = 60;
                    KOChargeInfluence = 250;

                    GameObject.WildPenalty = 0.09f;
                    GameObject.difficultyHitStunMod = 0;
                    GameObject.sentryRate = 0.1f;

                    GameObject.DifficultyEnemyHealth = 0.62f;
                    GameObject.DifficultyWildDamagePenalty = 0.6f;
                    GameObject.DifficultyBonusDamagePenalty = 7.0f;
                    GameObject.DifficultyBossSpeed = 0.7f;
                    #region Safe
                    GameObject.DifficultyArmorRestore = 0.3f;
                    GameObject.difficultyBossArmor = 0.7f;
                    #endregion
                    GameObject.DifficultyWildLossPenalty = 0.07f;
                    break;
                case 4:
                    GameObject.DifficultyPanicHealth = 0.7f;


                    GameObject.getAngry = false;
                    GameObject.DifficultyCoopPenalty = 1.5f;

                    Player.PanicDefault = 25;
                    Player.PanicPenalty = 30;

                    GameObject.difficultyPlayerStrength = 1.5f;
                    GameObject.DifficultyCrashMod = 1.5f;
                    GameObject.DifficultyRapidMod = 1.1f;

                    GameObject.difficultyScoreMod = 1.5f;
                    GameObject.healthGain = 15.0f;
                    GameObject.chargeMax = 2000f;
                    GameObject.difficultyDamage = 0.15f;

                    assaultBase = 170;
                    assaultInfluence = 4;
                    WildAssaultInfluence = 1.2f;
                    BonusAssaultInfluence = 1.5f;
                    KOAssaultInfluence = 170;
                    WildChargeInfluence = 4;
                    BonusChargeInfluence = 75;
                    KOChargeInfluence = 250;

                    GameObject.WildPenalty = 0.09f;
                    GameObject.difficultyHitStunMod = 0;
                    GameObject.sentryRate = 0.1f;

                    GameObject.DifficultyEnemyHealth = 0.64f;
                    GameObject.DifficultyWildDamagePenalty = 0.6f;
                    GameObject.DifficultyBonusDamagePenalty = 9.0f;
                    GameObject.DifficultyBossSpeed = 0.7f;
                    #region Safe
                    GameObject.DifficultyArmorRestore = 0.3f;
                    GameObject.difficultyBossArmor = 0.7f;
                    #endregion
                    GameObject.DifficultyWildLossPenalty = 0.07f;
                    break;
                case 5:
                    // Level 5 matches level 2's values except for heatChain, a score mod of 1.1,
                    // BonusChargeInfluence 1 and DifficultyBonusDamagePenalty 1.0.
                    heatChain = true;
                    GameObject.DifficultyPanicHealth = 0.75f;

                    GameObject.getAngry = false;
                    GameObject.DifficultyCoopPenalty = 1.5f;

                    Player.PanicDefault = 25;
                    Player.PanicPenalty = 30;

                    GameObject.difficultyPlayerStrength = 1.5f;
                    GameObject.DifficultyCrashMod = 1.5f;
                    GameObject.DifficultyRapidMod = 1.1f;

                    GameObject.difficultyScoreMod = 1.1f;
                    GameObject.healthGain = 15.0f;
                    GameObject.chargeMax = 2200f;

                    GameObject.difficultyDamage = 0.1f;

                    assaultBase = 300;
                    assaultInfluence = 4;
                    WildAssaultInfluence = 0.9f;
                    BonusAssaultInfluence = 1.5f;
                    KOAssaultInfluence = 170;
                    WildChargeInfluence = 4;
                    BonusChargeInfluence = 1;
                    KOChargeInfluence = 250;

                    GameObject.WildPenalty = 0.09f;
                    GameObject.difficultyHitStunMod = 0;
                    GameObject.sentryRate = 0.1f;
                    GameObject.DifficultyEnemyHealth = 0.6f;
                    GameObject.DifficultyWildDamagePenalty = 0.4f;
                    GameObject.DifficultyBonusDamagePenalty = 1.0f;
                    GameObject.DifficultyBossSpeed = 0.5f;
                    GameObject.DifficultyArmorRestore = 0.3f;
                    GameObject.difficultyBossArmor = 0.5f;

                    GameObject.DifficultyWildLossPenalty = 0.07f;

                    break;
            }
        
        #endregion   
        }

        /// <summary>
        /// Maps gameType 0 to 2 to its label; any other value falls back to the gameType 0 label.
        /// </summary>
        public static string GameTypeName()
        {
            switch (gameType)
            {
                case 0:
                    return "Arcade";
                case 1:
                    return "Extra";
                case 2:
                    return "Bonus";
                default:
                    return "Arcade";
            }
        }

        /// <summary>
        /// Forwards the current time string held by timeKeeper.
        /// </summary>
        public static string GetCurrentTime()
        {
            return timeKeeper.currentTime;
        }

        /// <summary>
        /// Handles characters 0 to 2 and palette slots 0 to 10. Slots 0 to 5 map to each
        /// character's own base indices. Slots 6 to 10 map to consecutive runs: 77–81 for character
        /// 0, 82–86 for character 1 and 87–91 for character 2. For example, (1, 3) gives 46. An
        /// unknown character or slot returns 0, the same value as character 0 slot 0, so a miss
        /// cannot be told apart from that entry.
        /// </summary>
        private static int GetCharaArtColorIndex(int _chara, int _pal)
        {
            switch (_chara)
            {
                case 0:
                    switch (_pal)
                    {
                        case 0:
                            return 0;
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 3;
                        case 4:
                            return 4;
                        case 5:
                            return 5;
                        case 6:
                            return 77;
                        case 7:
                            return 78;
                        case 8:
                            return 79;
                        case 9:
                            return 80;
                        case 10:
                            return 81;
                    }
                    // Reached only when _pal matched none of the cases; it then falls to the
                    // shared return 0.
                    break;
                case 1:
                    switch (_pal)
                    {
                        case 0:
                            return 22;
                        case 1:
                            return 23;
                        case 2:
                            return 45;
                        case 3:
                            return 46;
                        case 4:
                            return 47;
                        case 5:
                            return 48;
                        case 6:
                            return 82;
                        case 7:
                            return 83;
                        case 8:
                            return 84;
                        case 9:
                            return 85;
                        case 10:
                            return 86;
                    }
                    break;
                case 2:
                    switch (_pal)
                    {
                        case 0:
                            return 10;
                        case 1:
                            return 11;
                        case 2:
                            return 12;
                        case 3:
                            return 13;
                        case 4:
                            return 52;
                        case 5:
                            return 53;
                        case 6:
                            return 87;
                        case 7:
                            return 88;
                        case 8:
                            return 89;
                        case 9:
                            return 90;
                        case 10:
                            return 91;
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Uses the same table as GetCharaArtColorIndex, with two differences. A _pal greater than
        /// paletteSize is first reset to slot 0, and misses return -1 instead of 0. For example,
        /// (2, 4) gives 52 and (3, 0) gives -1. A _pal that passes the paletteSize check but has no
        /// case also gives -1.
        /// </summary>
        public static int GetCharaArtPallete(int _chara, int _pal)
        {
            // The reset happens before the character switch, so an oversized slot gives that
            // character's slot 0 entry, not -1.
            if (_pal > paletteSize)
                _pal = 0;

            switch (_chara)
            {
                case 0:
                    switch (_pal)
                    {
                        case 0:
                            return 0;
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 3;
                        case 4:
                            return 4;
                        case 5:
                            return 5;
                        case 6:
                            return 77;
                        case 7:
                            return 78;
                        case 8:
                            return 79;
                        case 9:
                            return 80;
                        case 10:
                            return 81;
                    }
                    break;
                case 1:
                    switch (_pal)
                    {
                        case 0:
                            return 22;
                        case 1:
                            return 23;
                        case 2:
                            return 45;
                        case 3:
                            return 46;
                        case 4:
                            return 47;
                        case 5:
                            return 48;
                        case 6:
                            return 82;
                        case 7:
                            return 83;
                        case 8:
                            return 84;
                        case 9:
                            return 85;
                        case 10:
                            return 86;
                    }
                    break;
                case 2:
                    switch (_pal)
                    {
                        case 0:
                            return 10;
                        case 1:
                            return 11;
                        case 2:
                            return 12;
                        case 3:
                            return 13;
                        case 4:
                            return 52;
                        case 5:
                            return 53;
                        case 6:
                            return 87;
                        case 7:
                            return 88;
                        case 8:
                            return 89;
                        case 9:
                            return 90;
                        case 10:
                            return 91;
                    }
                    break;
            }
            // Reached for any _chara other than 0 to 2, or any _pal that has no case under its
            // character.
            return -1;
        }

        /// <summary>
        /// Builds an HSLStruct from a base Color and four numbers for each character and slot.
        /// Character 0 has slots 0 to 8, and characters 1 and 2 have slots 0 to 3. Character 1 slot
        /// 2 uses a different base color from that character's other slots. Any unmatched pair
        /// returns Color.Black with the numbers 0, 0, 1 and 1.
        /// </summary>
        static private HSLStruct GetCharaArtPalleteOLD(int _chara, int _pal)
        {
            switch (_chara)
            {
                case 0:
                    switch (_pal)
                    {
                        case 0:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.0f, 0.0f, 1.0f, 1.0f);
                        case 1:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.333f, 220.0f, 3f, 1.0f);
                        case 2:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.666f, 120.0f, 2f, 1.0f);
                        case 3:
                            return new HSLStruct(new Color(54, 81, 108, 255), 1.0f, 140.0f, 4f, 1.0f);
                        case 4:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.35f, -10f, 0.25f, 0.7f);

                        case 5:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.2f, -60f, 1.0f, 1.0f);
                        case 6:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.2f, -120f, 1.0f, 1.0f);
                        case 7:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.2f, -180f, 1.0f, 1.0f);
                        case 8:
                            return new HSLStruct(new Color(54, 81, 108, 255), 0.2f, 160f, 2f, 2.0f);
                    }
                    break;
                case 1:
                    switch (_pal)
                    {
                        case 0:
                            return new HSLStruct(new Color(64, 104, 136, 255), 0.0f, 0.0f, 1.0f, 1.0f);
                        case 1:
                            return new HSLStruct(new Color(64, 104, 136, 255), 0.3f, 180.0f, 1f, 1f);
                        case 2:
                            return new HSLStruct(new Color(152, 128, 80, 255), 0.3f, 90.0f, 1f, 1.0f);
                        case 3:
                            return new HSLStruct(new Color(64, 104, 136, 255), 0.3f, -20f, 0.7f, 1f);
                    }
                    break;
                case 2:
                    switch (_pal)
                    {
                        case 0:
                            return new HSLStruct(new Color(225, 152, 103, 255), 1.5f, -40f, 1.2f, 1.2f);
                        case 1:
                            return new HSLStruct(new Color(225, 152, 103, 255), 3f, 25f, 3f, 0.9f);                        
                        case 2:
                            return new HSLStruct(new Color(225, 152, 103, 255), 1f, -94f, 1.0f, 1.0f);
                        case 3:
                            return new HSLStruct(new Color(225, 152, 103, 255), 2f, 180f, 0.65f, 1f);
                    }
                    break;
            }
            // The shared fallback for an unknown character or slot, built the same way as the
            // other entries.
            return new HSLStruct(Color.Black, 0, 0, 1f, 1f);
        }

        /// <summary>
        /// Instance method returning a fixed starting value per character: 0, 10 and 22 for
        /// characters 0, 1 and 2, with 0 for any other character. The value is returned as-is and
        /// is not passed through either palette table here.
        /// </summary>
        public int GetDefaultCharaSelectPalette(int _chara)
        {
            switch (_chara)
            {
                case 0:
                    return 0;
                case 1:
                    return 10;
                case 2:
                    return 22;
                default:
                    return 0;
            }
        }
    }
}
