/*
 * Advances the game by one frame, as the framework's per-tick update. The text box and input
 * handling run first, then one branch is chosen in priority order: the quit screen, a screen
 * transition, or the current game mode (0 for the title menus, 1 for play). In play, a global
 * hitPause counter freezes the actor world while effects and the map keep animating, and a
 * finishMode countdown started at stage end drives the end-of-stage sequence until it raises
 * resetSwitch. Unfrozen frames update every actor, widen the camera bounds, resolve attacks,
 * dodges and body pushes pair by pair, and re-sort the draw order. Except on the frame that raises
 * resetSwitch, audio and any pending reset are handled at the end.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Aces_Wild_Proto.map;


namespace Aces_Wild_Proto
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Game state is held in fields of this partial class, so the order of the blocks below is
        /// the order in which one frame's changes become visible to later steps.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {

            // The text box is updated whenever it is active, before any input or mode logic,
            // regardless of pause, quit screen or transition.
            if (textBox.active)
            {
                textBox.Update();
            }

            // preventInput counts frames during which input is not read, e.g. a value of 3 skips
            // UpdateInput on the next three calls; once it is zero, input is read unless a
            // transition is running.
            if (preventInput > 0)
            {
                preventInput -= 1;
            }
            else
            {
                if (Transition == false)
                {
                    UpdateInput();
                }
            }

            // The quit screen takes priority over everything else, so while it is shown neither
            // transitions nor the current mode advance, although input has still been read above.
            if (quitScreen == true)
            {
                UpdateQuitScreen();
            }
            else
            {

                // A transition replaces the mode update entirely for its duration, and input is
                // not read while it runs.
                if (Transition)
                {
                    UpdateTransition();
                }
                else
                {
                    switch (gameMode)
                    {
                        // Title mode animates the title screen and the preview scroll and updates
                        // each active player's own menu before the shared menu input is processed;
                        // this mode's spark and screen effects are updated after the mode switch,
                        // near the end of the method.
                        case 0:
                            titleScreen.Update();
                            ScrollPreview();
                            for (int i = 0; i < Players.Length; i++)
                            {
                                if (Players[i].active)
                                {
                                    Players[i].currentMenu.Update();
                                }

                            }
                            UpdateMenuInput();
                            break;
                        case 1:
                            // While paused, a frame of play runs only if frameAdvance was set, and
                            // the flag is cleared at once so each request advances exactly one
                            // frame.
                            if (!paused || frameAdvance)
                            {
                                // gradientTimer counts only frames that actually run, so it stops
                                // while paused.
                                gradientTimer += 1;

                                frameAdvance = false;

                                // In hardcore mode the stage ends once no player is healthy;
                                // requiring finishMode to be 0 stops a second trigger while a
                                // countdown is under way. Setting finishMode to 205 with hitPause
                                // 1 freezes the world and starts the countdown handled below.
                                if (AnyPlayersHealthy() == false && hardcore && finishMode == 0)
                                {
                                    finishMode = 205;
                                    hitPause = 1;
                                }

                                // Time attack ends the stage once currentMinutes exceeds the
                                // limit, not when it equals it, and a timeAttack of zero or less
                                // turns the check off. specialKO is also raised, and since
                                // hitPause does not drop while finishMode is above zero, it stays
                                // set through the whole countdown.
                                if (timeAttack > 0 && timeKeeper.currentMinutes > timeAttack && finishMode == 0)
                                {
                                    finishMode = 205;
                                    hitPause = 1;
                                    specialKO = true;
                                }

                                if (hitPause > 0)
                                {

                                    // While finishMode is above zero, hitPause is never
                                    // decremented, so the whole world stays frozen and only this
                                    // stage-end countdown advances. The countdown moves only while
                                    // hitPause is above zero. Both end branches set hitPause
                                    // to 1 for that reason.
                                    if (finishMode > 0)
                                    {

                                        // The countdown drops by one each frozen frame except at
                                        // 90, where it waits for input. Traced from 205: the 70th
                                        // frame lands on 135 and starts the clear music, 91 calls
                                        // EndStage, 90 holds until either of the first two players
                                        // gives positive X input, 88 fires a screen effect and
                                        // stops the music, and 1 raises resetSwitch.
                                        if (finishMode > 90 || finishMode < 90)
                                        {
                                            finishMode -= 1;
                                        }
                                        // The switch sees the value after this frame's decrement,
                                        // so each case fires only on the single frame that lands
                                        // on it; values with no case simply keep counting down.
                                        switch (finishMode)
                                        {
                                            case 91:
                                                EndStage();
                                                break;
                                            case 89:
                                                break;
                                            case 90:
                                                // Reads Players[0] and Players[1], so at least two
                                                // player slots must exist; decrementing here moves
                                                // the countdown off 90 so the step above resumes on
                                                // the next frame.
                                                if (Players[0].input.input.X > 0 || Players[1].input.input.X > 0)
                                                {
                                                    finishMode -= 1;
                                                }
                                                break;
                                            case 88:
                                                // Runs one frame after the players confirm at 90 and
                                                // silences the clear music that began at 135.
                                                CallScreenEffect(197, new Vector2(200, 200), 0);
                                                Music.Stop();
                                                break;
                                            case 1:
                                                // The return ends this call at once, skipping the
                                                // effect, map, audio and base updates below;
                                                // resetSwitch stays set, and ResetGame runs at the
                                                // end of the next call, when the countdown has moved
                                                // to 0 and matches no case.
                                                resetSwitch = true;
                                                return;
                                            case 135:
                                                // Reached on the 70th frame after a countdown that
                                                // starts at 205.
                                                Music.Play("levelclear");
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // With no stage end under way, frozen frames only count
                                        // hitPause down: actors, timers and collisions are
                                        // skipped, but sparks, meters and the map further below
                                        // still update.
                                        hitPause -= 1;
                                        // specialKO is cleared on the frame hitPause runs out.
                                        if (hitPause <= 0 && specialKO)
                                        {
                                            specialKO = false;
                                        }
                                    }

                                }
                                else
                                {
                                    // Stage timing advances only on unfrozen frames and while no
                                    // score display is up; per-zone times are kept for every
                                    // player slot, active or not, except in arena play.
                                    if (quitScreen == false && displayScore == false)
                                    {
                                        timeKeeper.Update(gameTime);

                                        if (arena == false)
                                        {
                                            for (int i = 0; i < Players.Length; i++)
                                            {
                                                Players[i].stageTimes[currentZone].Update(gameTime);
                                            }
                                        }
                                    }

                                    // The static reversalTimer drops by one on every unfrozen
                                    // frame, with no lower bound here, and attackLeft restarts at
                                    // false so the alternation below begins the same way each
                                    // frame. ResetMothers runs before the pass in which
                                    // ReportToMother is called for each actor.
                                    GameObject.reversalTimer -= 1;
                                    attackLeft = false;
                                    ResetMothers();


                                    // Camera bounds are seeded from the first active, living
                                    // player's actor so the box always contains that player; if
                                    // none qualifies, the previous frame's values carry over.
                                    // highest holds the smallest Y and lowest the largest.
                                    for (int i = 0; i < Players.Length; i++)
                                    {
                                        if (Players[i].active && Players[i].alive)
                                        {
                                            leftest = actors[Players[i].index].position.X;
                                            rightest = actors[Players[i].index].position.X;
                                            highest = actors[Players[i].index].position.Y;
                                            lowest = actors[Players[i].index].position.Y;
                                            break;
                                        }
                                    }

                                    // GetAssault is called only when NoEnemies reports false.
                                    if (NoEnemies() == false)
                                    {
                                       GetAssault();
                                    }


                                    // charaCount is rebuilt on each unfrozen frame as the number
                                    // of occupied slots, those whose actorType is not -1.
                                    charaCount = 0;

                                    // Slots are walked by index up to actors.Capacity. Each actor
                                    // is updated and then tested against every other slot, so when
                                    // actor i is checked, actors in lower slots have already moved
                                    // this frame and those in higher slots have not.
                                    for (int i = 0; i < actors.Capacity; i++)
                                    {
                                        // Every slot gets a draw entry: empty slots keep layer 10
                                        // and occupied ones take the actor's zLayer.
                                        drawOrder[i].index = i;
                                        drawOrder[i].zLayer = 10;

                                        if (actors[i].actorType != -1)
                                        {
                                            drawOrder[i].zLayer = actors[i].zLayer;
                                            charaCount += 1;
                                            if (actors[i].actorType != 78)
                                            {
                                                // Flash state updates for every occupied slot except
                                                // type 78, including actors held by timeStop.
                                                actors[i].UpdateFlash();
                                            }
                                            // timeStop freezes a single actor: while it is above
                                            // zero the counter drops and the actor's input and
                                            // Update are skipped, yet its camera bounds and
                                            // collisions below are still processed.
                                            if (actors[i].timeStop > 0)
                                            {
                                                actors[i].timeStop -= 1;
                                            }
                                            else
                                            {
                                                if (actors[i].projectile == false)
                                                {
                                                    // The input, job and command steps run only for
                                                    // non-projectile actors with AI at 5 or more or at 0
                                                    // or less, objectType 0, positive health and an
                                                    // actorType other than 78; Update itself runs for
                                                    // every actor not held by timeStop.
                                                    if (actors[i].AI >= 5 || actors[i].AI <= 0)
                                                    {
                                                        if (actors[i].objectType == 0 && actors[i].health > 0 && actors[i].actorType != 78)
                                                        {
                                                            // Eligible actors get alternating approachLeft
                                                            // values in slot order: the first gets false, the
                                                            // second true, the third false, and so on.
                                                            actors[i].approachLeft = attackLeft;

                                                            if (attackLeft)
                                                            {
                                                                attackLeft = false;

                                                            }
                                                            else
                                                            {
                                                                attackLeft = true;

                                                            }
                                                            actors[i].GetInput();
                                                            actors[i].UpdateJob();
                                                            actors[i].GetCommand(0);
                                                        }
                                                    }
                                                }

                                                actors[i].Update();
                                            }

                                            // Actors of types 26, 15, 44, 42 and 78, projectiles,
                                            // and actors flagged ignoreCamera neither widen the
                                            // camera box nor report to ReportToMother.
                                            if (actors[i].actorType != 26 && actors[i].actorType != 15 && actors[i].projectile == false && actors[i].actorType != 44 && actors[i].actorType != 42 && actors[i].ignoreCamera == false && actors[i].actorType != 78)
                                            {
                                                // With cameraType 0 or 1 every such actor counts.
                                                // Under any other camera type, only actors whose AI
                                                // is below 5 count, and only while more than one
                                                // player is alive.
                                                if (cameraType == 1 || (GetPlayersAlive() > 1 && actors[i].AI < 5) || cameraType == 0)
                                                { 
                                                    // Living actors, and bosses at any health, widen the
                                                    // box: e.g. with bounds of 100 to 300, an actor at X
                                                    // 350 makes rightest 350.
                                                    if (actors[i].boss || actors[i].health > 0)
                                                    {
                                                        if (actors[i].position.X < leftest)
                                                        {
                                                            leftest = actors[i].position.X;
                                                        }
                                                        if (actors[i].position.X > rightest)
                                                        {
                                                            rightest = actors[i].position.X;
                                                        }
                                                        if (actors[i].position.Y > lowest)
                                                        {
                                                            lowest = actors[i].position.Y;
                                                        }
                                                        if (actors[i].position.Y < highest)
                                                        {
                                                            highest = actors[i].position.Y;
                                                        }
                                                    }
                                                }

                                                // ReportToMother gets the slot and the actor's
                                                // eventOrigin for every camera-eligible actor,
                                                // whatever its health or the camera type.
                                                ReportToMother(i, actors[i].eventOrigin);
                                            }


                                            //SINGLE FRAME COLLISION

                                            for (int j = 0; j < actors.Capacity; j++)
                                            {
                                                // The reference test skips the actor itself, and
                                                // empty slots, type 78 and actors with index -1 are
                                                // never targets. attackRegistry is indexed by the
                                                // target's index, and once an entry is set the
                                                // attacker no longer hits that target.
                                                if (actors[j].actorType != -1 && actors[j].actorType != 78 && actors[j].index != -1 && actors[i] != actors[j])
                                                {

                                                    if (actors[i].attackRegistry[actors[j].index] == false)
                                                    {
                                                        // Three cases allow a hit: the same team, when the
                                                        // attacker's projectiled flag is set and it is not
                                                        // type 26; different teams, when that flag is clear;
                                                        // or any pair whose target is type 26, or whose
                                                        // attacker is type 26 and on another team.
                                                        if ((actors[i].team == actors[j].team && actors[i].projectiled && actors[i].actorType != 26) || (actors[i].projectiled == false && actors[j].team != actors[i].team) || (actors[j].actorType == 26 || (actors[i].actorType == 26 && actors[i].team != actors[j].team)))
                                                        {

                                                            // The attacker needs an active hit and at least one
                                                            // hit left in hitQuantity.
                                                            if (actors[i].hitActive == true && actors[i].hitQuantity > 0)
                                                            {
                                                                // Contact is the attack box against the target's hit
                                                                // box, or against its dodge box while the target is
                                                                // dodging. Either way the target must not be a
                                                                // hazard, and a hazard attacker counts only against
                                                                // targets whose ignoreHazards is false.
                                                                if ((actors[i].attackBox.Intersects(actors[j].hitBox) && ((actors[i].hazard == false || actors[j].ignoreHazards == false) && actors[j].hazard == false)) || 
                                                                    ((actors[j].dodging && actors[i].attackBox.Intersects(actors[j].dodgeBox)) && (actors[i].hazard == false || actors[j].ignoreHazards == false) && actors[j].hazard == false))
                                                                {
                                                                    // Invincibility blocks the hit unless the attack has
                                                                    // cantDodge set, in which case it falls through to
                                                                    // the normal hit branch.
                                                                    if ((actors[j].invincible || actors[j].forcedInvincible > 0 || actors[j].spawnInvincibility > 0) && actors[i].cantDodge == false)
                                                                    {
                                                                        // A blocked hit becomes a dodge only for a living
                                                                        // actor in the slot of Players[0] or Players[1],
                                                                        // while it is dodging and the attacker's
                                                                        // dodgeCounter is below 2. Otherwise nothing
                                                                        // happens, and because attackRegistry stays clear,
                                                                        // the pair is tested again on the next frame.
                                                                        if (actors[j].health > 0 && (j == Players[0].index || j == Players[1].index) && (actors[i].dodgeCounter < 2 && actors[j].dodging))
                                                                        {

                                                                            // Only a projectile is marked as spent against a
                                                                            // dodger whose dodged flag is already set; other
                                                                            // attackers can be dodged again on later frames.
                                                                            if (actors[i].projectile == true && actors[j].dodged == true)
                                                                            {
                                                                                actors[i].attackRegistry[actors[j].index] = true;
                                                                            }

                                                                            actors[i].AttackDodged();

                                                                            // Any dodge freezes play for 2 frames. A dodge while
                                                                            // dodged is still false raises this to 3, plays the
                                                                            // cue and adds one to the static dodgeCount.
                                                                            hitPause = 2;

                                                                            if (actors[j].dodged == false)
                                                                            {
                                                                                Audio.PlayCue("dodge");
                                                                                hitPause = 3;
                                                                                GameObject.dodgeCount += 1;
                                                                            }
                                                                            actors[j].SetDodgeSuccess();
                                                                            Players[actors[j].player].SetDodgeMax();
                                                                            // The counter target is the projectile's owner when
                                                                            // a projectile was dodged, otherwise the attacker
                                                                            // itself; the player object receives actors[i].index
                                                                            // while the actor receives slot i.
                                                                            if (actors[i].projectile == true)
                                                                            {
                                                                                Players[actors[j].player].SetDodgeTarget(actors[i].owner);
                                                                                actors[j].SetAttackTarget(actors[i].owner);
                                                                            }
                                                                            else
                                                                            {
                                                                                Players[actors[j].player].SetDodgeTarget(actors[i].index);
                                                                                actors[j].SetAttackTarget(i);
                                                                            }
                                                                            actors[j].SparkTest(136, 5);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Targets at zero health or below are not hit.
                                                                        // Recording the hit in attackRegistry makes it land
                                                                        // only once.
                                                                        if (actors[j].health > 0)
                                                                        {
                                                                            actors[i].attackRegistry[actors[j].index] = true;
                                                                            // Only non-projectile attackers set the global
                                                                            // freeze, and only when a player's actor is the
                                                                            // attacker or the target; if several hits set it in
                                                                            // one frame, the last one wins.
                                                                            if (actors[i].projectile == false)
                                                                            {
                                                                                // Style 0 uses the attacker's full hitPause for hits
                                                                                // involving Players[0] while that player is alive,
                                                                                // otherwise Players[1], and style 2 uses it for
                                                                                // either player. Styles 3, 4 and 5 scale it by 0.75,
                                                                                // 0.5 and 0.25 and truncate, so a hitPause of 10
                                                                                // gives 7, 5 and 2. Any other style sets no freeze.
                                                                                switch (hitpauseStyle)
                                                                                {
                                                                                    case 0:
                                                                                        if (Players[0].alive)
                                                                                        {
                                                                                            if (actors[i].index == Players[0].index || actors[j].index == Players[0].index)
                                                                                            {
                                                                                                hitPause = actors[i].hitPause;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (actors[i].index == Players[1].index || actors[j].index == Players[1].index)
                                                                                            {
                                                                                                hitPause = actors[i].hitPause;
                                                                                            }
                                                                                        }

                                                                                        break;
                                                                                    case 2:
                                                                                        if (actors[i].index == Players[0].index || actors[j].index == Players[0].index ||
                                                                                            actors[i].index == Players[1].index || actors[j].index == Players[1].index)
                                                                                        {
                                                                                            hitPause = actors[i].hitPause;
                                                                                        }
                                                                                        break;
                                                                                    case 3:
                                                                                        if (Players[0].alive)
                                                                                        {
                                                                                            if (actors[i].index == Players[0].index || actors[j].index == Players[0].index)
                                                                                            {

                                                                                                hitPause = (int)(actors[i].hitPause * 0.75f);
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (actors[i].index == Players[1].index || actors[j].index == Players[1].index)
                                                                                            {

                                                                                                hitPause = (int)(actors[i].hitPause * 0.75f);
                                                                                            }
                                                                                        }

                                                                                        break;
                                                                                    case 4:
                                                                                        if (Players[0].alive)
                                                                                        {
                                                                                            if (actors[i].index == Players[0].index || actors[j].index == Players[0].index)
                                                                                            {
                                                                                                hitPause = (int)(actors[i].hitPause * 0.50);
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (actors[i].index == Players[1].index || actors[j].index == Players[1].index)
                                                                                            {
                                                                                                hitPause = (int)(actors[i].hitPause * 0.50f);
                                                                                            }
                                                                                        }
                                                                                        break;
                                                                                    case 5:
                                                                                        if (Players[0].alive)
                                                                                        {
                                                                                            if (actors[i].index == Players[0].index || actors[j].index == Players[0].index)
                                                                                            {
                                                                                                hitPause = (int)(actors[i].hitPause * 0.25f);
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (actors[i].index == Players[1].index || actors[j].index == Players[1].index)
                                                                                            {
                                                                                                hitPause = (int)(actors[i].hitPause * 0.25f);
                                                                                            }
                                                                                        }

                                                                                        break;
                                                                                }
                                                                            }

                                                                            // A hit on a projectile or type-26 target spends one
                                                                            // of the attacker's hitQuantity only if the attacker
                                                                            // is itself a projectile; a hit on any other target
                                                                            // always spends one.
                                                                            if (actors[j].projectile || actors[j].actorType == 26)
                                                                            {
                                                                                if (actors[i].projectile)
                                                                                {
                                                                                    actors[i].hitQuantity -= 1;
                                                                                }

                                                                            }
                                                                            else
                                                                            {
                                                                                if (actors[j].projectile == false)
                                                                                {
                                                                                    actors[i].hitQuantity -= 1;

                                                                                }


                                                                            }                                                                                   

                                                                            // hitConfirm is raised only when the attacker's
                                                                            // projectiled flag is clear.
                                                                            if (actors[i].projectiled == false)
                                                                            {
                                                                                actors[i].hitConfirm = true;
                                                                            }

                                                                            // The strike spot is the centre of the overlap
                                                                            // between the target's hit box and the attack box:
                                                                            // boxes spanning X 0 to 20 and 10 to 40 overlap from
                                                                            // 10 to 20, which gives X 15. FixStrikeSpot then
                                                                            // adjusts the spot.
                                                                            actors[j].strikeSpot.X = Rectangle.Intersect(actors[j].hitBox, actors[i].attackBox).Center.X;
                                                                            actors[j].strikeSpot.Y = Rectangle.Intersect(actors[j].hitBox, actors[i].attackBox).Center.Y;
                                                                            actors[j].FixStrikeSpot();
                                                                            // GetHit receives the attacker after its
                                                                            // hitQuantity, hitConfirm and the target's
                                                                            // strikeSpot have been updated, so it sees the new
                                                                            // values.
                                                                            actors[j].GetHit(actors[i]);
                                                                        }
                                                                    }

                                                                    // Runs after any contact, hit or dodge alike: a
                                                                    // target at zero health or below under a hazard
                                                                    // loses hitstun, bounce, smash state and velocity,
                                                                    // so it stops where it is.
                                                                    if (actors[i].hazard && actors[j].health <= 0)
                                                                    {
                                                                        actors[j].SetHitstun(0);
                                                                        actors[j].SetBounce(false);
                                                                        actors[j].SetSmashed(false);
                                                                        actors[j].SetVelocity(new Vector2(0, 0));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Body contact is tested only between non-projectile
                                                    // actors that are not type 78. Pairs without type 26
                                                    // push each other apart, and pairs that include it
                                                    // use shield collision.
                                                    if (actors[i].projectile == false && actors[j].projectile == false && actors[i].actorType != 78 && actors[j].actorType != 78)
                                                    {
                                                        //Player collision

                                                        if (actors[j].actorType != 26 && actors[i].actorType != 26)
                                                        {
                                                            //----------------------------------------SINGLE POINT WITH WIDTH----------------------------------

                                                            if (actors[i].position.X > (actors[j].position.X - (actors[j].hitBox.Width / 2f)) && actors[i].position.X < (actors[j].position.X + (actors[j].hitBox.Width / 2f)) && actors[i].position.Y > (actors[j].position.Y - (actors[j].hitBox.Height / 2f)) && actors[i].position.Y < (actors[j].position.Y + (actors[j].hitBox.Height / 2f))  && actors[i].health > 0 && actors[j].health > 0 && actors[i].ethereal == false && actors[j].ethereal == false && actors[i].hitStun < 1 && actors[j].hitStun < 1 && actors[i].wisp == false && actors[j].wisp == false)
                                                            {
                                                                // The test above asks whether actor i's position
                                                                // lies inside a box the size of j's hit box centred
                                                                // on j's position, with both actors alive, not
                                                                // ethereal, out of hitstun and not wisps. The push
                                                                // is (|dx| + 0.1) * 0.02, so dx 10 gives 0.202,
                                                                // divided by each actor's weight. Actors at equal X
                                                                // send i left and j right.
                                                                float force = Math.Abs(actors[i].position.X - (actors[j].position.X));
                                                                force += 0.1f;

                                                                force *= 0.02f;

                                                                // Each pair is visited as (i, j) and again as (j,
                                                                // i), so when each position lies inside the other's
                                                                // box the push applies twice per frame.
                                                                if (actors[i].position.X > actors[j].position.X)
                                                                {
                                                                    actors[i].velocity.X += force / actors[i].weight;
                                                                    actors[j].velocity.X -= force / actors[j].weight; ;
                                                                }
                                                                else
                                                                {
                                                                    actors[i].velocity.X -= force / actors[i].weight;
                                                                    actors[j].velocity.X += force / actors[j].weight;
                                                                }

                                                            }

                                                        }
                                                        else
                                                        {
                                                            //----------------------Shield Collision----------------------
                                                            if (actors[i].objectType != -2 && actors[i].objectType != 8 && actors[j].objectType != 8 && actors[i].ethereal == false && actors[j].ethereal == false && actors[j].objectType != 10 && actors[i].objectType != 10)
                                                            {


                                                                // These two checks keep a smashed type-26 actor,
                                                                // unless its objectType is 2, from colliding with
                                                                // anything but another type-26 actor. Ethereal
                                                                // actors and objectTypes 8 and 10, plus -2 on actor
                                                                // i, are excluded above.
                                                                if ((actors[i].actorType != 26 || actors[j].actorType == 26 || actors[i].smashed == false || actors[i].objectType == 2))
                                                                {
                                                                    if ((actors[j].actorType != 26 || actors[i].actorType == 26 || actors[j].smashed == false || actors[j].objectType == 2))
                                                                    {

                                                                        if (i != j)
                                                                        {
                                                                            // Only actor i records this contact against j's hit
                                                                            // box; j records its own contact with i when its
                                                                            // turn in the outer loop comes.
                                                                            actors[i].CollisionDetection(actors[j].hitBox);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            //------------------------------------------------------------
                                                        }

                                                    }
                                                }
                                            }

                                            // The response runs once per actor, after it has been
                                            // tested against every slot, if its collision flag is
                                            // set.
                                            if (actors[i].collision == true)
                                            {

                                                actors[i].CollisionResponse();
                                            }

                                        }
                                    }

                                    // Sort the z layer of the objects. Basically we've moved the drawn objects into an array with an index that cross-references the z-index.

                                    drawOrder.Sort((x, y) => x.zLayer.CompareTo(y.zLayer));

                                }

                                // These steps run on every unpaused frame, frozen or not:
                                // influenceCharge counts down to zero, and sparks, screen effects,
                                // bonus sparkles, meters, map flash and the map keep animating
                                // during hit pauses and the stage-end countdown.
                                if (influenceCharge > 0)
                                {
                                    influenceCharge -= 1;
                                }


                                // sparkCount is rebuilt as the number of hit sparks with a
                                // positive sparkType.
                                sparkCount = 0;
                                for (int i = 0; i < hitSparks.Length; i++)
                                {
                                    if (hitSparks[i].sparkType > 0)
                                    {
                                        sparkCount += 1;
                                        hitSparks[i].Update();
                                    }
                                }

                                for (int i = 0; i < screenEffects.Length; i++)
                                {
                                    if (screenEffects[i].sparkType > 0)
                                    {
                                        screenEffects[i].Update();
                                    }
                                }

                                for (int i = 0; i < bonusSparkles.Length; i++)
                                {
                                    if (bonusSparkles[i].sparkType > 0)
                                    {
                                        bonusSparkles[i].Update();
                                    }
                                }

                                UpdateMeters();

                                UpdateMapFlash();

                                // The map's own update runs before its auto-scroll step.
                                theMap.Update();
                                theMap.UpdateAutoScroll();

                            }

                            break;
                    }
                }
            }


            // Title-mode effects are updated here rather than in that mode's case. Here any
            // non-zero sparkType updates, including negative ones, whereas play updates only
            // positive values.
            if (gameMode == 0 && quitScreen == false)
            {
                for (int i = 0; i < screenEffects.Length; i++)
                {
                    if (screenEffects[i].sparkType > 0)
                    {
                        screenEffects[i].Update();
                    }
                }
                for (int i = 0; i < hitSparks.Length; i++)
                {
                    if (hitSparks[i].sparkType != 0)
                    {
                        hitSparks[i].Update();
                    }
                }
            }
            
            // Audio is updated on every call, in any mode and whether or not play is paused or the
            // quit screen is up.
            Audio.Update();
            
            // A reset requested by the stage-end countdown runs after audio and before the
            // framework's own update.
            if (resetSwitch)
            {
                ResetGame();
            }

            // base.Update lets the framework update its registered components after the game's own
            // logic.
            base.Update(gameTime);
        }
    }
}
