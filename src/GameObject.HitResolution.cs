/*
 * Works out what happens when another object's attack lands on this one, changing both objects.
 * GetHit checks two early exits first: a hazard kills a CYBO prop outright, and a target whose AI
 * is above 4 may reverse the hit. Non-projectile targets then get damage, Wild and bonus changes
 * picked by which player slot the attacker or target holds. Unless armor takes a normal hit, they
 * enter the HURT action with knockback built from the attacker's attackPower. Projectile targets
 * are instead handed to the attacker's team and handled by prop type, and both paths end with the
 * shared spark, sound, KO, score and targeting steps, with GetHurt picking a voice cue.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Reads and rewrites the attacker's fields (attackDamage, attackPower, Wild, dashes,
        /// targets, hitCount) as well as this object's own, so the order of steps matters.
        /// Multipliers on attacker.attackDamage run before health is cut, and flags such as
        /// smashed, set in the hurt block, feed the later knockback scaling and GetHurt.
        /// </summary>
        public void GetHit(GameObject attacker)
        {
            // Stored before any early return, so a hazard kill or a reversal still records which
            // action made contact.
            attackerAttack = attacker.currentAction;
            // A CYBO prop touched by a hazard dies at once and resets hitpauseStyle to 0, skipping
            // damage, sparks, sound and scoring.
            if (actorType == (int)Game1.PROPTYPE.CYBO && attacker.hazard == true)
            {
                Death();
                Game1.hitpauseStyle = 0;
                return;
            }
            if (AI > 4)
            {
                // A reversal is tried only when reversalTimer has run out, except for STARTAIL,
                // which ignores the timer.
                if (reversalTimer <= 0 || actorType == (int)Game1.PLAYERNUM.STARTAIL)
                {
                    // GetReversal decides from the attacker's powerAttack, Wild and POW, and
                    // hazards never count. On success the attacker becomes this object's target
                    // and gains Wild, which is capped at 100, and the method returns before any
                    // damage is applied.
                    if (GetReversal(attacker.powerAttack, attacker.Wild, attacker.POW) == true && attacker.hazard == false)
                    {
                        if (attacker.hazard == false)
                        {
                            attackTarget = attacker.index;
                        }
                        if (attacker.currentAction != Game1.ACTION.THROW)
                        {
                            // The gain grows with the combo and with POW: comboString 5 and POW 10
                            // give 1 + 0.5 + 3 = 4.5 Wild. A reversed throw gives nothing.
                            attacker.Wild += (1f + attacker.comboString * .1f) + (attacker.POW * .3f);
                        }
                        if (attacker.Wild > 100) { attacker.Wild = 100; }
                        SparkTest(155, 50);

                        return;
                    }
                }
            }
            // From here on the hit has landed. prevHealth keeps the health from before the damage,
            // and the fade values restart at 255 and 20 on every hit.
            dormant = false;
            // hitCount goes up before the throw Wild formula below divides by it, so that divisor
            // already counts this hit.
            attacker.hitCount++;
            prevHealth = health;
            healthFade = 255;
            healthFadeTimer = 20;
            NewSpark(116);
            // A landed hit cancels any frictionless slide, invincibility or dodge state this
            // object was in.
            ignoreFriction = false;
            invincible = false;
            dodged = false;
            if (AI > 4)
            {
                player = attacker.player;
            }
            // Both sides get their jumps and dashes back, so the attacker can keep chasing and the
            // target can still escape.
            jumps = jumpMax;
            dashes = dashMax;
            attacker.dashes = dashMax;
            // Marks the attacker so that the hurt block below turns this object into a thrown
            // projectile. This happens for a power attack from an attacker whose AI is above 4
            // that is not itself a projectile, and only when this target is not on team 1.
            if (attacker.AI > 4 && attacker.powerAttack == true && attacker.projectiled == false)
            {
                if (team != 1)
                {
                    attacker.makeProjectile = true;
                }
            }
            // This branch handles ordinary targets. Objects already flagged as projectiles take
            // the deflection branch further down.
            if (projectile == false)
            {
                // Sets up targeting both ways unless this is a PAQUET, the two share a team, or
                // the attacker is a hazard. A projectiled attacker hands its own target on, and a
                // projectile points this object at its owner.
                if (actorType != (int)Game1.PLAYERNUM.PAQUET && attacker.team != team && attacker.hazard == false)
                {
                    attacker.attackTarget = index;
                    attackTarget = attacker.index;
                    if (attacker.projectiled == true)
                    {
                        attackTarget = attacker.attackTarget;
                    }
                    if (attacker.projectile)
                    {
                        attackTarget = attacker.owner;
                    }
                }

                // The player-slot blocks below are separate checks, so the attacker side runs for
                // whichever slot owns the attacker and the target side runs for whichever slot
                // owns this object.
                if (attacker.hazard == false)
                {
                    if (Game1.GetPlayerActorIndex(0) == attacker.index)
                    {
                        // This object's Wild is overwritten with the attacker's Wild plus POW. The
                        // throw formula below and the Wild spark count near the end both read this
                        // value.
                        Wild = attacker.Wild + attacker.POW;
                        if (attacker.wildDamage == true)
                        {
                            // wildDamage picks crash damage and a hit bonus. Without it, the
                            // attacker builds Wild quickly and uses the rapid damage setting.
                            attacker.SetCrashDamage(boss, crashed);
                            if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                            {
                                Game1.BuildBonus(0, HitBonusBuild());
                            }
                        }
                        else
                        {
                            attacker.RapidWildBuild(crashed);
                            attacker.SetRapidDamage(boss);
                        }
                        if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                        {
                            Game1.BuildBonus(0, HitBonusBuild());
                            if (attacker.currentAction == Game1.ACTION.THROW && attacker.curActionFrame > 55)
                            {
                                // Throw Wild shrinks as Wild and hitCount grow. For example, Wild
                                // 40 gives 3 / (1 + 2) = 1, and on the second hit (hitCount 2)
                                // that becomes 0.5.
                                attacker.Wild += 3f / (1 + Wild * .05f) / attacker.hitCount;
                            }
                            // A CRASH action adds a flat amount of Wild instead.
                            if (attacker.currentAction == Game1.ACTION.CRASH)
                            {
                                attacker.Wild += .25f;
                            }
                        }
                        // The difficulty scale changes the damage already set above, before it
                        // reaches health or armor.
                        attacker.attackDamage *= difficultyPlayerStrength;
                    }
                    else if (Game1.GetPlayerActorIndex(0) == index)
                    {
                        // A player who is hit passes its Wild plus a tenth of POW into the enemy
                        // damage setting. For example, Wild 60 and POW 20 pass 62.
                        attacker.SetEnemyDamage(Wild + POW*.1f, 0);
                        // The player loses Wild in proportion to the damage taken, then Wild is
                        // clamped to 0–100 and the player's bonus is penalised by the same damage.
                        Wild -= attacker.attackDamage * DifficultyWildLossPenalty;
                        if (Wild < 0) { Wild = 0; }
                        if (Wild > 100) { Wild = 100; }
                        Game1.PenalizeBonus(0, attacker.attackDamage);
                    }

                    // Mirrors the slot 0 block for player slot 1, writing to bonus index 1.
                    if (Game1.GetPlayerActorIndex(1) == attacker.index)
                    {
                        Wild = attacker.Wild + attacker.POW;
                        if (attacker.wildDamage == true)
                        {
                            attacker.SetCrashDamage(boss, crashed);
                            if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                            {
                                Game1.BuildBonus(1, HitBonusBuild());
                            }
                        }
                        else
                        {
                            attacker.RapidWildBuild(crashed);
                            attacker.SetRapidDamage(boss);
                        }
                        if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                        {
                            Game1.BuildBonus(1, HitBonusBuild());
                            if (attacker.currentAction == Game1.ACTION.THROW && attacker.curActionFrame > 55)
                            {
                                attacker.Wild += 3f / (1 + Wild * .05f) / attacker.hitCount;
                            }
                            if (attacker.currentAction == Game1.ACTION.CRASH)
                            {
                                attacker.Wild += 1f;
                            }
                        }
                        attacker.attackDamage *= difficultyPlayerStrength;
                    }
                    else if (Game1.GetPlayerActorIndex(1) == index)
                    {
                        attacker.SetEnemyDamage(Wild + POW*.1f, 1);
                        Wild -= attacker.attackDamage*DifficultyWildLossPenalty;
                        if (Wild < 0) { Wild = 0; }
                        if (Wild > 100) { Wild = 100; }
                        Game1.PenalizeBonus(1, attacker.attackDamage);
                    }
                }
                // Hazards set a base damage of 50, and a hit player also gets SetEnemyDamage with
                // plain Wild. Pits do health + 1 damage, so a target at 30 health takes 31 and
                // ends at -1. Armor never absorbs this, because the armor branch excludes hazards.
                if (attacker.hazard == true && ignoreHazards == false)
                {
                    attacker.SetAttackDamage(50);
                    if (Game1.GetPlayerActorIndex(0) == index)
                    {
                        attacker.SetEnemyDamage(Wild, 0);
                    }
                    if (Game1.GetPlayerActorIndex(1) == index)
                    {
                        attacker.SetEnemyDamage(Wild, 1);
                    }
                    if (attacker.pit == true)
                    {
                        attacker.SetAttackDamage(health + 1);
                    }
                }
                // A PAQUET target takes a quarter of the damage from an attacker whose AI is above
                // 4 and that is not a projectile: 40 becomes 10.
                if (actorType == (int)Game1.PLAYERNUM.PAQUET && attacker.AI > 4 && attacker.projectiled == false)
                {
                    attacker.attackDamage *= 0.25f;
                }
                // POW is cleared on every hit that lands on a non-projectile target.
                POW = 0;
                // Armor takes a non-hazard hit through ArmorHit, which is told whether the
                // attacker stands to the right. The attacker recoils by this object's pushBack
                // times -4. A power attack doubles that and scales Y by 0.7, so pushBack (1, 2)
                // becomes (-4, -8) and then (-8, -11.2).
                if (armorOn == true && attacker.hazard == false)
                {
                    ArmorHit(attacker.attackDamage, attacker.attackPower, attacker.position.X > position.X, attacker.powerAttack);
                    attacker.pushBack = pushBack;
                    attacker.pushBack *= -4;
                    if (attacker.powerAttack)
                    {
                        attacker.pushBack *= 2;
                        attacker.pushBack.Y *= .7f;
                    }
                }
                else
                {
                    // Without armor, health drops by the full damage whichever way the AI check
                    // goes.
                    rotation = 0;
                    if (AI < 5 && attacker.pit == false)
                    {
                        health -= attacker.attackDamage;
                    }
                    else { health -= attacker.attackDamage; }
                }
                // damage is the loss measured from oldHealth. It feeds HitAssaultIncrease for
                // targets whose AI is above 4, and it is copied into scoreHelper later.
                damage = oldHealth - health; 
                if (AI > 4) { Game1.HitAssaultIncrease(damage); }
                if (Game1.damageDisplay > 0)
                {
                   Game1.CallScreenEffect(234, position, index);
                }

                // KO rewards apply only to non-PAQUET targets whose AI is above 4. A normal KO
                // gives Wild that shrinks as the attacker's Wild rises: if WildKOGain were 10 and
                // WildBuildBalancer 0.01, an attacker at Wild 50 would gain 5. A power-attack KO
                // builds bonus instead.
                if (health <= 0 && actorType != (int)Game1.PLAYERNUM.PAQUET && AI > 4)
                {
                    if (attacker.powerAttack == false && ghost == false)
                    {
                        attacker.Wild += WildKOGain*(1f - attacker.Wild * WildBuildBalancer);
                    }
                    else if (attacker.powerAttack)
                    {
                        Game1.BuildBonus(attacker.player, KOBonusBuild());
                    }
                    if (ignoreScore == false)
                    {
                        Game1.BuildPlayerKOChain(attacker.player);
                    }
                    // Each qualifying KO raises PinataRank. With a bonus of 2 and Wild plus POW of
                    // 100, it gains (2 + 4.5) × 0.26 = 1.69, and a smashed target adds another (2
                    // + 6.5) × 0.2 = 1.7. Reaching the threshold resets the rank and sets pinata.
                    if (pinata == false && ghost == false && boss == false && projectile == false && ignorePinata == false)
                    {
                        PinataRank += ((Game1.GetPlayerBonus(attacker.player) + (attacker.Wild + attacker.POW) * .045f) * .26f);
                        if (smashed)
                        {
                            PinataRank += ((Game1.GetPlayerBonus(attacker.player) + (attacker.Wild + attacker.POW) * .065f) * .2f);
                        }
                        if (PinataRank >= PinataThreshold)
                        {
                            PinataRank = 0;
                            pinata = true;
                        }
                    }
                    if (pinata)
                    {
                        // The pinata count comes from the attacker's bonus plus a fifth of Wild
                        // and a tenth of POW: 2 + 16 + 2 = 20 for a bonus of 2, Wild 80 and POW
                        // 20.
                        pinataCount = (int)(Game1.GetPlayerBonus(attacker.player) + (attacker.Wild*.2f + attacker.POW * .1f));
                    }
                }
                // Non-boss, non-ghost targets become angry if getAngry is set, or from a power
                // attack above difficulty 1. Bosses and independent objects always become angry.
                if (boss == false && ghost == false && getAngry==true)
                {
                    angry = true;
                }
                if (boss == false && ghost == false && attacker.powerAttack == true && Game1.difficulty > 1)
                {
                    angry = true;
                }
                if (boss == true || independent == true)
                {
                    angry = true;
                }

                // A firm PAQUET object that survives stops being projectiled unless it is already
                // objectType 3.
                if (actorType == (int)Game1.PLAYERNUM.PAQUET && firmObject == true && health > 0 && objectType != 3)
                {
                    projectiled = false;
                }


                // The full hurt reaction runs when there is no armor, or when a pit or hazard gets
                // past the armor. Jobs, action frame, hit flags and hitStun are reset first so
                // that no old attack state carries into HURT.
                if (armorOn == false || attacker.pit == true || attacker.hazard == true)
                {
                    currentJob = 0;
                    jobFrame = 0;
                    battleStage = 0;
                    canCancel = false;
                    curActionFrame = 0;
                    currentAction = Game1.ACTION.HURT;
                    hitBounce = false;
                    hitSlam = false;
                    ignoreGravity = false;
                    hitHoming = false;
                    hitActive = false;
                    slammed = false;
                    hitStun = 0;

                    // A power attack marks the target as smashed with crashed set to 1, and both
                    // values are used later for knockback scaling and voice cues. The DCRUSH spark
                    // needs an attacker that is not a projectile and at least one side with AI
                    // below 5.
                    if (attacker.powerAttack == true)
                    {
                        smashed = true;
                        crashed = 1;
                        if (attacker.projectiled == false && (AI < 5 || attacker.AI < 5)) { NewSpark((int)Game1.SPARKTYPE.DCRUSH); }
                    }
                    else { smashed = false; }
                    if (attacker.rapidAttack == true)
                    {
                        if (actorType == (int)Game1.PLAYERNUM.PAQUET)
                        {
                            // For PAQUET the knockback follows the attacker's velocity, set to
                            // length 6 and then shifted by +9 in X and -3 in Y. A zero velocity
                            // skips Normalize and gives the shift alone.
                            attacker.attackPower = attacker.velocity;
                            if (attacker.facingLeft == true)
                            {
                                attacker.attackPower.X *= -1;
                            }
                            if (attacker.attackPower != Vector2.Zero)
                            {
                                attacker.attackPower.Normalize();
                            }
                            attacker.attackPower *= 6;
                            attacker.attackPower.X += 9;
                            attacker.attackPower.Y -= 3;
                        }
                        else
                        {

                            // The knockback aims at a point 80 units ahead of where the attacker
                            // will be after 8 frames of its velocity, measured from this object.
                            // For a left-facing attacker the result is negated, so X is stored
                            // relative to the attacker's facing.
                            if (attacker.facingLeft) { director.X = -(attacker.position.X + attacker.velocity.X * 8 - 80 - position.X); }
                            else
                            {
                                director.X = (attacker.position.X + attacker.velocity.X * 8 + 80 - position.X);
                            }

                            // Y aims 10 units above the attacker's position after 7 frames. For
                            // example, with the attacker at (100, 200) moving (2, 0) and facing
                            // right, and the target at (150, 200), director starts as (46, -10).
                            director.Y = (attacker.position.Y + attacker.velocity.Y * 7 - 10 - position.Y);


                            // Continuing the example: ×0.185 gives (8.51, -1.85), halving Y and
                            // subtracting 3.5 gives -4.425, and ×1.1 gives about (9.36, -4.87).
                            // The subtraction keeps rapid hits lifting the target.
                            director *= 0.185f;

                            director.Y *= .5f;
                            director.Y -= 3.5f;
                            director *= 1.1f;
                            // Attacker types 2 and 1 add extra forward push. For type 2,
                            // SPINATTACK lifts 10 more and POWATTACK2 sets Y to exactly -10.
                            if (attacker.actorType == 2) { director.X += 4; if (attacker.currentAction == Game1.ACTION.SPINATTACK) { director.Y -= 10; } if (attacker.currentAction == Game1.ACTION.POWATTACK2) { director.Y = -10; } }
                            if (attacker.actorType == 1) { director.X += 3.5f; }


                            attacker.attackPower = director;
                        }
                    }
                    // attackPower.X is in the attacker's facing frame, so it is flipped for a
                    // left-facing attacker. The target, unless it is a PAQUET, turns to face the
                    // attacker.
                    if (attacker.facingLeft)
                    {
                        if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                        {
                            facingLeft = false;
                        }
                        velocity.X = attacker.attackPower.X * -1;
                    }
                    else
                    {
                        if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                        {
                            facingLeft = true;
                        }
                        velocity.X = attacker.attackPower.X;
                    }
                    // Copies bounce, slam, homing and spin behaviour from the attack. A PAQUET
                    // struck by a projectiled object has them all cleared again, and smashed is
                    // cleared too.
                    if (attacker.attackBounce == true) { hitBounce = true; }
                    if (attacker.attackSlam == true) { hitSlam = true; }
                    if (attacker.attackHoming == true) { hitHoming = true; }
                    if (attacker.spinAttack == true) { spinSmashed = true; spinPower = .4f; }
                    else { spinSmashed = false; }
                    if (actorType == (int)Game1.PLAYERNUM.PAQUET && attacker.projectiled == true)
                    {
                        hitBounce = false;
                        hitSlam = false;
                        hitHoming = false;
                        smashed = false;
                        spinSmashed = false;
                    }

                    velocity.Y = attacker.attackPower.Y;

                    // variaSmash throws the target along the line to the attacker. It scales by
                    // -attackPower.X so the push points away from the attacker, then adds the
                    // usual Y.
                    if (attacker.variaSmash)
                    {
                        velocity = attacker.position - position;
                        velocity.Normalize();
                        velocity *= attacker.attackPower.X * -1;
                        velocity.Y += attacker.attackPower.Y;
                    }
                    // A hazard sends the target out at speed 17 based on where its position sits
                    // against the hazard's attackBox. Above the box goes toward the top, below
                    // goes toward the bottom, left or right of the box goes sideways outward, and
                    // inside goes toward the top.
                    if (attacker.hazard)
                    {
                        if (position.X < attacker.attackBox.Left)
                        {
                            if (position.Y < attacker.attackBox.Top)
                            {//cent y is less than top
                                velocity = new Vector2(0, -17);
                            }
                            else if (position.Y < attacker.attackBox.Bottom)
                            {//cent y is greater than top and less than bottom
                                velocity = new Vector2(-17, 0);
                            }
                            else
                            {//cent y is greater than bottom
                                velocity = new Vector2(0, 17);
                            }
                        }
                        else if (position.X < attacker.attackBox.Right)
                        {//cent x is greater than left and less than right
                            if (position.Y < attacker.attackBox.Top)
                            {//cent y is less than top
                                velocity = new Vector2(0, -17);
                            }
                            else if (position.Y < attacker.attackBox.Bottom)
                            {//cent y is greater than top and less than bottom
                                velocity = new Vector2(0, -17);
                            }
                            else
                            {//cent y is greater than bottom
                                velocity = new Vector2(0, 17);
                            }
                        }//cent x is greater than right
                        else if (position.Y < attacker.attackBox.Top)
                        {//cent y is less than top
                            velocity = new Vector2(0, -17);
                        }
                        else if (position.Y < attacker.attackBox.Bottom)
                        {//cent y is greater than top and less than bottom
                            velocity = new Vector2(17, 0);
                        }
                        else
                        {//cent y is greater than bottom
                            velocity = new Vector2(0, 17);
                        }
                    }
                    // hitStun is taken from the attack here, after the reset above.
                    hitStun = attacker.attackStun;
                    hurt = false;
                    ethereal = false;
                    
                    // Smashed targets whose AI is above 4 get faster and longer knockback from the
                    // attacker's Wild plus POW. At 50, velocity is ×1.5 and a hitStun of 40
                    // becomes (int)(40 × 1.19) = 47.
                    if (smashed && AI > 4) { velocity *= 1f+ (Game1.GetActorWildPlusPOW(attacker.index) * .01f);
                    hitStun = (int)(hitStun * (1f + (Game1.GetActorWildPlusPOW(attacker.index) * .0038f)));}
                    // This consumes the attacker's makeProjectile mark. The target becomes a
                    // power-attack projectile with a fresh registry and one hit, carrying the
                    // attacker's damage (scaled by projectiledDamage except for a PAQUET).
                    // throwOwner lets the scoring step below credit the thrower.
                    if (attacker.makeProjectile == true && armorOn == false)
                    {
                        projectiled = true;
                        makeProjectile = false;
                        projectileTimer = 0;

                        NewRegistry();
                        hitQuantity = 1;
                        if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                        {
                            attackDamage = attacker.attackDamage * projectiledDamage;
                        }
                        else { attackDamage = attacker.attackDamage; }
                        throwOwner = attacker.index;
                        attackSound = 3;
                        powerAttack = true;
                        if(actorType==(int)Game1.PLAYERNUM.PAQUET){team = attacker.team; }
                    }
                    // Every smashed target is scaled again by the attacker's Wild, on top of the
                    // Wild plus POW scaling above for targets whose AI is above 4.
                    if (smashed)
                    {
                        velocity *= 1 + attacker.Wild * WildKnockPow;
                    }
                    // A hit from a projectiled object replaces all earlier velocity with a
                    // straight pop of -12 in Y, or, for a PAQUET attacker, its own velocity plus 4
                    // units away from it. hitStun is fixed at 40 and the target spins.
                    if (attacker.projectiled)
                    {
                        velocity.X = 0;
                        velocity.Y = -12;
                        if (attacker.actorType == (int)Game1.PLAYERNUM.PAQUET)
                        {
                            velocity = attacker.velocity;
                            velocity += (Vector2.Normalize(position - attacker.position) * 4);
                        }
                        hitStun = 40;
                        spinSmashed = true;
                        spinPower = .4f;
                    }
                    if (attacker.highAttack == true) { highAttack = true; } else { highAttack = false; }
                    // Runs after every knockback and stun value is final, so the animation sees
                    // the resolved state.
                    GetHitAnimation();
                }
            }
            else
            {
                // A projectile that is hit gets deflected: it joins the attacker's team and
                // targets its owner.
                team = attacker.team;
                attackTarget = owner;

                if (actorType == (int)Game1.PROPTYPE.DART || actorType == (int)Game1.PROPTYPE.DARTNINJA)
                {
                    if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                    {
                        Audio.PlayCue("dart");
                    }
                }
                else
                {
                    // BUS, BIGTROUBLE, LUCKYSTAR and PAQUETREASURE die and add a hit to the
                    // attacker. If the attacker's objectType is 10, the method returns before the
                    // sparks, sound and scoring.
                    switch (actorType)
                    {
                        case (int)Game1.PROPTYPE.BUS:
                            attacker.hitQuantity++;
                            attacker.NewRegistry();
                            Death();
                            if (attacker.objectType == 10) { return; }
                            break;
                        // The struck object becomes an active hitbox with damage 40. Its action
                        // frame starts at -11, and a power attack pushes it back further by the
                        // attack's stun: attackStun 20 gives -31.
                        case (int)Game1.PROPTYPE.BUSTLE:
                            team = attacker.team;
                            curActionFrame = -11;
                            if (attacker.powerAttack == true)
                            {
                                curActionFrame -= attacker.attackStun;
                            }
                            hitConfirm = false;
                            hitActive = true;
                            attackDamage = 40;
                            collision = true;
                            break;
                        case (int)Game1.PROPTYPE.STEPAWAY:
                            team = attacker.team;
                            curActionFrame = -11;
                            if (attacker.powerAttack == true)
                            {
                                curActionFrame -= attacker.attackStun;
                            }
                            hitConfirm = false;
                            hitActive = true;
                            attackDamage = 40;
                            collision = true;
                            break;
                        case (int)Game1.PROJECTILE.BIGTROUBLE:
                            attacker.hitQuantity++;
                            attacker.NewRegistry();
                            Death();
                            SparkTest((int)Game1.SPARKTYPE.FLAME, 4);
                            SparkTest((int)Game1.SPARKTYPE.GUARD, 4);
                            if (attacker.objectType == 10) { return; }
                            break;
                        // The HEARNBOURG types switch to the TEXTFRAME action with job 14 and
                        // become invincible and ethereal.
                        case (int)Game1.PLAYERNUM.HEARNBOURG:
                            invincible = true;
                            ethereal = true;
                            currentAction = Game1.ACTION.TEXTFRAME;
                            curActionFrame = 0;
                            currentJob = 14;
                            hitActive = false;
                            ignoreGravity = false;
                            break;
                        case (int)Game1.PROPTYPE.HEARNBOURGGHOST:
                            invincible = true;
                            ethereal = true;
                            currentAction = Game1.ACTION.TEXTFRAME;
                            curActionFrame = 0;
                            hitActive = false;
                            ignoreGravity = false;
                            currentJob = 14;
                            break;
                        case (int)Game1.PROPTYPE.LUCKYSTAR:
                            attacker.hitQuantity++;
                            attacker.NewRegistry();
                            Death();
                            if (attacker.objectType == 10) { return; }
                            break;
                        case (int)Game1.PROPTYPE.PAQUETREASURE:
                            attacker.hitQuantity++;
                            attacker.NewRegistry();
                            Death();
                            if (attacker.objectType == 10) { return; }
                            break;
                        // Same as BUSTLE, except a projectile that is already projectiled does not
                        // get the extra stun delay.
                        case (int)Game1.PROJECTILE.PAQUET:
                            team = attacker.team;
                            curActionFrame = -11;
                            if (attacker.powerAttack == true && projectiled == false)
                            {
                                curActionFrame -= attacker.attackStun;
                            }
                            hitConfirm = false;
                            hitActive = true;
                            attackDamage = 40;
                            collision = true;
                            break;
                        case (int)Game1.PLAYERNUM.TOTOMESO:
                            actionCount = attacker.attackStun;
                            break;
                        
                    }
                    // Every non-dart projectile loses its pushBack.
                    pushBack *= 0;
                }
                if (attacker.Wild > 100) { attacker.Wild = 100; }
               
                // The deflected object gets the same facing-frame knockback as a hurt target. A
                // non-power hit adds 2 upward and slows it by 6%: attackPower (10, -5) becomes
                // (10, -7) and then (9.4, -6.58). A random spin follows, and friction is turned
                // off.
                NewRegistry();
                if (attacker.facingLeft)
                {
                    if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                    {
                        facingLeft = false;
                    }
                    velocity.X = attacker.attackPower.X * -1;
                }
                else
                {
                    if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                    {
                        facingLeft = true;
                    }
                    velocity.X = attacker.attackPower.X;
                }
                velocity.Y = attacker.attackPower.Y;
                if (attacker.powerAttack == false)
                {
                    velocity.Y -= 2;
                    velocity *= 0.94f;
                }
                spinPower = Rand.GetRandomFloat(-0.3f, .3f);
                ignoreFriction = true;
            }
            // Picks the impact spark from the attack's spark setting, falling back to crash sparks
            // that are heavier for power attacks.
            if (attacker.attackSpark == 7) { SparkTest((int)Game1.SPARKTYPE.PROJECTILE, 3); }
            else if (attacker.attackSpark == (int)Game1.SPARKTYPE.SPARK) { HitSpark(); }
            else
            {
                if (attacker.powerAttack == true) { SparkTest((int)Game1.SPARKTYPE.CRASH, 2); }
                else { NewSpark((int)Game1.SPARKTYPE.CRASH); }
            }
            // When the attacker's AI is below 5, the Wild spark count uses this object's Wild and
            // POW. For a non-projectile target, Wild was overwritten with the attacker's Wild plus
            // POW above and POW was cleared, so Wild 50 gives 5 + 6 = 11 sparks.
            if (attacker.AI < 5) { SparkTest((int)Game1.SPARKTYPE.WILD, (int)(5f + (Wild + POW) * .12f)); }
            else
            {
                SparkTest((int)Game1.SPARKTYPE.WILD, (int)(10));
            }
            // Targets whose AI is above 4 get a big spark and a Wild impact cue once the
            // attacker's Wild plus POW passes 50, heavier for power attacks.
            if (AI > 4 && Game1.GetActorWildPlusPOW(attacker.index) > 50)
            {
                NewSpark((int)Game1.SPARKTYPE.BIG);
                if (attacker.powerAttack == true)
                {
                    Audio.PlayWildCue("wildimpactheavy", Game1.GetActorWildPlusPOW(attacker.index));
                }
                else
                {
                    Audio.PlayWildCue("wildimpact", Game1.GetActorWildPlusPOW(attacker.index));
                }
            }
            // A projectiled attacker's sound is forced to DOGATTACK, so the switch below plays its
            // collision cue except on a PAQUET.
            if (attacker.projectiled)
            {
                attacker.attackSound = (int)Game1.SOUND.DOGATTACK;
            }
            // Attack pitch follows the attacker's Wild plus POW.
            Audio.SetAttackPitch(Game1.GetActorWildPlusPOW(attacker.index));
            if (projectile == false || attacker.hazard == false)
            {
                if (attacker.pit == false)
                {
                    // A non-hazard hit on armor always plays both guard cues. Otherwise the
                    // attack's sound picks the cue, and NONE or any unlisted value is silent. Pit
                    // hits play nothing.
                    if (armorOn == true && attacker.hazard == false)
                    {
                        Audio.Play3DCue("guardhit1", index);
                        Audio.Play3DCue("guardhit2", index);
                    }
                    else
                    {
                        switch (attacker.attackSound)
                        {
                            case (int)Game1.SOUND.NONE:
                                break;
                            case (int)Game1.SOUND.WEAKHIT:
                                Audio.Play3DCue("hitWeak", index);
                                break;
                            case (int)Game1.SOUND.MEDIUMHIT:
                                Audio.Play3DCue("hitMid", index);
                                break;
                            case (int)Game1.SOUND.HEAVYHIT:
                                Audio.Play3DCue("hitHeavy", index);
                                break;
                            case (int)Game1.SOUND.WEAKSLASH:
                                Audio.Play3DCue("slashWeak", index);
                                break;
                            case (int)Game1.SOUND.MEDIUMSLASH:
                                Audio.Play3DCue("slashMid", index);
                                break;
                            case (int)Game1.SOUND.HEAVYSLASH:
                                Audio.Play3DCue("slashHeavy", index);
                                break;
                            case (int)Game1.SOUND.PROJECTILE:
                                Audio.Play3DCue("dart", index);
                                break;
                            case (int)Game1.SOUND.DOGATTACK:
                                if (actorType != (int)Game1.PLAYERNUM.PAQUET)
                                {
                                    Audio.Play3DCue("collision1", index);
                                }
                                break;
                            case (int)Game1.SOUND.FIRE:
                                Audio.Play3DCue("flame", index);
                                Audio.Play3DCue("hitMid", index);
                                break;
                        }
                    }
                }
            }
            CheckHealthThreshold();
            scoreHelper = damage;

            // An attacker with POW above 0 and AI below 5 charges health from this target's health
            // and maxHealth, but only for non-PAQUET, non-projectile, non-ghost targets.
            if (attacker.AI < 5 && actorType != (int)Game1.PLAYERNUM.PAQUET && projectile == false && attacker.POW > 0 && ghost == false)
            {
                attacker.ChargeHealth(health, maxHealth);
            }
            // On a KO the attacker's jumps, dashes and dodges are refilled. A hazard KO switches
            // this object to CRASHGET and stops it dead.
            if (health <= 0)
            {
                attacker.jumps = jumpMax;
                attacker.dashes = dashMax;
                attacker.dodges = dodgeMax;
                if (attacker.hazard == true) 
                { 
                    currentAction = Game1.ACTION.CRASHGET;
                    velocity *= 0;
                }
                if (Rand.GetRandomInt(0, 3) == 0)
                {
                    int debrisNum = Rand.GetRandomInt(0, 3);

                    for (int i = 0; i < debrisNum; i++) {
                    }
                }

                // A REX with subType 0 clears its clones. A player, or a boss when NoBoss holds,
                // gets the special KO, and players also lose all their Wild. Any other object gets
                // the ordinary KO effect.
                if (actorType != (int)Game1.PLAYERNUM.PAQUET && projectile == false)
                {
                    if (actorType == (int)Game1.PROPTYPE.REX && subType == 0)
                    {
                        Game1.ClearRexClones();
                    }
                    if ((boss == true && Game1.NoBoss()) || (index == Game1.GetPlayerActorIndex(0) || index == Game1.GetPlayerActorIndex(1)))
                    {
                        GetSpecialKO();
                        if ((index == Game1.GetPlayerActorIndex(0) || index == Game1.GetPlayerActorIndex(1)))
                        {
                            Wild = 0;
                        }
                    }
                    else { KOEffect(); }

                }
                else if (firmObject == true && objectType == 2)
                {
                    hitBox.Inflate(-10, -10);
                    objectType = 3;
                    firmObject = false;
                }
                // A KO'd object is marked invincible.
                invincible = true;
            }

            // A projectile from another team redirects its owner onto this object.
            if (attacker.projectile == true && actorType != (int)Game1.PLAYERNUM.PAQUET && attacker.team != team)
            {
                Game1.SetActorAttackTarget(attacker.owner, index);
            }
            // Score goes to the attacker's player, twice when this object is a boss. Thrown
            // objects credit their throwOwner's player. Hazards credit every active player when
            // this target's team is not 0.
            if (actorType != (int)Game1.PLAYERNUM.PAQUET)
            {
                if (Game1.GetPlayerActorIndex(0) == attacker.index)
                {
                    BuildScore(attacker.player);
                    if (boss == true)
                    {
                        BuildScore(attacker.player);
                    }
                }
                else if (Game1.GetPlayerActorIndex(1) == attacker.index)
                {
                    BuildScore(attacker.player);
                    if (boss == true)
                    {
                        BuildScore(attacker.player);
                    }
                }
                else if (attacker.projectiled == true)
                {
                    BuildScore(Game1.GetActorPlayer(attacker.throwOwner));
                }
                else if (attacker.hazard == true && team != 0)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (Game1.GetPlayerActive(i)) { BuildScore(i); }
                    }
                }
            }

            // Repeats the earlier PAQUET check after the KO step, which may have changed
            // objectType to 3.
            if (actorType == (int)Game1.PLAYERNUM.PAQUET && health > 0 && projectiled == true && objectType != 3)
            {
                projectiled = false;
            }

            // Reached only on a KO here, so GetHurt's KO branches pick the cue.
            if (health <= 0)
            {
                GetHurt();
                hurt = true;
            }

            // An attacker whose AI is below 5, hitting during the PAQUET1 action, spawns a PAQUET
            // projectile at this object on the attacker's team.
            if (attacker.AI < 5 && attacker.currentAction == Game1.ACTION.PAQUET1)
            {
                Game1.GetNewObject((int)Game1.PROJECTILE.PAQUET, index, position, attacker.team, attacker.index);
            }

            // Final targeting overrides the earlier settings, so the pair always end up targeting
            // each other, or the projectile's owner.
            attacker.SetAttackTarget(index);
            attackTarget = attacker.index;
            if (attacker.projectile)
            {
                attackTarget = attacker.owner;
                Game1.SetActorAttackTarget(attacker.owner, index);
            }
            comboHits++;
        }

        /// <summary>
        /// Plays this object's hurt or KO voice cue. Ghosts are silent, and a non-smashed hit on a
        /// living object in hitStun stays silent when GetRandomInt(0, 4) returns 0.
        /// </summary>
        public void GetHurt()
        {
            if (ghost == true) { return; }
            if (smashed == false && Rand.GetRandomInt(0, 4) == 0 && hitStun > 0 && health > 0) { return; }
            switch (actorType)
            {
                case (int)Game1.PLAYERNUM.YUAN:
                    if (health <= 0)
                    {
                        Audio.PlayCue("aceko");
                        return;
                    }
                    else if (smashed == false)
                    {
                        // Random choice between cues, and results without a case play no cue.
                        switch (Rand.GetRandomInt(0, 5))
                        {
                            case 0:
                                Audio.PlayCue("acehurt2");
                                break;
                            case 1:
                                Audio.PlayCue("acehurt3");
                                break;
                            case 2:
                                Audio.PlayCue("acehurt4");
                                break;
                            case 3:
                                Audio.PlayCue("acehurt5");
                                break;
                        }
                    }
                    else
                    {
                        switch (Rand.GetRandomInt(0, 3))
                        {
                            case 0:
                                Audio.PlayCue("acehurt1");
                                break;
                            case 1:
                                Audio.PlayCue("acehurt2");
                                break;
                        }
                    }
                    break;

                case (int)Game1.PLAYERNUM.TOTOMESO:
                    // The TOTO and CHIKORITTA subtypes use one voice set and the MESO group uses
                    // another. Any other subtype plays nothing.
                    if (subType == (int)Game1.TOTOMESOTYPE.TOTO || subType == (int)Game1.TOTOMESOTYPE.CHIKORITTA)
                    {
                        if (health <= 0)
                        {
                            Audio.PlayCue("ninja2ko");
                        }
                        else if (smashed)
                        {
                            Audio.PlayCue("ninja2hurt2");
                        }
                        else
                        {
                            Audio.PlayCue("ninja2hurt1");
                        }
                    }
                    if (subType == (int)Game1.TOTOMESOTYPE.MESO || subType == (int)Game1.TOTOMESOTYPE.DRAIN || subType == (int)Game1.TOTOMESOTYPE.OMEGA || subType == (int)Game1.TOTOMESOTYPE.YELLOW)
                    {
                        if (health <= 0)
                        {
                            Audio.PlayCue("ninja1ko");
                        }
                        else if (smashed)
                        {
                            Audio.PlayCue("ninja1hurt2");
                        }
                        else
                        {
                            Audio.PlayCue("ninja1hurt1");
                        }
                    }
                    break;

                case (int)Game1.PLAYERNUM.STARTAIL:
                    if (health <= 0)
                    {
                        Audio.PlayCue("geneko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("genehurt2");
                    }
                    else
                    {
                        Audio.PlayCue("genehurt1");
                    }
                    break;

                case (int)Game1.PLAYERNUM.NAIJA:
                    if (health <= 0)
                    {
                        Audio.PlayCue("dogko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("doghurt2");
                    }
                    else 
                    {
                        // The normal NAIJA hurt cue has one more chance to be skipped.
                        if (Rand.GetRandomInt(0,4)==0) { return; }
                        Audio.PlayCue("doghurt1");
                    }
                    break;

                case (int)Game1.PLAYERNUM.IRON:
                    if (health <= 0)
                    {
                        Audio.PlayCue("ironko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("ironhurt2");
                    }
                    else
                    {
                        Audio.PlayCue("ironhurt1");
                    }
                    break;

                // PSI has no KO cue and only plays mechanical noises, with cases missing for some
                // random results.
                case (int)Game1.PLAYERNUM.PSI:
                    if (smashed)
                    {
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                Audio.PlayCue("mechnoise2");
                                break;
                            case 1:
                                Audio.PlayCue("mechnoise1");
                                break;
                        }
                    }
                    else
                    {
                        switch (Rand.GetRandomInt(0, 4))
                        {
                            case 0:
                                Audio.PlayCue("mechnoise6");
                                break;
                            case 1:
                                Audio.PlayCue("mechnoise3");
                                break;
                        }
                    }
                    break;

                case (int)Game1.PLAYERNUM.HEARNBOURG:
                    if (health <= 0)
                    {
                        Audio.PlayCue("renako");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("renahurt2");
                    }
                    else
                    {
                        Audio.PlayCue("renahurt1");
                    }
                    break;

                case (int)Game1.PLAYERNUM.GARUGA:
                    if (health <= 0)
                    {
                        Audio.PlayCue("joanko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("joanhurt2");
                    }
                    else
                    {
                        Audio.PlayCue("joanhurt1");
                    }
                    break;

                case (int)Game1.PLAYERNUM.WONDA:
                    if (health <= 0)
                    {
                        Audio.PlayCue("ruterko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("ruterhurt2");
                    }
                    else
                    {
                        Audio.PlayCue("ruterhurt1");
                    }
                    break;

                case (int)Game1.PROJECTILE.CYBO:
                    if (health <= 0)
                    {
                        Audio.PlayCue("cyboko");
                    }
                    break;

                case (int)Game1.PLAYERNUM.REX:
                    // Only subType 0 plays the KO cue. Other REX subtypes at zero health fall
                    // through to the smashed or hurt cue.
                    if (health <= 0 && subType==0)
                    {
                        Audio.PlayCue("rexko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("rexhurt2");
                    }
                    else
                    {
                        Audio.PlayCue("rexhurt1");
                    }
                    break;

                case (int)Game1.PLAYERNUM.VALK:
                    if (health <= 0)
                    {
                        Audio.PlayCue("valkko");
                    }
                    else if (smashed)
                    {
                        Audio.PlayCue("valkhurt2");
                    }
                    else
                    {
                        Audio.PlayCue("valkhurt1");
                    }
                    break;
            }
        }

        /// <summary>
        /// Passes the spark type on to Game1 with this object's index, false and its sparkCounter.
        /// </summary>
        public void NewSpark(int type)
        {
            Game1.GetNewSpark(type, index, false, sparkCounter);
        }
    }
}
