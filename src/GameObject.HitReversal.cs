/*
 * Handles a GameObject's input housekeeping and its reactions to being struck. GetActorBuffer
 * shifts the input history and feeds each slot to GetCommand. GetReversal rolls a per-character
 * chance to break out of a hit, and GetHitAnimation picks the hit-reaction animation. KOEffect,
 * GetSpecialKO and HitSpark spawn the sparks, screen effects and sound cues for hits and
 * knockouts. All of them read and write the object's shared action state (currentJob,
 * currentAction, frame counters, invincibility flags) and global pause, flag and music state
 * through Game1 and Music.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Only acts when AI is above 4: it zeroes both stick axes and replaces currentInput with a
        /// neutral direction. For any other AI value it leaves the input exactly as it was.
        /// </summary>
        public void GetInput()
        {
            if (AI > 4)
            {
                leftStickX = 0;
                leftStickY = 0;
                rightStickX = 0;
                rightStickY = 0;
                currentInput.X = 0;
                // The vertical component carries the direction enum rather than an axis value, so
                // "no input" here means the Neutral direction, not zero.
                currentInput.Y = (float)Directions.Neutral;
            }
        }

        /// <summary>
        /// Starts a special knockout: a long global pause, the "annihilate" cue, a burst of screen
        /// effects, and the Game1.specialKO flag. GetActorBuffer checks that flag and stops issuing
        /// commands while it is set.
        /// </summary>
        public void GetSpecialKO()
        {
            // 108 pause frames is far longer than the 2 to 26 used by reversals and KOEffect, so
            // the whole game holds on the knockout.
            Game1.hitPause = 108;
            Audio.PlayCue("annihilate");
            Game1.specialKO = true;
            // For objects with AI above 4 the music is only cleared here. The game-over track
            // below is reached only when no players are left alive.
            if (AI > 4) Music.Clear();
            if (Game1.GetPlayersAlive() < 1)
            {
                Music.Clear();
                Music.Play("gameover");
            }

            // Calls the same screen effect 120 times at this object's position, so it appears as
            // one dense burst.
            for (int k = 0; k < 120; k++)
            {
                Game1.CallScreenEffect(170, position, index);
            }
        }

        /// <summary>
        /// Pushes currentInput into the newest slot of inputBuffer, shifts the history one slot
        /// toward index 0, and runs GetCommand on each shifted slot. It does nothing while
        /// Game1.mappingIndex is 0 or above. bufferWindow must be at least 1, or the first write
        /// indexes slot -1.
        /// </summary>
        public void GetActorBuffer()
        {
            if (Game1.mappingIndex < 0)
            {
                // The newest input always goes in the last slot, bufferWindow-1, before the shift.
                // Example with bufferWindow 4: slot 3 gets the new input, then slots 0, 1 and 2
                // take the values of slots 1, 2 and 3.
                inputBuffer[bufferWindow-1] = currentInput;
                // Cleared before the loop so that only a cancel raised during this pass can stop
                // it.
                cancelled = false;
                for (int n = 0; n < bufferWindow - 1; n++)
                {
                    inputBuffer[n] = inputBuffer[n + 1];
                    // currentInput is overwritten with each shifted slot so GetCommand sees that
                    // entry as the current input. After a full pass it ends equal to the newest
                    // input again, because slot bufferWindow-2 was just copied from the last slot.
                    currentInput = inputBuffer[n];

                    // The check comes after the shift of slot n. If cancelled is set, slots above
                    // n keep their old values, so the history ends only partly shifted.
                    if (cancelled) break;
                    if (!Game1.specialKO) // ONLY GET COMMANDS IF THERE ARE NO SPECIAL KO'S!
                        GetCommand(n);
                }
            }
        }

        /// <summary>
        /// Decides whether this actor breaks out of an incoming hit. When it does, it puts the
        /// actor straight into its reversal job with invincibility, pause, sounds and sparks, and
        /// returns true. Success needs Rand.GetRandomInt(0, 1000) to exceed a per-character
        /// threshold minus _wild plus reversalCooldown. _crash is not read here.
        /// </summary>
        public bool GetReversal(bool _crash, float _wild, float _pow)
        {
            // The cooldown goes down on every call, including calls that return false early, and
            // never drops below 0. A success sets it back to 30 or 100, which raises every
            // threshold by that amount.
            reversalCooldown--;
            if (reversalCooldown < 0)
                reversalCooldown = 0;

            // Hits with _pow above 30 can never be reversed, except by Blube, which still gets its
            // roll or its HmBoss2 path.
            if (_pow > 30 && actorType != (int)ActorIDs.Blube)
                return false;

            switch (actorType)
            {
                case (int)ActorIDs.Cecil:
                    // Cecil needs a roll above 990 - _wild + reversalCooldown. Example: _wild 20
                    // and cooldown 0 give 970. One call after a success the cooldown is 29, giving
                    // 999.
                    if (Rand.GetRandomInt(0, 1000) > 990f - _wild * 1 + reversalCooldown)
                    {
                        ResetAttributes();
                        hitStun = 0;
                        canCancel = true;
                        currentJob = (int)ActorJob.CecilBeyondReversal;
                        jobFrame = 0;
                        invincible = true;
                        currentFrame = 0;
                        curActionFrame = 0;
                        currentAction = (int)ActorActionID.CecilMidReversal;
                        // Pause is 8 frames on difficulty 1. It becomes 14 on difficulty 0 and 2
                        // on difficulty 2. The same ±6 rule is applied to each character's base
                        // pause below.
                        Game1.hitPause = 8;
                        if (Game1.difficulty == 0)
                            Game1.hitPause += 6;
                        if (Game1.difficulty == 2)
                            Game1.hitPause -= 6;
                        Audio.PlayCue("guardhit1");
                        Audio.PlayCue("guardhit2");
                        Audio.PlayCue("burst4");
                        Audio.PlayCue("reversal");
                        SparkTest((int)Sparks.ReversalBurst, 10);
                        NewSpark((int)Sparks.ReversalCross);
                        acting = true;
                        HitSpark();
                        reversalCooldown = 30;
                        // A larger _wild shortens the reversal timer, just as it lowers the roll
                        // threshold.
                        reversalTimer = reversalTimerMax - _wild;
                        return true;
                    }
                    break;
                case (int)ActorIDs.Knife:
                    // Knife uses threshold 950, so its reversals are more likely than Cecil's at
                    // 990.
                    if (Rand.GetRandomInt(0, 1000) > 950f - _wild * 1 + reversalCooldown)
                    {
                        ResetAttributes();
                        hitStun = 0;
                        canCancel = true;
                        currentJob = (int)ActorJob.KnifeReversalConcealer;
                        jobFrame = 0;
                        invincible = true;
                        currentFrame = 0;
                        curActionFrame = 0;
                        currentAction = (int)ActorActionID.KnifeMidReversal;
                        Game1.hitPause = 8;
                        if (Game1.difficulty == 0)
                            Game1.hitPause += 6;
                        if (Game1.difficulty == 2)
                            Game1.hitPause -= 6;
                        Audio.PlayCue("guardhit1");
                        Audio.PlayCue("guardhit2");
                        Audio.PlayCue("burst4");
                        Audio.PlayCue("reversal");
                        SparkTest((int)Sparks.ReversalBurst, 10);
                        NewSpark((int)Sparks.ReversalCross);
                        acting = true;
                        HitSpark();
                        reversalCooldown = 30;
                        reversalTimer = reversalTimerMax - _wild;
                        // Knife also steps its job sequence back by one, not going below 0, and
                        // gets 50 frames of forced invincibility on top of the invincible flag.
                        jobStep--;
                        if (jobStep < 0) jobStep = 0;
                        forcedInvincible = 50;
                        return true;
                    }
                    break;
                case (int)ActorIDs.Rex:
                    // Rex reverses only with subType 0 or 1. Any other subType reaches no case and
                    // the method returns false.
                    switch (subType)
                    {
                        case 0://armour
                            // Threshold 925. The reversal job is RexReversalArmor, and
                            // currentAction is reset to 0 rather than set to a mid-reversal
                            // action.
                            if (Rand.GetRandomInt(0, 1000) > 925f - _wild * 1 + reversalCooldown)
                            {
                                ResetAttributes();
                                hitStun = 0;
                                canCancel = true;
                                jobFrame = 0;
                                invincible = true;
                                currentFrame = 0;
                                curActionFrame = 0;
                                currentJob = (int)ActorJob.RexReversalArmor;
                                jobFrame = 0;
                                // Base pause is 16, which becomes 22 or 10 after the difficulty
                                // adjustment.
                                Game1.hitPause = 16;
                                if (Game1.difficulty == 0)
                                    Game1.hitPause += 6;
                                if (Game1.difficulty == 2)
                                    Game1.hitPause -= 6;
                                Poof();
                                Audio.PlayCue("burst4");
                                Audio.PlayCue("reversal");
                                SparkTest((int)Sparks.ReversalBurst, 10);
                                NewSpark((int)Sparks.ReversalCross);
                                acting = true;
                                HitSpark();
                                reversalCooldown = 30;
                                currentAction = 0;
                                reversalTimer = reversalTimerMax - _wild;
                                return true;
                            }
                            break;
                        case 1://fuku
                            // Threshold 975. currentJob is assigned twice below and ends as
                            // RexReversalArmor, so this subType differs from subType 0 only in its
                            // threshold.
                            if (Rand.GetRandomInt(0, 1000) > 975f - _wild * 1 + reversalCooldown)
                            {
                                ResetAttributes();
                                hitStun = 0;
                                canCancel = true;
                                currentJob = (int)ActorJob.LapisReversal;
                                jobFrame = 0;
                                invincible = true;
                                currentFrame = 0;
                                curActionFrame = 0;
                                currentJob = (int)ActorJob.RexReversalArmor;
                                jobFrame = 0;
                                Game1.hitPause = 16;
                                if (Game1.difficulty == 0)
                                    Game1.hitPause += 6;
                                if (Game1.difficulty == 2)
                                    Game1.hitPause -= 6;
                                Poof();
                                Audio.PlayCue("burst4");
                                Audio.PlayCue("reversal");
                                SparkTest((int)Sparks.ReversalBurst, 10);
                                NewSpark((int)Sparks.ReversalCross);
                                acting = true;
                                HitSpark();
                                reversalCooldown = 30;
                                currentAction = 0;
                                reversalTimer = reversalTimerMax - _wild;
                                return true;
                            }
                            break;
                    }
                    break;
                case (int)ActorIDs.Blube:
                    // Two ways in. With subType 0, the roll must exceed 900 - _wild +
                    // reversalCooldown. If currentJob is already HmBoss2, the reversal succeeds
                    // for any subType, with no roll and no cooldown effect.
                    if ((subType == 0 && Rand.GetRandomInt(0, 1000) > 900f - _wild * 1 + reversalCooldown) || currentJob == (int)ActorJob.HmBoss2)
                    {
                        ResetAttributes();
                        hitStun = 0;
                        canCancel = true;
                        currentJob = (int)ActorJob.GenlockReversalDefault;
                        // Mach is the fallback job. The random switch below overrides it when the
                        // roll gives 0 or 1, and any other value leaves Mach in place.
                        currentJob = (int)ActorJob.GenlockReversalMach;
                        int randObj = Rand.GetRandomInt(0, 2);
                        switch (randObj)
                        {
                            case 0:
                                currentJob = (int)ActorJob.GenlockReversalDefault;
                                break;
                            case 1:
                                currentJob = (int)ActorJob.GenlockReversalMach;
                                break;
                        }
                                        
                        jobFrame = 0;
                        invincible = true;
                        currentFrame = 0;
                        curActionFrame = 0;
                        Game1.hitPause = 8;
                        if (Game1.difficulty == 0)
                            Game1.hitPause += 6;
                        if (Game1.difficulty == 2)
                            Game1.hitPause -= 6;
                        // This assignment comes after the difficulty adjustment, so Blube's pause
                        // is 16 frames on every difficulty.
                        Game1.hitPause = 16;
                        Audio.PlayCue("burst4");
                        Audio.PlayCue("reversal");
                        Audio.PlayCue("genereversal");
                        SparkTest((int)Sparks.ReversalBurst, 10);
                        NewSpark((int)Sparks.ReversalCross);
                        acting = true;
                        HitSpark();
                        // A cooldown of 100 lifts the next threshold by up to 100. Example: after
                        // one decrement, 900 - _wild + 99 needs a roll above 999 when _wild is 0.
                        reversalCooldown = 100;
                        currentAction = 0;
                        reversalTimer = reversalTimerMax - _wild;
                        forcedInvincible = 30;
                        return true;
                    }
                    break;
                case (int)ActorIDs.Lapis:
                    // Lapis subTypes 0 and 1 behave identically, with threshold 935 and the
                    // LapisReversal job. Other subTypes never reverse.
                    switch (subType)
                    {
                        case 0:
                            if (Rand.GetRandomInt(0, 1000) > 935f - _wild * 1 + reversalCooldown)
                            {
                                ResetAttributes();
                                hitStun = 0;
                                canCancel = true;
                                currentJob = (int)ActorJob.LapisReversal;
                                jobFrame = 0;
                                invincible = true;
                                currentFrame = 0;
                                curActionFrame = 0;
                                currentAction = (int)ActorActionID.LapisMidReversal;
                                Game1.hitPause = 16;
                                if (Game1.difficulty == 0)
                                    Game1.hitPause += 6;
                                if (Game1.difficulty == 2)
                                    Game1.hitPause -= 6;
                                Audio.PlayCue("guardhit1");
                                Audio.PlayCue("guardhit2");
                                Audio.PlayCue("burst4");
                                Audio.PlayCue("reversal");
                                SparkTest((int)Sparks.ReversalBurst, 10);
                                NewSpark((int)Sparks.ReversalCross);
                                acting = true;
                                HitSpark();
                                reversalCooldown = 30;
                                reversalTimer = reversalTimerMax - _wild;
                                return true;
                            }
                            break;
                        case 1:
                            if (Rand.GetRandomInt(0, 1000) > 935f - _wild * 1 + reversalCooldown)
                            {
                                ResetAttributes();
                                hitStun = 0;
                                canCancel = true;
                                currentJob = (int)ActorJob.LapisReversal;
                                jobFrame = 0;
                                invincible = true;
                                currentFrame = 0;
                                curActionFrame = 0;
                                currentAction = (int)ActorActionID.LapisMidReversal;
                                Game1.hitPause = 16;
                                if (Game1.difficulty == 0)
                                    Game1.hitPause += 6;
                                if (Game1.difficulty == 2)
                                    Game1.hitPause -= 6;
                                Audio.PlayCue("guardhit1");
                                Audio.PlayCue("guardhit2");
                                Audio.PlayCue("burst4");
                                Audio.PlayCue("reversal");
                                SparkTest((int)Sparks.ReversalBurst, 10);
                                NewSpark((int)Sparks.ReversalCross);
                                acting = true;
                                HitSpark();
                                reversalCooldown = 30;
                                reversalTimer = reversalTimerMax - _wild;
                                return true;
                            }
                            break;
                    }
                    break;
                case (int)ActorIDs.King:
                    // Only subType 0 can reverse, with threshold 940. Other King subTypes fall
                    // through to return false.
                    if (subType == 0 && Rand.GetRandomInt(0, 1000) > 940f - _wild * 1 + reversalCooldown)
                    {
                        ResetAttributes();
                        hitStun = 0;
                        canCancel = true;
                        currentJob = (int)ActorJob.KingReversalVanish;
                        Poof();
                        // King vanishes during its reversal. GetHitAnimation does not clear
                        // invisible for King, so the flag stays set until other code resets it.
                        invisible = true;
                        jobFrame = 0;
                        invincible = true;
                        currentFrame = 0;
                        // The action frame starts at -1 here instead of 0, unlike the other
                        // reversals.
                        curActionFrame = -1;
                        // Base pause is 20, which becomes 26 or 14 after the difficulty
                        // adjustment.
                        Game1.hitPause = 20;
                        if (Game1.difficulty == 0)
                            Game1.hitPause += 6;
                        if (Game1.difficulty == 2)
                            Game1.hitPause -= 6;
                        Audio.PlayCue("burst4");
                        Audio.PlayCue("reversal");
                        Audio.PlayCue("rexquip");
                        SparkTest((int)Sparks.ReversalBurst, 10);
                        NewSpark((int)Sparks.ReversalCross);
                        acting = true;
                        HitSpark();
                        reversalCooldown = 100;
                        currentAction = 0;
                        reversalTimer = reversalTimerMax - _wild;
                        forcedInvincible = 30;
                        return true;
                    }
                    break;
            }
            // Reached when the actor type has no reversal case, the subType is not handled, or the
            // roll fails.
            return false;
        }
        
        /// <summary>
        /// Resets the frame to 0 and picks a hit-reaction animation from actorType, usually the
        /// high or low variant chosen by highAttack. An actorType with no case keeps its current
        /// animation but still restarts at frame 0.
        /// </summary>
        public void GetHitAnimation()
        {
            currentFrame = 0;
            switch (actorType)
            {
                case (int)ActorIDs.Maria:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.MariaFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.MariaFaceLowHit;
                    break;
                case (int)ActorIDs.Rex:
                    // Rex's hit animation clears invisible, so a hit always makes it visible
                    // again. RedArmor below does the same.
                    invisible = false;
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Blube:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.BlubeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.BlubeFaceLowHit;
                    break;
                case (int)ActorIDs.RedArmor:
                    invisible = false;
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.RexFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.RexFaceLowHit;
                    break;
                case (int)ActorIDs.Peanut:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Snow:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Roll:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Gyro:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Gyroid:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Mega:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Elec:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeFaceLowHit;
                    break;
                case (int)ActorIDs.Nina:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.NinaFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.NinaFaceLowHit;
                    break;
                case (int)ActorIDs.Hm:
                    // Hm picks its animation set by subType. Below 4 it uses the Face set, and 4
                    // or above uses the Flu set.
                    if (subType < 4)
                    {
                        if (highAttack)
                            currentAnimation = (int)ActorAnimationID.HmFaceHighHit;
                        else
                            currentAnimation = (int)ActorAnimationID.HmFaceLowHit;
                    }
                    else
                    {
                        if (highAttack)
                            currentAnimation = (int)ActorAnimationID.HmFluHighHit;
                        else
                            currentAnimation = (int)ActorAnimationID.HmFluLowHit;
                    }
                    break;
                case (int)ActorIDs.Lapis:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.LapisFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.LapisFaceLowHit;
                    break;
                case (int)ActorIDs.Fei:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.FeyFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.FeyFaceLowHit;
                    break;
                case (int)ActorIDs.Echidna:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.UbuFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.UbuFaceLowHit;
                    break;
                case (int)ActorIDs.Cecil:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.CecilFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.CecilFaceLowHit;
                    break;
                case (int)ActorIDs.Knife:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KnifeHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KnifeLowHit;
                    break;
                case (int)ActorIDs.King:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.KingFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.KingFaceLowHit;
                    break;
                case (int)ActorIDs.Mud:
                    // Mud and Elise have a single hit animation, so highAttack is ignored for
                    // them.
                    currentAnimation = (int)ActorAnimationID.MudHit;
                    break;
                case (int)ActorIDs.Elise:
                    currentAnimation = (int)ActorAnimationID.EliseHit;
                    break;
                case (int)ActorIDs.Lillian:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.LillianFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.LillianFaceLowHit;
                    break;
                case (int)ActorIDs.Sine:
                    if (highAttack)
                        currentAnimation = (int)ActorAnimationID.SineFaceHighHit;
                    else
                        currentAnimation = (int)ActorAnimationID.SineFaceLowHit;
                    break;
            }
        }

        /// <summary>
        /// Spawns the standard hit burst: one HitSpark, four HitSmash sparks and one WildSwing.
        /// When smashed is set it adds an AibuHit spark through SparkTest. Every successful
        /// reversal also calls this.
        /// </summary>
        public void HitSpark()
        {
            NewSpark((int)Sparks.HitSpark);
            NewSpark((int)Sparks.HitSmash);
            NewSpark((int)Sparks.HitSmash);
            NewSpark((int)Sparks.HitSmash);
            NewSpark((int)Sparks.HitSmash);
            NewSpark((int)Sparks.WildSwing);

            if (smashed)
                SparkTest((int)Sparks.AibuHit, 30);

        }

        /// <summary>
        /// Plays the knockout effects: a text box close for one Rex subType, visual effects unless
        /// the object is a ghost or Rex subType 13, and the "annihilate" cue every time.
        /// </summary>
        public void KOEffect()
        {
            // Only Rex with subType 15 closes the active text box when knocked out.
            if (actorType == (int)ActorIDs.Rex && subType == 15)
                Game1.DeactivateTextBox();

            if (!ghost)
            {
                // True for every object except Rex with subType 13, which gets only the sound.
                if (actorType != (int)ActorIDs.Rex || subType != 13)
                {
                    // The 20-frame pause is set only when health is actually 0 or below. Visual
                    // effects still play otherwise.
                    if (health <= 0)
                        Game1.hitPause = 20;
                    NewSpark((int)Sparks.BarrierMelt);
                    // Fifty Vapor effects are queued at the same position to form one cloud.
                    for (int b = 0; b < 50; b++)
                    {
                        Game1.CallScreenEffect((int)BackgroundFX.Vapor, position, index);
                    }

                    // The coin-bonus ring appears only while Game1.bonusDisplay is positive. It is
                    // requested through CallScreenEffect using a Sparks value.
                    if (Game1.bonusDisplay > 0)
                        Game1.CallScreenEffect((int)Sparks.RingCoinBonus, position, index);
                }
            }

            // Outside both checks, so ghosts and Rex subType 13 still play the knockout sound.
            Audio.PlayCue("annihilate");
        }

        /// <summary>
        /// Overwrites attackDamage with the given value without any scaling or range check.
        /// </summary>
        public void SetAttackDamage(float _damage)
        {
            attackDamage = _damage;
        }
    }
}
