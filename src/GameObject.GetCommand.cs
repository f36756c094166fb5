/*
 * Maps the command waiting in currentInput to the next action of a game object, with a separate
 * table for each actorType and, for type 2, for each subType. The X component picks the kind of
 * command (light, medium, hard, special, dash, dp or super, going by the inline labels), and Y
 * refines the choice inside a branch. Each branch first checks whether the object may act now,
 * through canCancel, CanCommandMoveCancel, or enough Wild against Game1.GetWildThreshold. When a
 * command is accepted, the branch restarts curActionFrame and currentFrame, calls ResetAttributes,
 * sets acting and overwrites inputBuffer[_buffer] with (0, 5), so that slot no longer holds a
 * positive command. The player-driven branches also use comboString, CanWildCounter, CrashCost and
 * CheckCrashDodge, while most other types use fixed lookups, and several branches fall back to
 * action 0 or 1 from leftStickX when there is no command and nothing is running.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/* Actor Classification
 * 0 = Main Character
 * 1 = Minor Character
 * 2 = Projectile
 * 3 = Barrier
 * 4 = Mirror
 * 5 = Mimic
 * 6 = Team3 (RK-5)
 * 7 = Team4 (RK-7)
 * 8 = Team5 (RK-8)
 * 9 = Team7 (RK-9)
 * 17 = RK-5 Projectile
 * 25 = RK-8 Projectile A
 * 26 = RK-8 Projectile B
 * 27 = RK-8 Projectile C
 * 28 = RK-7 Projectile
 * 29 = RK-5 Item
 * 30 = RK-7 Item
 * 40 = RK-9 Knife
 * 41 = RK-9 Coin
 * 49 = RK-9 Card
 * 55 = AOE
 * 58 = AOE
 * 72 = AOE
 * 75 = AOE
 * 90 = Hotspot
 */
namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// _buffer only selects which inputBuffer slot is overwritten once a command is taken; the
        /// command itself is read from currentInput, not from that slot. Every refusal below
        /// returns or breaks before that write, so a refused command leaves its slot exactly as it
        /// was, while an accepted one replaces it with (0, 5).
        /// </summary>
        public void GetCommand(int _buffer)
        {
            // An X of 10 is dropped for every actor type before any state changes, so not even
            // crashDodgeFrame is stamped for it.
            if ((int)currentInput.X == 10)
                return;
            else if(AI < 5)
            {
                // When AI is below 5, X values 6, 8, 9, 11 and 13 are also dropped here, so for
                // those objects the per-type branches only ever see the remaining values. With AI
                // of 5 or more these values pass on to the switch, where each branch decides on
                // its own what they do.
                if ((int)currentInput.X == 10 ||
                    (int)currentInput.X == 6 ||
                    (int)currentInput.X == 11 ||
                    (int)currentInput.X == 8 ||
                    (int)currentInput.X == 9 ||
                    (int)currentInput.X == 13)
                return;
            }
            // Any positive X stamps crashDodgeFrame with the frame reached in the current action
            // before the type checks run, so it changes even when the command is then refused.
            // CheckCrashDodge, called later for dp commands, runs with this value already set.
            if ((int)currentInput.X > 0)
                crashDodgeFrame = curActionFrame;
            // Actor types listed in the table above but without a case here (3, 4, 5, 8, 26 and
            // 27) take no action at all; for them the only effect of this method is the
            // crashDodgeFrame stamp.
            switch (actorType)
            {
                // Each break inside this case leaves the outer switch on actorType, so a refused
                // command changes nothing further and keeps its inputBuffer slot untouched.
                case 0: //Main Character
                    // Because && binds tighter than ||, a hard press (X 3) with Wild at or above
                    // the player's threshold is let in even when neither canCancel nor
                    // CanCommandMoveCancel allows a cancel. The trailing X > 0 applies to the
                    // whole group, so an empty input never enters this block.
                    if (((int)currentInput.X == 3 && Wild >= Game1.GetWildThreshold(player) ||
                     canCancel || CanCommandMoveCancel()) && (int)currentInput.X > 0)
                    {
                        // Jump (X 4), dash (X 5) and dp (X 7) are refused while jumps, dashes or
                        // dodges respectively is below its matching maximum; at or above the
                        // maximum the command goes ahead to the selection below.
                        if ((int)currentInput.X == 4 && jumps < jumpMax)
                            break;
                        if ((int)currentInput.X == 5 && dashes < dashMax)
                            break;
                        // A hard press that got in through canCancel or CanCommandMoveCancel is
                        // still refused here when Wild is under the threshold, so Wild at the
                        // threshold is required for a hard press on every path.
                        if ((int)currentInput.X == 3 && Wild < Game1.GetWildThreshold(player))
                            break;
                        // X values 6, 8, 9, 10 and 11 are refused for the main character even when
                        // a cancel is open; with AI below 5 most of them were already dropped at
                        // the top of the method.
                        if ((int)currentInput.X == 7 && dodges < dodgeMax)
                            break;
                        else if ((int)currentInput.X == 10 ||
                            (int)currentInput.X == 6 ||
                            (int)currentInput.X == 11 ||
                            (int)currentInput.X == 8 ||
                            (int)currentInput.X == 9)
                            break;

                        // While action 53 runs, a special press is refused outright and a light
                        // press may only continue under the conditions below; medium, hard, dash
                        // and dp are handled as usual.
                        if (currentAction == 53)
                        {
                            // A light press during action 53 needs curActionFrame at 58 or more,
                            // comboString exactly 6 and a confirmed hit. Example: at frame 57 the
                            // press returns; at frame 58 with comboString 6 and hitConfirm true it
                            // falls through to case 6 of the light chain.
                            if ((int)currentInput.X == 1)
                                if (curActionFrame < 58 ||
                                comboString != 6 || !hitConfirm)
                                    return;
                            if ((int)currentInput.X == 4)
                                return;
                        }

                        // Cancelling out of action 9, which the dash command below starts, damps
                        // vertical speed and boosts horizontal speed before the new action is
                        // chosen: a velocity of (10, -8) becomes (10.5, -5.2).
                        if (currentAction == 9)
                        {
                            velocity.Y *= 0.65f;
                            velocity.X *= 1.05f;
                        }

                        // Medium, hard and any other accepted value reset the combo here; light,
                        // special, dash and dp leave comboString alone, so the light chain can
                        // resume after a jump, dash or dp.
                        if ((int)currentInput.X != 1 &&
                        (int)currentInput.X != 4 &&
                        (int)currentInput.X != 5 &&
                        (int)currentInput.X != 7)
                            ResetCombo();

                        // An accepted X with no case here, such as 13 from an object with AI of 5
                        // or more, leaves currentAction as it was, yet the buffer write and frame
                        // reset below still run, so the current action restarts from frame 0.
                        switch ((int)currentInput.X)
                        {
                            case 1: //light press
                                // comboString indexes the light chain: 0 gives 19, 1 gives 10, 2
                                // gives 20, 3 gives 38, 4 gives 55 and 5 gives 53, while 6 or 7
                                // gives 53 again with comboString set to -1. Values above 7 match
                                // no case, keep the current action and only increment.
                                switch (comboString)
                                {
                                    case 0:
                                        currentAction = 19;
                                        break;
                                    case 1:
                                        currentAction = 10;
                                        break;
                                    case 2:
                                        currentAction = 20;
                                        break;
                                    case 3:
                                        currentAction = 38;
                                        break;
                                    case 4:
                                        currentAction = 55;
                                        break;
                                    case 5:
                                        currentAction = 53;
                                        break;
                                    case 6:
                                        currentAction = 53;
                                        comboString = -1;
                                        break;
                                    case 7:
                                        currentAction = 53;
                                        comboString = -1;
                                        break;
                                }
                                // The increment runs even when CanWildCounter then replaces the
                                // action, so a wild counter still uses up one step of the chain.
                                // From -1 it lands on 0, restarting the chain.
                                comboString++;
                                // CanWildCounter is consulted only after the chain has advanced; a
                                // true result swaps whatever the chain picked for action 15.
                                if (CanWildCounter())
                                    currentAction = 15; // maple style killer
                                break;
                            case 2: //medium press
                                // A medium press picks its action from Y. A Y value with no check
                                // in this group keeps the previous currentAction, which then
                                // replays from frame 0 because of the reset below.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 14;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 26;
                                if ((int)currentInput.Y == 5)
                                {
                                    // 1/2 Move
                                    currentAction = 39; // crouch
                                    // 1/4 Move
                                    currentAction = 25;
                                    currentAction = 27; // rock cannon
                                    // 1/4 Move
                                    currentAction = 37;
                                    currentAction = 39;
                                }
                                if ((int)currentInput.Y == 6)
                                    currentAction = 50;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 18;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 29;
                                // When a wild counter is available, the medium press becomes 33,
                                // or a Y-specific variant for Y 2, 3, 8 and 9. CrashCost is called
                                // on both branches, so every medium press that reaches this point
                                // pays it.
                                if (CanWildCounter())
                                {
                                    currentAction = 33;
                                    if ((int)currentInput.Y == 2)
                                        currentAction = 21; // crouch slash
                                    if ((int)currentInput.Y == 3)
                                        currentAction = 37; // high kick
                                    if ((int)currentInput.Y == 8)
                                        currentAction = 25; // whip
                                    if ((int)currentInput.Y == 9)
                                        currentAction = 48; // dp
                                    CrashCost();
                                }
                                else
                                    CrashCost();
                                break;
                            // A hard press only reaches this point with Wild at or above the
                            // threshold. It starts action 252 and clears hitStun, so it can break
                            // out of a hit reaction.
                            case 3: //hard press
                                currentAction = 252;
                                hitStun = 0;
                                break;
                            // Special starts action 5, and dash starts action 9, which is the
                            // action the velocity adjustment above looks for when a later command
                            // cancels it.
                            case 4: //special
                                currentAction = 5;
                                break;
                            case 5: //dash
                                currentAction = 9;
                                break;
                            // invincible is raised and CheckCrashDodge runs while currentAction
                            // still holds the action being cancelled; the dp action 16 is only
                            // assigned afterwards.
                            case 7: //dp
                                invincible = true;
                                CheckCrashDodge();
                                currentAction = 16;
                                break;
                        }



                        // Accepting the command overwrites the buffer slot with an X of 0, which
                        // every gate in this method treats as no command, and a Y of 5.
                        inputBuffer[_buffer] = new Vector2(0, 5);
                        // Both frame counters restart so the new action plays from its first
                        // frame. ResetAttributes, acting and cancelled then follow for every
                        // accepted command, whatever the switch chose.
                        curActionFrame = 0;
                        currentFrame = 0;
                        ResetAttributes();
                        acting = true;
                        cancelled = true;
                        // Trace: a light press with comboString 6 sets action 53 and comboString
                        // -1, and the increment makes it 0, so this test passes and the repeated
                        // 53 starts at frame 52 instead of 0. With comboString 5 the same action
                        // starts at frame 0 and comboString becomes 6, which is the state the
                        // action-53 check above looks for.
                        if (comboString == 0)
                            if (currentAction == 53)
                            {
                                curActionFrame = 52;
                                currentFrame = 52;
                            }
                    }
                    break;
                // Minor characters with AI below 5 go through a gate and combo system like the
                // main character's; with AI of 5 or more only canCancel is checked and fixed
                // lookups are used.
                case 1: //Minor Character
                    if (AI < 5)
                    {
                        // This is the same gate as for the main character but without the trailing
                        // X > 0, so an empty input also enters here and reaches the idle choice
                        // further down.
                        if (((int)currentInput.X == 3 && Wild >= Game1.GetWildThreshold(player) ||
                       canCancel || CanCommandMoveCancel()))
                        {
                            // Positive X goes on to the refusal checks and action selection; zero
                            // or negative X goes to the idle branch below instead.
                            if (currentInput.X > 0)
                            {
                                // Each refusal here breaks out of the outer switch before the
                                // buffer slot is written. Dp, jump and dash are refused while
                                // their counters are below the maximum, and X 6, 8, 10 and 11 are
                                // refused outright.
                                if ((int)currentInput.X == 7 && dodges < dodgeMax)
                                    break;
                                if ((int)currentInput.X == 10 ||
                                    (int)currentInput.X == 6 ||
                                    (int)currentInput.X == 11)
                                    break;
                                else if ((int)currentInput.X == 8)
                                    break;
                                if ((int)currentInput.X == 4 && jumps < jumpMax)
                                    break;
                                if ((int)currentInput.X == 5 && dashes < dashMax)
                                    break;
                                // A light press is refused once comboString has gone past 4, or
                                // while action 62 is running. Both checks stop the chain from
                                // going on through its last action.
                                if ((int)currentInput.X == 1 && comboString > 4)
                                    break;
                                if ((int)currentInput.X == 1 && currentAction == 62)
                                    break;
                                // As for the main character, a hard press also needs Wild at or
                                // above the player's threshold when it entered through a cancel.
                                if ((int)currentInput.X == 3 && Wild < Game1.GetWildThreshold(player))
                                    break;

                                if ((int)currentInput.X == 1 && 
                                    (int)currentInput.X == 1)
                                {
                                    if (currentAction == 62 &&
                                        hitConfirm)
                                        comboString = 4;
                                    // The minor character's light chain: 0 gives 60, 1 gives 61, 2
                                    // gives 320, 3 gives 321, and 4 gives 62 with comboString
                                    // reset to -1, which the increment turns into 0. Trace: four
                                    // light presses leave comboString at 4, and the fifth starts
                                    // 62; further light presses are refused while 62 runs, so the
                                    // chain restarts only once currentAction has moved on from 62.
                                    switch (comboString)
                                    {
                                        case 0:
                                            currentAction = 60;
                                            break;
                                        case 1:
                                            currentAction = 61;
                                            break;
                                        case 2:
                                            currentAction = 320;
                                            break;
                                        case 3:
                                            currentAction = 321;
                                            break;
                                        case 4:
                                            currentAction = 57;
                                            currentAction = 62;
                                            comboString = -1;
                                            break;
                                        case 5:
                                            currentAction = 57;
                                            comboString = -1;
                                            break;
                                    }
                                    comboString++;
                                    // As in the main character's chain, the wild counter check
                                    // comes after the increment and swaps the chosen action for
                                    // 68.
                                    if (CanWildCounter())
                                        currentAction = 68;
                                }
                                // A medium press resets the combo first, and CrashCost is called
                                // at the end of this block whichever action is picked.
                                if ((int)currentInput.X == 2)
                                {
                                    ResetCombo();
                                    if ((int)currentInput.Y == 8)
                                    {
                                        currentAction = 323;
                                        currentAction = 62;
                                    }
                                    if ((int)currentInput.Y == 9)
                                        currentAction = 62;
                                    if ((int)currentInput.Y == 5)
                                    {
                                        currentAction = 57;
                                        currentAction = 63;
                                    }
                                    if ((int)currentInput.Y == 6)
                                        currentAction = 62;
                                    if ((int)currentInput.Y == 2)
                                    {
                                        currentAction = 63;
                                        currentAction = 62;
                                    }
                                    if ((int)currentInput.Y == 3)
                                        currentAction = 62;
                                    currentAction = 340;
                                    if ((int)currentInput.Y == 5)
                                        currentAction = 63;
                                    if (CanWildCounter())
                                    {
                                        if ((int)currentInput.Y == 5)
                                            currentAction = 63;
                                        else
                                            currentAction = 63;
                                        currentAction = 329;
                                    }
                                    CrashCost();
                                }
                                // For a hard press, the action left when this block ends is 252
                                // with hitStun cleared, the same as for the main character, and
                                // the combo is reset.
                                if ((int)currentInput.X == 3)
                                {
                                    if ((int)currentInput.Y == 8)
                                        currentAction = 68;
                                    if ((int)currentInput.Y == 9)
                                        currentAction = 68;
                                    if ((int)currentInput.Y == 5)
                                        currentAction = 110;
                                    if ((int)currentInput.Y == 6)
                                        currentAction = 57;
                                    if ((int)currentInput.Y == 2)
                                        currentAction = 68;
                                    if ((int)currentInput.Y == 3)
                                        currentAction = 68;
                                    currentAction = 68;
                                    currentAction = 323;

                                    currentAction = 324;

                                    currentAction = 252;
                                    hitStun = 0;


                                    ResetCombo();
                                }
                                // Special and dash map to fixed actions. Dp runs CheckCrashDodge
                                // while the previous action is still current, and only then sets
                                // 327.
                                if ((int)currentInput.X == 4)
                                    currentAction = 5;
                                if ((int)currentInput.X == 5)
                                    currentAction = 325;
                                if ((int)currentInput.X == 9)
                                    currentAction = 69;
                                if ((int)currentInput.X == 7)
                                {
                                    CheckCrashDodge();
                                    currentAction = 327;
                                }

                                // The bookkeeping for an accepted command matches the main
                                // character's: the slot is consumed, both frame counters restart,
                                // ResetAttributes runs, and acting and cancelled are set.
                                inputBuffer[_buffer] = new Vector2(0, 5);
                                curActionFrame = 0;
                                currentFrame = 0;
                                ResetAttributes();
                                acting = true;
                                cancelled = true;
                            }
                            else if (!acting)
                            {
                                // With no positive command and nothing running, a stick reading
                                // outside the band from -0.05 to 0.05 picks action 1; otherwise
                                // the object gets action 0 and ResetAttributes. Example: a
                                // leftStickX of -0.03 gives 0, and 0.2 gives 1.
                                if (leftStickX < -0.05f || leftStickX > 0.05f)
                                    currentAction = 1;
                                else
                                {
                                    currentAction = 0;
                                    ResetAttributes();
                                }
                            }
                        }
                    }
                    else if (canCancel)
                    {
                        // Minor characters with AI of 5 or more skip the gate above and act only
                        // while canCancel is set. Here the frame reset, ResetAttributes and acting
                        // come before the action is picked, and cancelled is not touched.
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // Cancelling out of action 9 keeps 40% of the velocity on both axes;
                            // for example, (10, -5) becomes (4, -2).
                            if (currentAction == 9)
                                velocity *= 0.4f;

                            switch ((int)currentInput.X)
                            {
                                case 1: //light press

                                    // Repeated light presses alternate: from 57 the next light
                                    // press gives 61, and from any other action, 61 included, it
                                    // gives 57.
                                    if (currentAction == 57)
                                        currentAction = 61;
                                    else
                                        currentAction = 57;

                                    break;
                                // A medium press picks its action by Y. Y values without a check
                                // keep the current action, which restarts from frame 0 since the
                                // counters were already reset.
                                case 2: //medium press
                                    if ((int)currentInput.Y == 8)
                                    {
                                        currentAction = 70;
                                        currentAction = 108;
                                    }
                                    if ((int)currentInput.Y == 9)
                                        currentAction = 63;
                                    if ((int)currentInput.Y == 5)
                                        currentAction = 63;
                                    if ((int)currentInput.Y == 6)
                                        currentAction = 62;
                                    if ((int)currentInput.Y == 2)
                                        currentAction = 63;
                                    if ((int)currentInput.Y == 3)
                                        currentAction = 63;
                                    break;
                                // A hard press maps Y 8, 2 and 3 to 68, Y 9 to 321, Y 5 to 110 and
                                // Y 6 to 57; other Y values keep the current action.
                                case 3: //hard press
                                    if ((int)currentInput.Y == 8)
                                        currentAction = 68;
                                    if ((int)currentInput.Y == 9)
                                        currentAction = 321;
                                    if ((int)currentInput.Y == 5)
                                        currentAction = 110; //Evading Blade
                                    if ((int)currentInput.Y == 6)
                                        currentAction = 57;
                                    if ((int)currentInput.Y == 2)
                                        currentAction = 68;
                                    if ((int)currentInput.Y == 3)
                                        currentAction = 68;
                                    break;
                                // X 9 can arrive here because the AI-below-5 filter at the top of
                                // the method does not apply on this path. Special, dash, super and
                                // dp each start one fixed action.
                                case 4: //special
                                    currentAction = 64;
                                    break;
                                case 5: //dash
                                    currentAction = 109;
                                    break;
                                case 9: //super
                                    currentAction = 69;
                                    break;
                                case 7: //dp
                                    currentAction = 66;
                                    break;

                            }
                            // The slot is consumed after any positive command, including values
                            // that matched no case and so only restarted the current action.
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }

                    }
                    break;
                // Projectiles dispatch again on subType; a subType other than 0 or 1 matches
                // nothing, and the command has no effect beyond crashDodgeFrame.
                case 2:

                    switch(subType)
                    {
                        case 0: //RK-1
                            // The RK-1 subtype acts only while canCancel is set; it has no Wild,
                            // counter or combo checks.
                            if (canCancel)
                            {
                                if ((int)currentInput.X > 0)
                                {
                                    curActionFrame = 0;
                                    currentFrame = 0;
                                    ResetAttributes();
                                    acting = true;
                                    switch ((int)currentInput.X)
                                    {
                                        case 1: //light press
                                            if ((int)currentInput.Y == 8)
                                                currentAction = 76;
                                            if ((int)currentInput.Y == 9)
                                                currentAction = 78;
                                            if ((int)currentInput.Y == 2)
                                                currentAction = 88;
                                            if ((int)currentInput.Y == 3)
                                                currentAction = 89;
                                            // A light press with Y 5 or 6 steps through a
                                            // five-action cycle, 72, 83, 84, 73 and then 75, and
                                            // any other current action, 75 included, restarts it
                                            // at 72. Example: three presses from an unrelated
                                            // action give 72, 83 and 84.
                                            if ((int)currentInput.Y == 5 ||
                                                (int)currentInput.Y == 6)
                                            {
                                                if (currentAction == 72)
                                                    currentAction = 83;
                                                else if (currentAction == 83)
                                                    currentAction = 84;
                                                else if (currentAction == 84)
                                                    currentAction = 73;                                                
                                                else if (currentAction == 73)
                                                    currentAction = 75;
                                                else
                                                    currentAction = 72;
                                            }
                                            break;
                                        // A medium press picks one action per listed Y; a Y with
                                        // no check keeps the current action.
                                        case 2: //medium press
                                            if ((int)currentInput.Y == 8)
                                                currentAction = 82;
                                            if ((int)currentInput.Y == 9)
                                                currentAction = 81;
                                            if ((int)currentInput.Y == 5)
                                                currentAction = 74;
                                            if ((int)currentInput.Y == 6)
                                                currentAction = 71;
                                            if ((int)currentInput.Y == 2)
                                                currentAction = 80;
                                            if ((int)currentInput.Y == 3)
                                                currentAction = 88;
                                            break;
                                        // A hard press gives 79 for Y 5 and 77 for every other
                                        // listed Y.
                                        case 3: //hard press
                                            if ((int)currentInput.Y == 8)
                                                currentAction = 77;
                                            if ((int)currentInput.Y == 9)
                                                currentAction = 77;
                                            if ((int)currentInput.Y == 5)
                                                currentAction = 79;
                                            if ((int)currentInput.Y == 6)
                                                currentAction = 77;
                                            if ((int)currentInput.Y == 2)
                                                currentAction = 77;
                                            if ((int)currentInput.Y == 3)
                                                currentAction = 77;
                                            break;
                                        // Special, dash and dp each start one fixed action for
                                        // this subtype; other positive X values only restart the
                                        // current action.
                                        case 4: //special
                                            currentAction = 292;
                                            break;
                                        case 5: //dash
                                            currentAction = 90;
                                            break;
                                        case 7: //dp
                                            currentAction = 91;
                                            break;

                                    }
                                    // Here the slot is consumed, but cancelled is not set, unlike
                                    // the gated paths.
                                    inputBuffer[_buffer] = new Vector2(0, 5);
                                }
                                else if (!acting)
                                {
                                    // This is the idle fallback again, using the same 0.05 dead
                                    // band on leftStickX to choose action 1 or action 0.
                                    if (leftStickX < -0.05f || leftStickX > 0.05f)
                                        currentAction = 1;
                                    else
                                    {
                                        currentAction = 0;
                                        ResetAttributes();
                                    }
                                }
                            }
                            break;
                        case 1: //RK-3
                            // The RK-3 subtype uses the main character's gate. A break here leaves
                            // only the subType switch, but the break that follows it ends the
                            // actorType case too, so a refused command still has no effect.
                            if (((int)currentInput.X == 3 && Wild >= Game1.GetWildThreshold(player) ||
                                canCancel || CanCommandMoveCancel()))
                            {
                                if (currentInput.X > 0)
                                {
                                    // Jump, dash and dp are refused while their counters are below
                                    // the maximum, and a hard press is refused under the Wild
                                    // threshold; each refusal leaves the buffer slot as it was.
                                    if ((int)currentInput.X == 4 && jumps < jumpMax)
                                        break;
                                    if ((int)currentInput.X == 5 && dashes < dashMax)
                                        break;
                                    if ((int)currentInput.X == 7 && dodges < dodgeMax)
                                        break;
                                    if ((int)currentInput.X == 3 && Wild < Game1.GetWildThreshold(player))
                                        break;
                                    if ((int)currentInput.X == 5 && dashes < dashMax)
                                        break;
                                    if ((int)currentInput.X == 1)
                                    {
                                        // The RK-3 light chain: 0 gives 72, 1 gives 83, 2 gives
                                        // 84, 3 gives 73 and 4 gives 80, and 5 gives 79 with
                                        // comboString set to -1. Trace: the sixth consecutive
                                        // light press starts 79, and the increment brings
                                        // comboString back to 0. Values above 5 match no case and
                                        // keep the current action.
                                        switch (comboString)
                                        {
                                            case 0:
                                                currentAction = 72;
                                                break;
                                            case 1:
                                                currentAction = 83;
                                                break;
                                            case 2:
                                                currentAction = 84;
                                                break;
                                            case 3:
                                                currentAction = 73;
                                                break;
                                            case 4:
                                                currentAction = 80;
                                                break;
                                            case 5:
                                                currentAction = 79;
                                                comboString = -1;
                                                break;
                                        }
                                        comboString++;
                                        // The wild counter swaps the chain's pick for 77 after the
                                        // increment. The else branch after this block resets the
                                        // combo for any command other than light, special, dash or
                                        // dp.
                                        if (CanWildCounter())
                                            currentAction = 77;
                                    }
                                    else if((int)currentInput.X != 5 &&
                                        (int)currentInput.X != 7 &&
                                        (int)currentInput.X != 4)
                                        ResetCombo();

                                    // A medium press maps Y 8 and 9 to 78, Y 5 to 82, Y 2 and 3 to
                                    // 75 and Y 6 to 71. A wild counter overrides all of these with
                                    // 88, and CrashCost is paid either way.
                                    if ((int)currentInput.X == 2)
                                    {
                                        if ((int)currentInput.Y == 8)
                                            currentAction = 78;
                                        if ((int)currentInput.Y == 9)
                                            currentAction = 78;
                                        if ((int)currentInput.Y == 5)
                                            currentAction = 82;
                                        if ((int)currentInput.Y == 2 ||
                                            (int)currentInput.Y == 3)
                                            currentAction = 75;
                                        if ((int)currentInput.Y == 6)
                                            currentAction = 71;
                                        if (CanWildCounter())
                                        {
                                            currentAction = 88;
                                            CrashCost();
                                        }
                                        else
                                            CrashCost();
                                    }
                                    // The hard press behaves as for the main character: action 252
                                    // with hitStun cleared, reachable only with enough Wild.
                                    if ((int)currentInput.X == 3)
                                    {
                                        currentAction = 252;
                                        hitStun = 0;
                                    }
                                    // Special, dash and dp use the same actions as the RK-1
                                    // subtype (292, 90 and 91), but dp first runs CheckCrashDodge
                                    // while the old action is still current.
                                    if ((int)currentInput.X == 4)
                                        currentAction = 292;
                                    if ((int)currentInput.X == 5)
                                        currentAction = 90;
                                    if ((int)currentInput.X == 7)
                                    {
                                        CheckCrashDodge();
                                        currentAction = 91;
                                    }
                                    // The accepted-command bookkeeping matches the main
                                    // character's, including setting cancelled.
                                    inputBuffer[_buffer] = new Vector2(0, 5);
                                    curActionFrame = 0;
                                    currentFrame = 0;
                                    ResetAttributes();
                                    acting = true;
                                    cancelled = true;
                                }
                                else if (!acting)
                                {
                                    // The idle fallback runs only inside the gate, so with no
                                    // cancel open and no Wild for a hard press, the action is left
                                    // alone.
                                    if (leftStickX < -0.05f || leftStickX > 0.05f)
                                        currentAction = 1;
                                    else
                                    {
                                        currentAction = 0;
                                        ResetAttributes();
                                    }
                                }
                            }
                            break;
                    }
                    break;
                // RK-7 has no idle branch, so without a positive command the current action is
                // left unchanged.
                case 7: //Team4 (RK-7)
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // Leaving action 9 on a cancel keeps 40% of velocity on both axes, as
                            // for the other types that check it.
                            if (currentAction == 9)
                                velocity *= 0.4f;
                            // Light, medium, hard and special each give one action without looking
                            // at Y; dp reuses the hard press action 153.
                            if ((int)currentInput.X == 1)
                                currentAction = 111;
                            if ((int)currentInput.X == 2)
                                currentAction = 152;
                            if ((int)currentInput.X == 3)
                                currentAction = 153;
                            if ((int)currentInput.X == 4)
                                currentAction = 154;
                            if ((int)currentInput.X == 5)
                                if ((int)currentInput.Y != 5)
                                    currentAction = 9;
                                else
                                    currentAction = 9;
                            if ((int)currentInput.X == 7)
                                currentAction = 153;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                    }
                    break;
                // RK-9 acts only while canCancel is set and uses fixed tables, with the same idle
                // fallback as most other types.
                case 9: //Team7 (RK-9)
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if (currentAction == 9)
                                velocity *= 0.4f;
                            if ((int)currentInput.X == 1)
                            {
                                // Light presses alternate between 59 and 61: from 59 the next is
                                // 61, and from anything else it is 59.
                                if (currentAction == 59)
                                    currentAction = 61;
                                else
                                    currentAction = 59;
                            }
                            // A medium press gives 63 for every listed Y; Y values without a check
                            // keep the current action.
                            if ((int)currentInput.X == 2)
                            {
                                if ((int)currentInput.Y == 8)
                                    currentAction = 63;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 63;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 63;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 63;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 63;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 63;
                            }
                            // A hard press maps Y 8 to 25, 9 to 48, 5 to 40, 6 to 15, and 2 and 3
                            // to 32.
                            if ((int)currentInput.X == 3)
                            {
                                if ((int)currentInput.Y == 8)
                                    currentAction = 25;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 48;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 40;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 15;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 32;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 32;
                            }
                            // Special gives 64, dash gives 9 and dp gives 16; these numbers match
                            // the main character's dash and dp actions.
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            if ((int)currentInput.X == 5)
                                if ((int)currentInput.Y != 5)
                                    currentAction = 9;
                                else
                                    currentAction = 9;
                            if ((int)currentInput.X == 7)
                                currentAction = 16;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                // RK-5 maps light to 180 and medium to 183. A hard press is mapped only for Y 5, 6
                // and 3, so another Y, or a dash or dp, restarts the current action.
                case 6: //Team3 (RK-5)
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                                currentAction = 180;
                            if ((int)currentInput.X == 2)
                                currentAction = 183;
                            if ((int)currentInput.X == 3)
                            {
                                if ((int)currentInput.Y == 5)
                                    currentAction = 181;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 182;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 184;
                            }
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 17: //RK-5 Projectile
                    // A confirmed hit opens the cancel window by setting the canCancel field
                    // itself, so it stays open on later calls until other code clears it.
                    if (hitConfirm)
                        canCancel = true;
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                            {
                                // A light press selects its action by Y: 8 gives 130, 5 gives 121,
                                // 6 gives 124, 3 gives 125, 9 gives 127 and 2 gives 132.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 130;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 121;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 124;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 125;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 127;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 132;
                            }
                            if ((int)currentInput.X == 2)
                            {
                                // A medium press uses a separate table: 8 gives 131, 9 gives 133,
                                // 5 gives 126, 6 gives 122, 2 gives 123 and 3 gives 129.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 131;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 133;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 126;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 122;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 123;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 129;
                            }
                            if ((int)currentInput.X == 3)
                            {
                                // A hard press gives 134 for Y 5 and 128 for every other listed Y.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 128;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 128;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 134;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 128;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 128;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 128;
                            }
                            // Special, dash and dp start 64, 139 and 120 regardless of Y.
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            if ((int)currentInput.X == 5)
                                currentAction = 139;
                            if ((int)currentInput.X == 7)
                                currentAction = 120;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 25: //RK-8 Rope Sword
                    if (canCancel)
                    {
                        // Only positive X other than 10 starts a new action; the 10 case has
                        // already returned at the top of the method.
                        if ((int)currentInput.X > 0 && currentInput.X != 10)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                            {
                                // A light press defaults to 113 and becomes 112 only when Y is 5,
                                // so every Y has a result here.
                                currentAction = 113;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 112;
                            }
                            if ((int)currentInput.X == 2)
                            {
                                // A medium press gives 228 for Y 8, 114 for Y 5 and 6, and 113 for
                                // Y 9, 2 and 3.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 228;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 113;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 114;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 114;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 113;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 113;
                            }
                            if ((int)currentInput.X == 3)
                            {
                                // A hard press gives 118 for Y 5 and 119 for every other listed Y.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 119;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 119;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 118;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 119;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 119;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 119;
                            }
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            if ((int)currentInput.X == 5)
                                if ((int)currentInput.Y != 5)
                                    currentAction = 9;
                                else
                                    currentAction = 9;
                            // Dp picks 230 when Y is 5 and 112 otherwise, so it shares action 112
                            // with the Y-5 light press.
                            if ((int)currentInput.X == 7)
                                if ((int)currentInput.Y == 5)
                                    currentAction = 230;
                                else
                                    currentAction = 112;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 28: //RK-7 Projectile
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                            {
                                // A light press defaults to 160, with Y 8 giving 175 and Y 2 or 3
                                // giving 159.
                                currentAction = 160;
                                if ((int)currentInput.Y == 8)
                                    currentAction = 175;
                                if ((int)currentInput.Y == 8)
                                    currentAction = 175;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 159;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 159;
                            }
                            if ((int)currentInput.X == 2)
                            {
                                // A medium press gives 161 for Y 8 and 5, 165 for 9, 162 for 6,
                                // 163 for 2 and 164 for 3.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 161;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 165;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 161;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 162;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 163;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 164;
                            }
                            if ((int)currentInput.X == 3)
                            {
                                // A hard press gives 112 for Y 8 and 2, 165 for 9, 164 for 5, 158
                                // for 6 and 166 for 3.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 112;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 165;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 164;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 158;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 112;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 166;
                            }
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            // Dash splits on Y: 168 when Y is 5, and 169 for every other Y. Dp
                            // gives 167.
                            if ((int)currentInput.X == 5)
                                if ((int)currentInput.Y == 5)
                                    currentAction = 168;
                                else
                                    currentAction = 169;
                            if ((int)currentInput.X == 7)
                                currentAction = 167;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 29: //RK-5 Item
                    if (canCancel)
                    {
                        // RK-5 Item maps each command to one action without using Y; positive X
                        // values with no mapping still restart the current action and consume the
                        // slot.
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                                currentAction = 170;
                            if ((int)currentInput.X == 2)
                                currentAction = 173;
                            if ((int)currentInput.X == 3)
                                currentAction = 171;
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            if ((int)currentInput.X == 5)
                                if ((int)currentInput.Y != 5)
                                    currentAction = 172;
                                else
                                    currentAction = 172;
                            if ((int)currentInput.X == 7)
                                currentAction = 304;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 30: //RK-7 Item
                    if (canCancel)
                    {
                        // Only light (190) and medium (192) are mapped for RK-7 Item; any other
                        // positive X restarts the current action and consumes the slot.
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                                currentAction = 190;
                            if ((int)currentInput.X == 2)
                                currentAction = 192;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 40: //RK-9 Knife
                    if(canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                            {
                                // A light press defaults to 205, with Y variants 8 giving 215, 6
                                // giving 206, 2 giving 212, 3 giving 211 and 9 giving 216.
                                currentAction = 205;
                                if ((int)currentInput.Y == 8)
                                    currentAction = 215;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 206;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 212;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 211;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 216;
                            }
                            if ((int)currentInput.X == 2)
                            {
                                // A medium press gives 210 when Y is 5 and 213 for any other Y.
                                if ((int)currentInput.Y == 5)
                                    currentAction = 210;
                                else
                                    currentAction = 213;

                            }
                            if ((int)currentInput.X == 3)
                            {
                                if ((int)currentInput.Y == 8)
                                    currentAction = 112;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 165;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 164;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 166;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 112;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 112;
                                // This closing if/else settles the hard press: Y 5 gives 209 and
                                // every other Y gives 214, whatever the checks just above
                                // assigned.
                                if ((int)currentInput.Y == 5)
                                    currentAction = 209;
                                else
                                    currentAction = 214;
                            }
                            if ((int)currentInput.X == 4)
                                currentAction = 64;
                            if ((int)currentInput.X == 5)
                                currentAction = 208;
                            if ((int)currentInput.X == 7)
                                currentAction = 207;
                            // A super press (X 9) with Y 5, 2 or 8 gives 217, 218 or 219; another
                            // Y keeps the current action. X 9 only reaches here from objects with
                            // AI of 5 or more.
                            if ((int)currentInput.X == 9)
                            {
                                if ((int)currentInput.Y == 5)
                                    currentAction = 217;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 218;
                                if ((int)currentInput.Y == 8)
                                    currentAction = 219;
                            }
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 41: //RK-9 Coin
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                            {
                                // A light press ends on 260 for every Y.
                                currentAction = 260;
                                if ((int)currentInput.Y == 8)
                                    currentAction = 260;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 260;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 260;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 260;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 260;
                                currentAction = 260;
                            }
                            // A medium press ends on 261 for every Y.
                            if ((int)currentInput.X == 2)
                            {
                                if ((int)currentInput.Y == 5)
                                    currentAction = 261;
                                else
                                    currentAction = 261;
                                currentAction = 261;
                            }
                            if ((int)currentInput.X == 3)
                            {
                                // A hard press gives 264 for Y 8 and 262 for Y 9, 5, 6, 2 and 3;
                                // another Y keeps the current action.
                                if ((int)currentInput.Y == 8)
                                    currentAction = 264;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 262;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 262;
                                if ((int)currentInput.Y == 6)
                                    currentAction = 262;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 262;
                                if ((int)currentInput.Y == 3)
                                    currentAction = 262;
                                if ((int)currentInput.Y == 5)
                                    currentAction = 262;
                            }
                            // Special gives 265, dash gives 266, and dp, along with super with Y
                            // 5, 2 or 8, sets action 0 while acting is already true.
                            if ((int)currentInput.X == 4)
                                currentAction = 265;
                            if ((int)currentInput.X == 5)
                                currentAction = 266;
                            if ((int)currentInput.X == 7)
                                currentAction = 0;
                            if ((int)currentInput.X == 9)
                            {
                                if ((int)currentInput.Y == 5)
                                    currentAction = 0;
                                if ((int)currentInput.Y == 2)
                                    currentAction = 0;
                                if ((int)currentInput.Y == 8)
                                    currentAction = 0;
                            }
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 49: //RK-9 Card
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // A light press always gives 242 for RK-9 Card.
                            if ((int)currentInput.X == 1)
                                currentAction = 242;
                            if ((int)currentInput.X == 2)
                            {
                                // A medium press defaults to 244, and the else-if chain replaces
                                // it for Y 9, 6, 8, 2 or 3 with at most one match.
                                currentAction = 244;
                                if ((int)currentInput.Y == 9)
                                    currentAction = 250;
                                else if ((int)currentInput.Y == 6)
                                    currentAction = 241;
                                else if ((int)currentInput.Y == 8)
                                    currentAction = 247;
                                else if ((int)currentInput.Y == 2)
                                    currentAction = 248;
                                else if ((int)currentInput.Y == 3)
                                    currentAction = 249;
                            }
                            if ((int)currentInput.X == 3)
                            {
                                // A hard press is mapped only for Y 5 (245), 2 (243) and 6 (239);
                                // another Y keeps the current action.
                                if ((int)currentInput.Y == 5)
                                    currentAction = 245;
                                else if ((int)currentInput.Y == 2)
                                    currentAction = 243;
                                else if ((int)currentInput.Y == 6)
                                    currentAction = 239;
                            }
                            // Dash and dp both give 240; special has no mapping here, so it only
                            // restarts the current action.
                            if ((int)currentInput.X == 5)
                                currentAction = 240;
                            if ((int)currentInput.X == 7)
                                currentAction = 240;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 55: //AOE
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // This AOE maps every accepted command except 6 and 8 to its own
                            // action, from 270 to 276, without using Y.
                            if ((int)currentInput.X == 1)
                                currentAction = 270;
                            if ((int)currentInput.X == 2)
                                currentAction = 272;
                            if ((int)currentInput.X == 3)
                                currentAction = 274;
                            if ((int)currentInput.X == 4)
                                currentAction = 273;
                            if ((int)currentInput.X == 5)
                                currentAction = 271;
                            if ((int)currentInput.X == 7)
                                currentAction = 275;
                            if ((int)currentInput.X == 9)
                                currentAction = 276;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 58: //AOE
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // Light and medium both give 282; other positive X only restart the
                            // current action.
                            if ((int)currentInput.X == 1)
                                currentAction = 282;
                            if ((int)currentInput.X == 2)
                                currentAction = 282;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 72: //AOE
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // Light and medium both give 305, in the same pattern as the previous
                            // AOE.
                            if ((int)currentInput.X == 1)
                                currentAction = 305;
                            if ((int)currentInput.X == 2)
                                currentAction = 305;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                case 75: //AOE
                    if (canCancel)
                    {
                        if ((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            // A light press gives 310. Any positive X passes through this block,
                            // so acting is already true when the special check below runs.
                            if ((int)currentInput.X == 1)
                                currentAction = 310;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                        // This check sits outside the positive-X block. Trace: with X 4 the block
                        // above resets the frames and consumes the slot, then this line sets 311.
                        // With X 0 and nothing running, the idle fallback runs instead. With
                        // another positive X, acting was just set, so the fallback is skipped.
                        if ((int)currentInput.X == 4)
                            currentAction = 311;
                        else if (!acting)
                        {
                            if (leftStickX < -0.05f || leftStickX > 0.05f)
                                currentAction = 1;
                            else
                            {
                                currentAction = 0;
                                ResetAttributes();
                            }
                        }
                    }
                    break;
                // The hotspot maps light to 335 and medium to 336 while canCancel is set; it has
                // no idle fallback, so without a command its action stays as it is.
                case 90: //RK7 Hotspot
                    if(canCancel)
                    {
                        if((int)currentInput.X > 0)
                        {
                            curActionFrame = 0;
                            currentFrame = 0;
                            ResetAttributes();
                            acting = true;
                            if ((int)currentInput.X == 1)
                                currentAction = 335;
                            if ((int)currentInput.X == 2)
                                currentAction = 336;
                            inputBuffer[_buffer] = new Vector2(0, 5);
                        }
                    }
                    break;
            }
        }
    }
}
