/*
 * Resets a game object in place to a freshly spawned state and then gives it the stats of its
 * actor type. Rebirth first sets the shared flags, timers, counters, armor values and drawing
 * values back to neutral defaults. It then switches on actorType, and often on subType inside
 * that, to set health, armor, speed, name, starting job and similar fields. Some cases also have
 * side effects: audio cues, a forced job, flash effects or a global tutorial value. After the
 * switch it calls GetObject, fills in a missing attack target, applies difficulty and zone
 * scaling, records the results as maxima and builds the score base. Callers must set actorType,
 * subType, AI and team beforehand, and position too for some kitty subtypes, because the switch
 * reads them.
 */
using Aces_Wild_Proto;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheetRuntime;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Runs in four stages: defaults, the type switch, GetObject and difficulty scaling, then
        /// maxima and score. A value written in an earlier stage can be replaced by a later one, so
        /// an edit belongs in the stage whose value should hold. The method works on the existing
        /// object rather than a new one. Any field a previous life could have changed must be reset
        /// here or by ResetInput or ResetAttributes. The audio cues in the switch play on every
        /// call for their types, not only the first.
        /// </summary>
        public void Rebirth()
        {
            // From here to the switch, each per-life flag, counter and timer is given a neutral
            // starting value. A type case below only needs to assign what differs from these
            // defaults.
            comboHits = 0;
            hydra = false;
            reversals = false;
            ignoreScore = false;
            forcedEthereal = 0;
            healthStage = 0;
            // Multiplying by zero clears pushBack in place, so no knockback from the previous life
            // carries into this one.
            pushBack *= 0;
            ignoreBounds = false;
            // This is the base speed before difficulty. Objects flagged as boss have speed
            // multiplied by DifficultyBossSpeed after the switch, so values written here and in
            // the cases are unscaled figures.
            speed = 15;
            attackSlam = false;
            homing = false;
            // Scale goes back to unit size so that types which never set scale draw at normal
            // size. Condor, for example, sets 1.05 below to draw five percent larger.
            scale = new Vector2(1, 1);
            dormant = true;
            crashDodge = -1;
            crashDodgeFrame = 0;
            whiffed = false;
            makeProjectile = false;
            powerAttack = false;
            hitActive = false;
            CheckNaN();
            counterDodge = false;
            homingCrash = false;
            pit = false;
            // The texture index returns to 0 for every actor type except 26, which keeps the
            // texture it already had.
            if (actorType != 26) texture = 0;
            rotation = 0;
            ignorePinata = false;
            pinataCount = 0;
            battleStage = 0;
            objectTimer = 0;
            // Flash colour and flash rate are cleared before the switch, so a case that calls
            // Flash, such as FancyBeast, starts its effect from a blank state that this reset
            // cannot undo.
            flash = new Color(0, 0, 0, 0);
            flashRate = new Vector4(0, 0, 0, 0);
            ghost = false;
            pinata = false;
            invincible = false;
            // The spawn invincibility window is refilled from spawnInvincibilityMax on every
            // rebirth. The Snow bird doubles it, and the kitty Tail subtype replaces it with a
            // fixed 60.
            spawnInvincibility = spawnInvincibilityMax;
            skillFlag = false;
            dodging = false;
            hitBounce = false;
            attackBounce = false;
            dodgeDecay = 0;
            ignoreCamera = false;
            hitConfirm = false;
            // Defaults to -1. Several projectile and effect cases below set it to 0 at the same
            // time as they choose a currentAction.
            curActionFrame = -1;
            stage = 0;
            weight = 1;
            cantDodge = false;
            currentFrame = 0;
            angryTimer = 0;
            angry = false;
            hazard = false;
            boss = false;
            chargeTime = Rand.GetRandomInt(0, 500);
            jobStep = 0;
            wildDamage = false;
            invisible = false;
            reversaled = false;
            jobFlag = 0;
            dodgeCounter = 0;
            independent = false;
            strength = 1;
            // chargeTime ends this block at 0. Cases that add to it with += therefore start from
            // zero: Hot Dog adds a random 100 to 400, and Aerobull and Flyhorn add a random
            // multiple of 100.
            chargeTime = 0;
            POW = 0;
            Wild = 0;
            hitCount = 0;
            walking = false;
            // No case below changes these four spacing values, so every actor type is reborn with
            // the same approach and rear distances and buffers.
            approachDistance = 300;
            frontBuffer = 200;
            rearDistance = 1000;
            rearBuffer = 500;
            facingLeft = false;
            rapidAttack = false;
            wisp = false;
            firmObject = false;
            ethereal = false;
            // Armor starts disabled, with reduction 1, no regen or restore, and knockback 0. A
            // case that turns on armored also supplies its own reduction, such as 0.5 for Condor
            // or 0.25 for Barkley Bones.
            armored = false;
            armorOn = false;
            armorRegen = 0;
            armorRestore = 0;
            armorReduction = 1;
            armorKnockback = 0;
            palette = 0;
            // Jump and dash counts are refilled to their maxima, so a reborn object never keeps
            // counts it spent in an earlier life.
            jumps = jumpMax;
            dashes = dashMax;
            ignoreHazards = false;
            healthFade = 0;
            healthFadeTimer = 0;
            shake = new Vector2(0, 0);
            boxAdjuster = new Vector2(0, 0);
            currentAction = 0;
            // ResetInput and ResetAttributes run before the type switch. Any field they set that a
            // case also assigns therefore ends with the case's value.
            ResetInput();
            objectType = 0;
            ResetAttributes();
            projectile = false;
            collision = false;
            // Health 10000 is the fallback for types whose case leaves health alone, such as
            // EnemyHeavy or the Wild markers. It is still scaled by difficulty below when the AI
            // check passes.
            health = 10000;
            color = Color.White;
            skillTimer = 0;
            projectiled = false;
            hitStun = 0;
            // Every object starts on AnimationList.Player, and no case in the switch changes this.
            currentAnimation = (int)AnimationList.Player;
            colorPal = -1;
            // Only objects whose AI value is above AIList.Player1 get a target from
            // Game1.GetAttackTarget here. Others keep their previous attackTarget, and a value of
            // -1 is replaced by the object's own index after the switch.
            if (AI > (int)AIList.Player1) attackTarget = Game1.GetAttackTarget();
            name = "";
            // Dispatches on actorType, and most branches dispatch again on subType. In the path
            // taken, the last assignment to a field wins: subtype values overwrite their parent
            // case, which overwrites the defaults. An actorType with no case keeps only the
            // defaults above.
            switch (actorType)
            {
                case (int)ObjectList.Max:
                    health = 10000;
                    attackSpark = (int)JobList.Hit;
                    moveRate = 1.6f;
                    break;
                case (int)ObjectList.Player:
                    // The player case sets boss to true. Its speed and armor maximum therefore
                    // take the boss difficulty multipliers, and it is skipped by the per-zone
                    // enemy scaling.
                    palette = player;
                    health = 150;
                    attackSpark = (int)JobList.BigHit;
                    boss = true;
                    moveRate = 1.15f;
                    colorPal = 0;
                    name = "Ace Wilder";
                    break;
                case (int)ObjectList.BirdEnemy:
                    // Bird base health is 250. Every subtype listed below except Wolf, Shadow and
                    // Albatross replaces it with its own value. A subType with no case keeps 250
                    // and the name Hawk.
                    health = 250;
                    // Any AI value below AIList.Player1 forces the Vigorous subtype before the
                    // subtype switch runs, whatever subType the caller chose.
                    if (AI < (int)AIList.Player1) subType = (int)BirdList.Vigorous;
                    // Hawk is kept as the name by every subtype that sets no name of its own,
                    // including Shadow, Wolf, Oni and Boss.
                    name = "Hawk";
                    switch (subType)
                    {
                        case (int)BirdList.Crow:
                            palette = 1;
                            health = 180;
                            moveRate = 1.2f;
                            colorPal = 14;
                            name = "Crow";
                            break;
                        case (int)BirdList.Falcon:
                            palette = 0;
                            health = 450;
                            moveRate = 1.2f;
                            colorPal = 15;
                            // Falcon is the only bird subtype that turns hydra on, and it also
                            // starts at health stage 1, like Martin and Condor.
                            healthStage = 1;
                            name = "Falcon";
                            hydra = true;
                            break;
                        case (int)BirdList.Shadow:
                            palette = 1;
                            moveRate = 1;
                            health = 35;
                            strength = 0.5f;
                            break;
                        case (int)BirdList.Wolf:
                            palette = 1;
                            moveRate = 1;
                            health = 35;
                            break;
                        case (int)BirdList.Martin:
                            speed = 16;
                            independent = true;
                            palette = 0;
                            health = 500;
                            moveRate = 1.2f;
                            colorPal = 18;
                            name = "Hawk";
                            healthStage = 1;
                            break;
                        case (int)BirdList.Condor:
                            // Condor is armored with a pre-scaling armorHealthMax of 110. It is
                            // not a boss or a ghost, so zone scaling applies when the AI check
                            // passes: in zone 20, the zone factor alone turns 110 into 132.
                            speed = 40;
                            independent = true;
                            palette = 2;
                            health = 600;
                            moveRate = 1.2f;

                            armorHealthMax = 110;
                            armorRegen = 0.1f;
                            armorRestore = 2.3f;
                            armored = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1f;
                            colorPal = 19;
                            chargeTime = 1000;
                            name = "Condor";
                            scale = new Vector2(1.05f, 1.05f);
                            healthStage = 1;
                            break;
                        case (int)BirdList.Oni:
                            speed = 15;
                            independent = true;
                            // Oni is the heaviest bird, with health 2000 and an armor maximum of
                            // 450. It sets no palette or name, so it keeps the defaults for both.
                            health = 2000;
                            moveRate = 1.2f;

                            armorHealthMax = 450;
                            armorRegen = 0.1f;
                            armorRestore = 2.3f;
                            armored = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1;
                            colorPal = 20;
                            break;
                        case (int)BirdList.Goku:
                            speed = 11;
                            independent = true;
                            palette = 2;
                            health = 650;
                            moveRate = 1.2f;

                            armorHealthMax = 130;
                            armorRegen = 0.1f;
                            armorRestore = 2.3f;
                            armored = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1;
                            colorPal = 21;
                            // Goku is the only bird subtype here besides Vigorous to set boss. Its
                            // speed 11 and armor 130 will be multiplied by the boss difficulty
                            // factors instead of the zone factor.
                            boss = true;
                            break;

                        case (int)BirdList.Boss:
                            // The boss bird starts directly in the WilderIntro job with health
                            // 20000 and none of the armor values set.
                            health = 20000;
                            currentJob = (int)JobList.WilderIntro;
                            break;
                        case (int)BirdList.Vigorous:
                            // Vigorous repeats the player case's health, boss flag and spark. Its
                            // BigHit spark is replaced by Throw once the subtype switch ends,
                            // because every bird gets that spark.
                            palette = player; ;
                            health = 150;
                            attackSpark = (int)JobList.BigHit;
                            boss = true;
                            moveRate = 1.35f;
                            moveRate = 1.15f;
                            colorPal = 10;
                            name = "Eagle";
                            break;

                        case (int)BirdList.Snow:
                            // Dove is a ghost, which exempts it from the per-zone scaling after
                            // the switch. Its health stays 12 in every zone before the difficulty
                            // multiplier.
                            ghost = true;
                            speed = 29;
                            independent = true;
                            health = 12;
                            moveRate = 1.5f;
                            // An armor maximum of 50 is set although armored ends false.
                            // armorHealth is still filled from this value when the method
                            // finishes.
                            armorHealthMax = 50;
                            armorRegen = 0.1f;
                            armorRestore = 0;
                            armored = false;
                            armorReduction = 1;
                            armorKnockback = 1;
                            armored = false;

                            colorPal = 17;
                            strength = 0.13f;

                            // The invincibility window is twice the normal maximum. If
                            // spawnInvincibilityMax were 60, Dove would start with 120.
                            spawnInvincibility = spawnInvincibilityMax * 2;
                            name = "Dove";
                            scale = new Vector2(0.95f, 0.95f);

                            break;

                        case (int)BirdList.Osprey:
                            ghost = false;
                            speed = 10;
                            independent = false;
                            health = 75;
                            moveRate = 1.5f;


                            armorHealthMax = 50;
                            armorRegen = 0.1f;
                            armorRestore = 0;
                            armored = false;
                            armorReduction = 1;
                            armorKnockback = 1;
                            armored = false;
                            colorPal = 21;
                            strength = 0.5f;
                            name = "Osprey";
                            scale = new Vector2(0.975f, 0.975f);
                            break;
                        case (int)BirdList.Robin:
                            ghost = false;
                            speed = 50;
                            independent = true;
                            health = 95;
                            moveRate = 1.5f;


                            armorHealthMax = 50;
                            armorRegen = 0.1f;
                            armorRestore = 0;
                            armored = false;
                            armorReduction = 1;
                            armorKnockback = 1;
                            armored = false;
                            colorPal = 70;
                            strength = 0.5f;
                            name = "Robin";
                            scale = new Vector2(1.1f, 1.1f);
                            break;
                        case (int)BirdList.Kingfisher:
                            ghost = false;
                            // Kingfisher starts in the YellowCharge job with chargeTime 1500 and
                            // the highest speed among the non-boss birds other than Albatross and
                            // Dummy.
                            speed = 110;
                            independent = true;
                            health = 25;
                            moveRate = 1.5f;


                            armorHealthMax = 50;
                            armorRegen = 0.1f;
                            armorRestore = 0;
                            armored = false;
                            armorReduction = 1;
                            armorKnockback = 1;
                            armored = false;
                            colorPal = 71;
                            strength = 0.25f;
                            scale = new Vector2(0.95f, 0.95f);
                            name = "Kingfisher";
                            currentJob = (int)JobList.YellowCharge;
                            chargeTime = 1500;

                            ignorePinata = true;

                            break;
                        case (int)BirdList.Albatross:
                            ghost = false;
                            speed = 200;
                            independent = true;
                            health = 2000;
                            moveRate = 1.5f;


                            // The last assignment to armored in this block is true, so Albatross
                            // starts armored with a 1900 maximum.
                            armorHealthMax = 1900;
                            armorRegen = 0.1f;
                            armorRestore = 0;
                            armored = false;
                            armorReduction = 1;
                            armorKnockback = 1;
                            armored = true;
                            colorPal = 72;
                            strength = 3;
                            name = "Albatross";
                            break;
                        case (int)BirdList.Dummy:
                            // Rebirthing a dummy also sets the global Game1.tutorial to 0, a side
                            // effect outside this object.
                            Game1.tutorial = 0;
                            ghost = false;
                            speed = 200;
                            independent = false;
                            health = 20000;
                            moveRate = 1.5f;


                            // Dummy armor values are all very large, and armorReduction and
                            // strength are 0.
                            armorHealthMax = 20000;
                            armorRegen = 200;
                            armorRestore = 200;
                            armored = false;
                            armorReduction = 0;
                            armorKnockback = 1;
                            armored = false;
                            colorPal = 76;
                            strength = 0f;
                            name = "Dummy";
                            break;

                    }
                    // Runs after the subtype switch, so every bird ends with the Throw spark
                    // whatever its subtype assigned.
                    attackSpark = (int)JobList.Throw;
                    break;
                case (int)ObjectList.FoxEnemy:
                    name = "Gene";
                    // As with birds, an AI value below AIList.Player1 replaces the subtype, here
                    // with Boss2.
                    if (AI < (int)AIList.Player1) subType = (int)FoxList.Boss2;
                    switch (subType)
                    {
                        case (int)FoxList.Boss1:
                            health = 1500;
                            attackSpark = (int)JobList.Hit;
                            boss = true;
                            moveRate = 1.2f;
                            armorRegen = 1;
                            armorRestore = 2f;
                            armored = true;
                            armorHealthMax = 350;
                            boss = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1.33f;
                            armorRestore = 0.9f;
                            armorRegen = 0.1f;
                            palette = 0;
                            speed = 25;
                            independent = true;
                            stage = (int)GeneJobs.Intro;
                            colorPal = 22;
                            // The job is assigned directly and then forced through ForceJob. The
                            // intro cue plays each time this subtype is reborn.
                            currentJob = 157;
                            chargeTime = 900;
                            ForceJob(157);
                            Audio.PlayCue("geneintro");
                            colorPal = -1;
                            strength = 0.9f;
                            break;
                        case (int)FoxList.Boss2:
                            health = 150;
                            attackSpark = (int)JobList.Hit;
                            boss = true;
                            moveRate = 1.2f;
                            armored = false;
                            boss = true;
                            palette = 0;
                            speed = 25;
                            // Both fox subtypes begin at the intro stage of GeneJobs.
                            stage = (int)GeneJobs.Intro;
                            colorPal = 23;
                            break;
                    }
                    break;
                case (int)ObjectList.EnemyHeavy:
                    attackSpark = (int)JobList.Hit;
                    break;
                case (int)ObjectList.EnemyMagic:
                    attackSpark = (int)JobList.Hit;
                    break;
                case (int)ObjectList.EnemyWisp:
                    attackSpark = (int)JobList.Hit;
                    break;
                case (int)ObjectList.EnemyCatFast:
                    ignoreCamera = true;
                    health = 65;
                    attackSpark = (int)JobList.Hit;
                    moveRate = 1.8f;
                    // Foxtail starts idle with jobFrame -1 and canCancel set. It ignores both the
                    // camera and hazards.
                    currentJob = (int)JobList.IdleFoxtail;
                    jobFrame = -1;
                    canCancel = true;
                    independent = true;
                    speed = 19;
                    colorPal = 24;
                    name = "Foxtail";
                    ignoreHazards = true;

                    // Both subtype cases leave the Foxtail values above as they are.
                    switch (subType)
                    {
                        case (int)FoxtailList.Boss1:

                            break;
                        case (int)FoxtailList.Boss2:

                            break;
                    }
                    break;
                case (int)ObjectList.RabbitEnemy:
                    // Rabbit base health is 200 with moveRate 1.8. Nitro, Turbo and Mecha change
                    // only the palette, so they keep these base values.
                    health = 200;
                    moveRate = 1.8f;
                    switch (subType)
                    {
                        case (int)RabbitList.Anvil:
                            name = "Intercept";
                            armorHealthMax = 90;
                            armorRegen = 0f;
                            armorRestore = 0;
                            armored = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1.33f;
                            colorPal = 25;
                            health = 180;
                            moveRate = 1.3f;
                            break;
                        case (int)RabbitList.Grand:
                            name = "Spitfire";
                            independent = false;
                            armorHealthMax = 225;
                            armorRegen = 0.1f;
                            armorRestore = 1f;
                            armored = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1.37f;
                            colorPal = 26;
                            health = 500;
                            moveRate = 1.3f;
                            // Spitfire starts in job 23 and is scaled up to 1.15.
                            currentJob = 23;
                            independent = true;
                            speed = 15;
                            scale = new Vector2(1.15f, 1.15f);
                            break;
                        case (int)RabbitList.Rabbitfoot:
                            palette = 2;
                            moveRate = 1.3f;
                            health = 250;
                            break;
                        case (int)RabbitList.Tower:
                            name = "Battery";
                            palette = 5;
                            moveRate = 1.3f;
                            armorHealthMax = 15;
                            armorRegen = 0f;
                            armorRestore = 0;
                            armored = false;
                            armorReduction = 1;
                            armorKnockback = 1.33f;
                            health = 30;
                            colorPal = 73;
                            scale = new Vector2(0.85f, 0.85f);
                            independent = true;
                            speed = 30;
                            // Battery starts in job 22 with chargeTime 1200. Its armor maximum of
                            // 15 is set while armored stays false.
                            currentJob = 22;
                            chargeTime = 1200;
                            break;
                        case (int)RabbitList.Ghost:
                            name = "Ghost";
                            palette = 6;
                            colorPal = 74;
                            scale = new Vector2(1.1f, 1.1f);
                            break;
                        case (int)RabbitList.Nitro:
                            palette = 7;
                            break;
                        case (int)RabbitList.Turbo:
                            palette = 3;
                            break;
                        case (int)RabbitList.Mecha:
                            palette = 4;
                            break;
                    }
                    break;
                case (int)ObjectList.Missile:
                    // Missile and Missile2 differ only in currentAction. Both are projectiles with
                    // health 1, and their projectile flag makes them ignore score at the end of
                    // the method.
                    projectile = true;
                    collision = false;
                    hitConfirm = false;
                    currentJob = (int)JobList.MissileStart;
                    attackSpark = (int)JobList.Throw;
                    currentAction = (int)Actions.line2;
                    health = 1;
                    break;
                case (int)ObjectList.Missile2:
                    projectile = true;
                    collision = false;
                    hitConfirm = false;
                    currentJob = (int)JobList.MissileStart;
                    attackSpark = (int)JobList.Throw;
                    currentAction = (int)Actions.line1;
                    health = 1;
                    break;
                case (int)ObjectList.EnemyCatSlam:
                    attackSpark = (int)JobList.Hit;

                    break;
                case (int)ObjectList.AntBoss:
                    // AntBoss sets armor regen and an armor maximum but does not change armored,
                    // so armored keeps the default value from the reset block.
                    armorRegen = 10;
                    health = 1000;
                    attackSpark = (int)JobList.BigHit;

                    armorHealthMax = 800;
                    moveRate = 1.4f;

                    break;
                case (int)ObjectList.EnemyHazard:
                    health = 100;
                    attackSpark = (int)JobList.Hit;
                    moveRate = 1.8f;
                    // Hazard enemies are the only case here that sets objectType to 1.
                    objectType = 1;
                    break;
                case (int)ObjectList.Hunter:
                    speed = 21;
                    health = 500;
                    attackSpark = (int)JobList.Hit;
                    moveRate = 1.8f;
                    independent = true;
                    armorHealthMax = 230;
                    armorRegen = 0;
                    armorRestore = 0;
                    armored = true;
                    armorReduction = 0.35f;
                    armorKnockback = 1.33f;

                    if (AI < (int)AIList.Player1) subType = (int)SkullList.SkullLord;
                    name = "Hunter";
                    switch (subType)
                    {
                        case (int)SkullList.Phanto:
                            name = "Barkley Bones";
                            health = 1900;
                            attackSpark = (int)JobList.Hit;
                            moveRate = 1.8f;
                            independent = true;
                            armorHealthMax = 430;
                            armorRegen = 0.1f;
                            armorRestore = 1.8f;
                            armored = true;
                            armorReduction = 0.25f;
                            armorKnockback = 1.33f;
                            boss = true;
                            speed = 40;
                            strength = 4;
                            scale = new Vector2(1.2f, 1.2f);
                            break;
                        case (int)SkullList.Bones:
                            name = "Barkley Bones";
                            health = 350;
                            attackSpark = (int)JobList.BigHit;
                            moveRate = 1.8f;
                            independent = true;
                            armorHealthMax = 430;
                            armorRegen = 0.1f;
                            armorRestore = 1.8f;
                            armored = true;
                            armorReduction = 0.5f;
                            armorKnockback = 1.33f;
                            boss = true;
                            speed = 40;
                            strength = 2;
                            scale = new Vector2(1.1f, 1.1f);
                            subType = (int)SkullList.Phanto;
                            break;
                        case (int)SkullList.Enemy:
                            palette = 2;
                            break;
                        case (int)SkullList.Unit:
                            palette = 3;
                            break;

                        case (int)SkullList.SkullLord:
                            name = "Hunter";
                            health = 500;
                            palette = 0;
                            break;
                        case (int)SkullList.Keeper:
                            name = "Bone Keeper";
                            armored = false;
                            armorHealth = 0;
                            armorHealthMax = 0;
                            health = 100;
                            palette = 0;
                            colorPal = 28;
                            ignorePinata = true;
                            scale = new Vector2(0.95f, 0.95f);
                            break;
                        case (int)SkullList.Dog:
                            name = "Hot Dog";
                            health = 400;
                            armorHealthMax = 350;
                            colorPal = 29;
                            speed = 40;
                            strength = 1.5f;
                            chargeTime += Rand.GetRandomInt(100, 400);
                            scale = new Vector2(1.2f, 1.2f);
                            break;
                        case (int)SkullList.Top:
                            palette = 3;
                            break;
                    }
                    break;
                case (int)ObjectList.BossEnemy:
                    // Health and objectType both come from team, so team must be set before
                    // Rebirth. With team 3, health is 24 and objectType is 3. BossEnemy is
                    // excluded from both kinds of enemy health scaling below.
                    health = 8 * team;
                    attackSpark = (int)JobList.Hit;
                    moveRate = 1.8f;
                    objectType = team;
                    ignoreCamera = true;
                    break;
                case (int)ObjectList.Gas:
                    projectile = true;
                    health = 1;
                    attackSpark = (int)JobList.Throw;
                    // Gas is a single-hit projectile whose action is Actions.gas.
                    currentAction = (int)Actions.gas;
                    break;
                // Slam sets a heavily armored base of health 5000 and armor 200 and plays its
                // equip cue. Each equipment subtype then replaces most of these values.
                case (int)ObjectList.Slam:
                    moveRate = 1;
                    independent = true;
                    palette = 2;
                    health = 5000f;

                    armorHealthMax = 200f;
                    armorRegen = 0.2f;
                    armorRestore = 2f;
                    armored = true;
                    armorReduction = 0.2f;
                    armorKnockback = 1.33f;
                    strength = 1.5f;
                    speed = 19;
                    Audio.PlayCue("ironquip1");

                    switch (subType)
                    {
                        case (int)EquipmentList.Pure:
                            speed = 17;
                            strength = 1f;
                            palette = 1;
                            health = 850;
                            moveRate = 1.2f;

                            armorReduction = 0.75f;
                            armorHealthMax = 350;
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            palette = 1;
                            colorPal = 32;
                            name = "Ironside";
                            scale = new Vector2(1f, 1f);
                            break;
                        case (int)EquipmentList.Adamant:
                            strength = 1.25f;
                            name = "Steelheart";
                            speed = 20;
                            palette = 0;
                            health = 1000;
                            armorHealthMax = 900;
                            moveRate = 1.2f;
                            armorRestore = 2.7f;
                            armorReduction = 1;
                            scale = new Vector2(1.1f, 1.1f);
                            break;
                        case (int)EquipmentList.Diamond:
                            speed = 30;
                            name = "Diamond Soul";

                            // Diamond Soul uses 75 for both palette and colorPal.
                            palette = 75;

                            moveRate = 1f;
                            health = 800;
                            armorHealthMax = 700;
                            strength = 1.25f;
                            colorPal = 75;
                            scale = new Vector2(1.05f, 1.05f);
                            break;
                        case (int)EquipmentList.Granite:
                            speed = 10;
                            // Rockbody is the only Slam subtype that clears independent.
                            independent = false;
                            strength = 0.7f;
                            palette = 1;
                            health = 400;
                            moveRate = 1.2f;

                            armorReduction = 0.4f;
                            armorHealthMax = 60;
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            palette = 1;
                            colorPal = 31;
                            name = "Rockbody";
                            scale = new Vector2(0.95f, 0.95f);
                            break;


                    }
                    break;
                case (int)ObjectList.Serena:
                    name = "Rena Serena";
                    armorHealthMax = 370f;
                    armorRegen = 0.01f;
                    armorRestore = 1.6f;
                    armored = true;
                    armorReduction = 0.3f;
                    armorKnockback = 1.3f;
                    strength = 1f;
                    speed = 18;
                    // Rena Serena starts in job 184 at frame 0 with chargeTime 1700. She is
                    // flagged as boss, so the boss speed and armor multipliers apply.
                    moveRate = 0.5f;
                    independent = true;
                    health = 1800;
                    palette = -1;

                    boss = true;
                    chargeTime = 1700;
                    currentJob = 184;
                    jobFrame = 0;
                    Audio.PlayCue("renaintro");

                    // subType 1 swaps in lower health and a higher armor maximum, speed and armor
                    // reduction. Any other subType keeps the base values.
                    if (subType == 1)
                    {
                        health = 700;
                        armorHealthMax = 600f;
                        speed = 25;
                        armorReduction = 0.1f;
                    }

                    break;
                case (int)ObjectList.Fiddle:
                    name = "Fiddler Crab";
                    armorHealthMax = 400f;
                    armorRegen = 0.1f;
                    armorRestore = 2.7f;
                    armored = true;
                    armorReduction = 0.5f;
                    armorKnockback = 1.3f;
                    strength = 1f;
                    speed = 40;
                    moveRate = 0.5f;
                    independent = true;
                    health = 850;
                    // The Fiddler Crab starts at health stage 1. The Count subtype leaves the base
                    // values, Alpha only enlarges the crab and changes its palette, and Beta
                    // raises health and knockback.
                    healthStage = 1;
                    switch (subType)
                    {
                        case (int)FiddleList.Count:
                            break;
                        case (int)FiddleList.Alpha:
                            palette = 1;
                            scale = new Vector2(1.15f, 1.15f);
                            break;
                        case (int)FiddleList.Beta:
                            armorKnockback = 1.5f;
                            armorHealthMax = 400f;
                            health = 1200;
                            palette = 0;
                            scale = new Vector2(1f, 1f);
                            break;

                    }
                    break;
                case (int)ObjectList.Missile3:
                    // Missile3, Missile3x and Flame are single-hit projectiles with the Throw
                    // spark and differ in their action.
                    projectile = true;
                    attackSpark = (int)JobList.Throw;
                    armored = false;
                    currentAction = (int)Actions.line3;
                    health = 1;
                    break;
                case (int)ObjectList.Missile3x:
                    projectile = true;
                    attackSpark = (int)JobList.Throw;
                    currentAction = (int)Actions.line6;
                    health = 1;
                    break;
                case (int)ObjectList.Flame:
                    projectile = true;
                    attackSpark = (int)JobList.Throw;
                    currentAction = (int)Actions.playerProjectileFlame;
                    health = 1;
                    break;
                case (int)ObjectList.WildEnemy:
                    // WildEnemy uses objectType -20 and forces team 1 whatever team it had.
                    objectType = -20;
                    team = 1;
                    projectile = false;
                    palette = Rand.GetRandomInt(0, 8);
                    attackSpark = (int)JobList.Throw;
                    currentAction = (int)Actions.anxious;
                    health = 1000;
                    break;
                case (int)ObjectList.WildProjectile3:
                    // The two wild projectiles set only an action and the projectile flag, so they
                    // keep the default health of 10000.
                    currentAction = (int)Actions.encouraging;
                    projectile = true;
                    break;
                case (int)ObjectList.WildProjectile2:
                    currentAction = (int)Actions.furious;
                    projectile = true;
                    break;
                case ((int)ObjectList.Kitty):


                    // ignorePinata is true for kitties unless the Enemy or Cat subtype clears it
                    // below.
                    ignorePinata = true;
                    health = 200;
                    moveRate = 1.8f;

                    currentAction = (int)Actions.Kit;

                    // Kitties are armored with a 35000 maximum and reduction 1.
                    armored = true;
                    armorReduction = 1f;
                    armorHealthMax = 35000;
                    armorRegen = 0.05f;
                    armorKnockback = 1.34f;



                    ignorePinata = true;
                    colorPal = 35;
                    name = "Kit";
                    switch (subType)
                    {
                        case (int)KittyList.Left:
                            palette = 0;
                            health = 170;
                            moveRate = 1.3f;


                            break;
                        // The None subtype cannot move, because moveRate is 0, and has health 1.
                        case (int)KittyList.None:
                            palette = 1;
                            health = 1;
                            moveRate = 0;


                            break;
                        case (int)KittyList.Right:
                            palette = 5;
                            moveRate = 1.3f;
                            health = 170;

                            break;
                        case (int)KittyList.Alpha:
                            palette = 4;
                            health = 170;
                            armorHealth = 200;
                            break;
                        case (int)KittyList.Beta:
                            name = "Kat";
                            palette = 2;
                            health = 100;
                            // Kat aims at the centre of Game1.currentBounds as it stands at
                            // rebirth time. It is not updated if the bounds change later.
                            attackPosition = new Vector2(Game1.currentBounds.Center.X, Game1.currentBounds.Center.Y);
                            ignoreScore = true;
                            scale = new Vector2(1.2f, 1.2f);
                            break;
                        case (int)KittyList.Gamma:
                            palette = 2;
                            health = 170;
                            // Gamma through Kappa each aim at a fixed point that does not depend
                            // on currentBounds or position.
                            attackPosition = new Vector2(235, 40);
                            break;
                        case (int)KittyList.Delta:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(185, -140);
                            break;
                        case (int)KittyList.Epsilon:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(1313, 40);
                            break;
                        case (int)KittyList.Zeta:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(1363, -140);
                            break;
                        case (int)KittyList.Eta:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(1513, -240);
                            break;
                        case (int)KittyList.Theta:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(35, -240);
                            break;
                        case (int)KittyList.Iota:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(1663, -290);
                            break;
                        case (int)KittyList.Kappa:
                            palette = 2;
                            health = 170;
                            attackPosition = new Vector2(-110, -290);
                            break;
                        case (int)KittyList.Enemy:
                            palette = 2;
                            health = 170;
                            // Enemy and Cat aim at their own position. Position must therefore be
                            // set before Rebirth, or they aim at where the object was in its
                            // previous life.
                            attackPosition = position;
                            ignorePinata = false;
                            break;
                        case (int)KittyList.Cat:
                            name = "Kat";
                            palette = 2;
                            health = 100;
                            attackPosition = position;
                            skillTimer = 170;
                            ignorePinata = false;
                            scale = new Vector2(1.2f, 1.2f);
                            ignoreScore = true;
                            break;
                        case (int)KittyList.Tail:
                            skillTimer = 120 ;
                            Game1.GetAttackTarget();
                            // Picks a random point inside the bounds, inset 200 from the left,
                            // right and bottom and 400 from the top. With Left 0 and Right 2000,
                            // the X value falls within 200 to 1800.
                            attackPosition = Rand.GetRandomVector2(Game1.currentBounds.Left + 200, Game1.currentBounds.Right - 200, Game1.currentBounds.Top + 400, Game1.currentBounds.Bottom - 200);
                            palette = 2;
                            health = 65;
                            ignoreCamera = true;
                            ignorePinata = true;
                            // Tail gets 60 in both forcedInvincible and spawnInvincibility,
                            // replacing the spawnInvincibilityMax value set above.
                            forcedInvincible = 60;
                            spawnInvincibility = 60;
                            ignoreScore = true;
                            break;
                    }
                    break;
                case (int)ObjectList.Ruter:
                    name = "Leslie Ruter";
                    // The Ruter base stats apply to subType 0, which plays the first intro cue.
                    // Subtypes 1 to 3 then override them. Any other subType keeps the base values
                    // and plays no cue.
                    independent = true;
                    speed = 20;
                    armorKnockback = 1.34f;
                    armored = true;
                    health = 1800;
                    attackSpark = (int)JobList.BigHit;
                    armorHealthMax = 700;
                    moveRate = 1.4f;
                    palette = 0;
                    armorRegen = 0.15f;
                    armorRestore = 2f;
                    armorReduction = 0.3f;
                    boss = true;
                    colorPal = -1;
                    strength = 0.55f;
                    if (subType == 0) Audio.PlayCue("ruterintro");
                    chargeTime = 1000;
                    if (subType == 1)
                    {
                        colorPal = 37;
                        speed = 12;
                        health = 1500;
                        armorHealthMax = 750;
                        name = "Herman Ruter";
                        Audio.PlayCue("ruterintro2");
                        strength = 0.6f;
                        chargeTime = 1200;
                    }
                    // subType 2 ends with speed 25, health 600, armor 750, strength 0.6 and
                    // chargeTime 1200 before the boss multipliers.
                    if (subType == 2)
                    {
                        colorPal = -1;
                        speed = 25;
                        health = 600;
                        armorHealthMax = 750;
                        name = "Leslie Ruter";
                        Audio.PlayCue("ruterintro");
                        strength = 0.6f;
                        chargeTime = 1200;
                    }
                    if (subType == 3)
                    {
                        colorPal = 37;
                        speed = 21;
                        health = 600;
                        armorHealthMax = 750;
                        name = "Herman Ruter";
                        Audio.PlayCue("ruterintro2");
                        strength = 0.7f;
                        chargeTime = 1200;
                    }
                    break;
                case (int)ObjectList.FancyBeast:
                    name = "Fancy Beast";
                    palette = 0;
                    armorKnockback = 0.9f;
                    armored = true;
                    // FancyBeast combines health 4000, very large armor values and weight 10, ten
                    // times the default weight.
                    health = 4000f;
                    attackSpark = (int)JobList.BigHit;
                    armorHealth = 40000f;
                    armorHealthMax = 40000f;
                    moveRate = 1.4f;
                    palette = 0;
                    armorRegen = 40000;
                    armorRestore = 40000;
                    boss = true;
                    weight = 10f;
                    independent = true;
                    armorReduction = 1;
                    moveRate = 1f;
                    speed = 25f;
                    // Starts a black flash with a rate vector whose last component is -2. It runs
                    // after the reset cleared flash and flashRate, so it is the effect this object
                    // begins with.
                    Flash(Color.Black, new Vector4(0, 0, 0, -2));
                    chargeTime = 650;
                    break;

                case (int)ObjectList.Visual:
                    palette = 1;
                    health = 100;
                    moveRate = 1;
                    break;
                case (int)ObjectList.Wild:
                    // Wild through Wild5 are all invincible with palette 0. From Wild2 on they are
                    // projectiles, and from Wild3 on they are also wisps.
                    palette = 0;
                    invincible = true;
                    break;
                case (int)ObjectList.Wild2:
                    palette = 0;
                    invincible = true;
                    projectile = true;
                    break;
                case (int)ObjectList.Wild3:
                    palette = 0;
                    wisp = true;
                    invincible = true;
                    projectile = true;
                    break;
                case (int)ObjectList.Wild4:
                    palette = 0;
                    wisp = true;
                    invincible = true;
                    projectile = true;
                    break;
                case (int)ObjectList.Wild5:
                    palette = 0;
                    wisp = true;
                    invincible = true;
                    projectile = true;
                    break;
                case (int)ObjectList.FemmeBoss:

                    // Joan Heart starts at jobFrame -2 with chargeTime 1000 and plays her start
                    // cue on every rebirth.
                    name = "Joan Heart";

                    armorRegen = 1f;
                    armorRestore = 2f;
                    armored = true;
                    armorHealthMax = 600;
                    boss = true;
                    armorKnockback = 1f;
                    armorRestore = 0.9f;
                    armorRegen = 0.1f;
                    armorReduction = 0.25f;
                    health = 2000f;
                    attackSpark = (int)JobList.BigHit;
                    moveRate = 1.4f;
                    palette = -1;

                    speed = 15;
                    chargeTime = 1000;
                    jobFrame = -2;
                    Audio.PlayCue("joanstart");

                    // subType 1 trades health for a much larger armor maximum, near-full armor
                    // reduction, more speed and a longer chargeTime.
                    if (subType == 1)
                    {
                        health = 700;
                        armorHealthMax = 2000;
                        chargeTime = 2000;
                        armorReduction = 0.95f;
                        speed = 30;
                    }

                    break;
                case (int)ObjectList.Wild6:
                    projectile = true;
                    // Wild6, Wild7 and Wild10 take their action from EnemyList rather than Actions
                    // and restart it at frame 0. They are ethereal wisps with health 1.
                    currentAction = (int)EnemyList.Wild6;
                    curActionFrame = 0;
                    collision = false;
                    hitConfirm = false;
                    wisp = true;
                    ethereal = true;
                    health = 1;
                    hitActive = false;
                    boss = false;

                    break;
                case (int)ObjectList.Wild7:
                    currentAction = (int)EnemyList.Wild7;
                    curActionFrame = 0;
                    collision = false;
                    hitConfirm = false;
                    invincible = true;
                    wisp = true;
                    ethereal = true;
                    health = 1;
                    break;

                case (int)ObjectList.Wild10:
                    projectile = true;
                    currentAction = (int)EnemyList.wild10;
                    curActionFrame = 0;
                    collision = false;
                    hitConfirm = false;
                    wisp = true;
                    ethereal = true;
                    health = 1;
                    hitActive = false;
                    // Wild10 also starts in the MissileStart job, like the missile types.
                    currentJob = (int)JobList.MissileStart;
                    break;
                case (int)ObjectList.WilderBoss:

                    // Every WilderBoss subtype flags boss, so all of them get the boss speed
                    // multiplier. A subType with no case here keeps only the general defaults,
                    // including boss false.
                    switch (subType)
                    {
                        case (int)WilderBossList.Main:
                            armorReduction = 0.4f;
                            name = "Rex Wilder";
                            armorRegen = 1f;
                            armorRestore = 2f;
                            armored = true;
                            armorHealthMax = 400;
                            boss = true;
                            armorKnockback = 1.33f;
                            armorRestore = 0.9f;
                            armorRegen = 0.1f;
                            speed = 25f;
                            health = 2000f;
                            attackSpark = (int)JobList.BigHit;
                            moveRate = 1.4f;
                            palette = 0;
                            independent = true;
                            // Only the Main subtype plays the intro cue. The copies set
                            // ignorePinata instead.
                            Audio.PlayCue("rexintro");
                            chargeTime = 0;
                            jobFrame = 0;

                            break;
                        case (int)WilderBossList.Shade:
                            name = "Rex Copy";
                            armorRegen = 0;
                            armorRestore = 0;
                            armorHealthMax = 0;
                            boss = true;
                            armored = false;
                            armorKnockback = 1.33f;
                            armorRestore = 0;
                            armorRegen = 0;
                            speed = 16f;
                            health = 300f;
                            attackSpark = (int)JobList.BigHit;
                            moveRate = 1.4f;
                            palette = 0;
                            independent = true;
                            colorPal = 40;
                            chargeTime = 0;
                            jobFrame = 0;
                            ignorePinata = true;
                            break;
                        case (int)WilderBossList.Clone:
                            name = "Rex Clone";
                            armorRegen = 1f;
                            armorRestore = 2f;
                            armored = true;
                            armorHealthMax = 180;
                            boss = true;
                            armorKnockback = 1.33f;
                            armorRestore = 0.45f;
                            armorRegen = 0.05f;
                            speed = 15f;
                            health = 800f;
                            attackSpark = (int)JobList.BigHit;
                            moveRate = 1.4f;
                            palette = 0;
                            independent = true;
                            colorPal = 41;
                            chargeTime = 0;
                            jobFrame = 0;
                            ignorePinata = true;
                            break;
                        case (int)WilderBossList.Copy:
                            name = "Rex Shadow";
                            armorRegen = 0;
                            armorRestore = 0;
                            armorHealthMax = 0;
                            boss = true;
                            armored = false;
                            armorKnockback = 1.33f;
                            armorRestore = 0;
                            armorRegen = 0;
                            speed = 50f;
                            health = 50f;
                            attackSpark = (int)JobList.BigHit;
                            moveRate = 1.4f;
                            palette = 0;
                            independent = true;
                            colorPal = 40;
                            chargeTime = 0;
                            jobFrame = 0;
                            ignorePinata = true;
                            break;
                        case (int)WilderBossList.Spectre:
                            name = "Rex Ghost";
                            armorRegen = 0;
                            armorRestore = 0;
                            armorHealthMax = 0;
                            boss = true;
                            armored = false;
                            armorKnockback = 1.33f;
                            armorRestore = 0;
                            armorRegen = 0;
                            // Rex Ghost has the highest speed among the WilderBoss subtypes and
                            // the lowest health. As a ghost it would be skipped by zone scaling,
                            // though its boss flag already exempts it.
                            speed = 100f;
                            health = 20f;
                            attackSpark = (int)JobList.BigHit;
                            moveRate = 1.4f;
                            palette = 0;
                            independent = true;
                            colorPal = 69;
                            chargeTime = 0;
                            jobFrame = 0;
                            ignorePinata = true;
                            ghost = true;
                            strength = 0.4f;
                            break;
                    }
                    break;
                case (int)ObjectList.Wild11:
                    projectile = true;
                    attackSpark = (int)JobList.BigHit;
                    currentAction = (int)EnemyList.wild11;
                    health = 1;
                    break;
                case (int)ObjectList.CopyProjectileBase:

                    // CopyProjectileBase is armored and independent but does not set projectile,
                    // so it is scored like a normal object. AmbitProjectile has the same stats but
                    // sets projectile.
                    armored = true;
                    armorHealthMax = 400;
                    boss = false;
                    armorKnockback = 1.33f;
                    armorRestore = 0.7f;
                    armorRegen = 0.1f;
                    speed = 15f;
                    health = 400f;
                    palette = 0;
                    independent = true;
                    currentAction = (int)EnemyList.copyProjectileBase;
                    chargeTime = 0;
                    jobFrame = 0;
                    armorReduction = 1f;
                    break;

                case (int)ObjectList.AmbitProjectile:

                    armored = true;
                    armorHealthMax = 400;
                    boss = false;
                    armorKnockback = 1.33f;
                    armorRestore = 0.7f;
                    armorRegen = 0.1f;
                    speed = 15f;
                    health = 400f;
                    palette = 0;
                    independent = false;
                    currentAction = (int)EnemyList.ambitProjectile;
                    chargeTime = 0;
                    jobFrame = 0;
                    armorReduction = 1f;
                    projectile = true;

                    break;
                case (int)ObjectList.EnergyChargeWild:

                    armored = false;
                    boss = false;
                    
                    speed = 15f;
                    // EnergyChargeWild is unarmored with health 10000 and is a projectile.
                    health = 10000f;
                    palette = 0;
                    independent = false;
                    currentAction = (int)EnemyList.finalSpark;
                    chargeTime = 0;
                    jobFrame = 0;
                    armorReduction = 1f;
                    projectile = true;

                    break;
                case (int)ObjectList.AmbitProjectile2:

                    armored = true;
                    // AmbitProjectile2 is a weaker version of AmbitProjectile, with 30 health and
                    // 30 armor.
                    armorHealthMax = 30;
                    boss = false;
                    armorKnockback = 1.33f;
                    armorRestore = 0.7f;
                    armorRegen = 0.1f;
                    speed = 15f;
                    health = 30f;
                    palette = 0;
                    independent = false;
                    currentAction = (int)EnemyList.ambitProjectile2;
                    chargeTime = 0;
                    jobFrame = 0;
                    armorReduction = 1f;
                    projectile = true;

                    break;

                case (int)ObjectList.Visual2:
                    // Visual2 uses the pickup action with health 200 and counts as a projectile.
                    currentAction = (int)EnemyList.pickup;
                    health = 200;

                    jobFrame = 0;
                    projectile = true;

                    break;
                case (int)ObjectList.Visual3:
                    // Autumn Shade is a ghost with tiny health and armor. It cannot cancel and
                    // ignores pinata.
                    name = "Autumn Shade";
                    armored = true;
                    armorHealthMax = 10f;
                    boss = false;
                    armorKnockback = 1.33f;
                    armorRestore = 0;
                    armorRegen = 0;
                    speed = 7f;
                    health = 10f;
                    palette = 0;
                    independent = true;
                    currentAction = (int)EnemyList.anxiousProjectile;
                    chargeTime = 0;
                    jobFrame = 0;
                    currentJob = 0;
                    armorReduction = 1f;
                    canCancel = false;
                    ignorePinata = true;
                    ghost = true;
                    break;
                case (int)ObjectList.SlamBoss:
                    // SlamBoss shares Slam's base stats but flags boss, plays no equip cue and has
                    // its own subtype values. Subtypes without a case keep the base stats.
                    moveRate = 1;
                    independent = true;
                    palette = 2;
                    health = 5000f;

                    armorHealthMax = 200f;
                    armorRegen = 0.2f;
                    armorRestore = 2f;
                    armored = true;
                    armorReduction = 0.2f;
                    armorKnockback = 1.33f;
                    strength = 1f;
                    speed = 19;
                    colorPal = 0;
                    boss = true;

                    switch (subType)
                    {
                        case (int)EquipmentList.Pure:
                            speed = 19;
                            strength = 1f;
                            palette = 1;
                            health = 1200;
                            moveRate = 1.2f;

                            armorReduction = 0.4f;
                            armorHealthMax = 300;
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            colorPal = 1;
                            break;
                        case (int)EquipmentList.Adamant:
                            strength = 1f;
                            speed = 25;
                            palette = 0;
                            health = 1200;
                            armorHealthMax = 250;
                            moveRate = 1.2f;
                            armorRestore = 2.7f;
                            colorPal = 0;
                            break;
                    }
                    break;
                case (int)ObjectList.Marker:
                    health = 1;
                    // Markers and spawners are forced onto team 0 and carry health 1.
                    invisible = true;
                    armored = false;
                    team = 0;
                    break;
                case (int)ObjectList.Spawner:
                    invincible = true;
                    wisp = true;
                    health = 1;
                    team = 0;
                    armored = false;
                    break;
                case (int)ObjectList.Wisp:
                    wisp = true;
                    invincible = true;
                    break;
                case (int)ObjectList.HazardZone:
                    wisp = true;
                    invincible = true;
                    // HazardZone is the only case that sets the hazard flag.
                    hazard = true;
                    currentAction = (int)EnemyList.hazardZone;
                    break;
                case (int)ObjectList.Effect1:
                    wisp = true;
                    ethereal = true;
                    invincible = true;
                    currentAction = (int)EnemyList.effect1;
                    ignoreCamera = true;
                    independent = false;
                    health = 10;
                    projectile = true;
                    // Effects set AI to None after the AI-based target choice above has already
                    // run. The scaling checks after the switch see AIList.None instead.
                    AI = (int)AIList.None;
                    break;
                case (int)ObjectList.Effect2:
                    wisp = true;
                    ethereal = true;
                    invincible = true;
                    currentAction = (int)EnemyList.effect2;
                    ignoreCamera = true;
                    independent = false;
                    health = 10;
                    projectile = true;
                    AI = (int)AIList.None;
                    break;
                case (int)ObjectList.Effect3:
                    wisp = true;
                    ethereal = true;
                    invincible = true;
                    currentAction = (int)EnemyList.effect3;
                    ignoreCamera = true;
                    independent = false;
                    health = 10;
                    projectile = true;
                    AI = (int)AIList.None;
                    break;
                case (int)ObjectList.Effect4:
                    wisp = true;
                    ethereal = true;
                    invincible = true;
                    currentAction = (int)EnemyList.effect4;
                    ignoreCamera = true;
                    independent = false;
                    health = 10;
                    projectile = true;
                    AI = (int)AIList.None;
                    // Effect4 uses subType as its target index. Unless subType is -1, the fallback
                    // after the switch leaves it unchanged.
                    attackTarget = subType;
                    break;
                case (int)ObjectList.Valkyrie:
                    // Valkyrie sets an armored base of health 1000, armor 350 and speed 30, plays
                    // its equip cue, and lets each equipment subtype override the values.
                    moveRate = 1;
                    independent = true;
                    palette = 2;
                    health = 1000f;

                    armorHealthMax = 350f;
                    armorRegen = 0.2f;
                    armorRestore = 2f;
                    armored = true;
                    armorReduction = 0.2f;
                    armorKnockback = 1.33f;
                    strength = 1.5f;
                    speed = 30;
                    Audio.PlayCue("valkquip");


                    switch (subType)
                    {
                        case (int)ValkyrieEquipmentList.Vulcan:
                            speed = 20;
                            strength = 1f;
                            palette = 1;
                            health = 900;
                            moveRate = 1.2f;

                            armorReduction = 0.4f;
                            armorHealthMax = 500;
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            palette = 1;
                            colorPal = -1;
                            name = "Valkyrie";
                            break;
                        case (int)ValkyrieEquipmentList.Aerobull:
                            speed = 30;
                            strength = 1f;
                            palette = 1;
                            health = 80;
                            moveRate = 1.2f;

                            armorReduction = 0.4f;
                            armorHealthMax = 65;
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            palette = 1;
                            colorPal = 66;
                            name = "Narwhal";
                            // Adds a random multiple of 100 to a chargeTime that starts at 0. A
                            // roll of 3 gives 300.
                            chargeTime += Rand.GetRandomInt(0, 5) * 100;
                            scale = new Vector2(0.95f, 0.95f);
                            break;
                        case (int)ValkyrieEquipmentList.Flyhorn:
                            speed = 30;
                            strength = 1f;
                            palette = 1;
                            health = 200;
                            moveRate = 1.2f;

                            armorReduction = 0.4f;
                            armorHealthMax = 30;
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            palette = 1;
                            colorPal = 68;
                            name = "Unicorn";
                            chargeTime += Rand.GetRandomInt(0, 5) * 100;
                            scale = new Vector2(0.95f, 0.95f);
                            break;
                        case (int)ValkyrieEquipmentList.Phantom:
                            // Phanto has speed 500 and ends with armorReduction 1.
                            speed = 500;
                            strength = 1f;
                            palette = 1;
                            health = 750;
                            moveRate = 1.2f;

                            armorReduction = 0.4f;
                            armorHealthMax = 700; 
                            armorRegen = 0.05f;
                            armorKnockback = 1.34f;
                            palette = 1;
                            colorPal = 67;
                            armorReduction = 1;
                            name = "Phanto";
                            scale = new Vector2(1.1f, 1.1f);
                            break;

                    }
                    break;
            }

            // GetObject runs once every type-specific field is set but before difficulty scaling.
            // Any health or speed it reads is still unscaled.
            GetObject();

            // Objects still without a target after the switch target themselves.
            if (attackTarget == -1) attackTarget = index;

            // Only non-BossEnemy objects whose AI is above AIList.Player1 turn to face their
            // target and take the enemy health multiplier.
            if (actorType != (int)ObjectList.BossEnemy && AI > (int)AIList.Player1)
            {
                FaceTarget();

                // Health and armor maximum take the same factor. If DifficultyEnemyHealth were
                // 1.5, a 200-health rabbit would have 300.
                health *= DifficultyEnemyHealth;
                armorHealthMax *= DifficultyEnemyHealth;
            }

            // Boss speed and boss armor are scaled for any object flagged as boss, whatever its
            // AI. For a boss that also passed the check above, armorHealthMax is multiplied by
            // both factors.
            if (boss)
            {
                speed *= DifficultyBossSpeed;
                armorHealthMax *= difficultyBossArmor;
            }

            // Bosses, ghosts, BossEnemy and objects whose AI is not above AIList.Player1 are
            // skipped. Continuing the example, 300 health in zone 10 becomes 300 × 1.1 = 330.
            if (actorType != (int)ObjectList.BossEnemy && AI > (int)AIList.Player1 && !boss && !ghost)
            {
                health *= 1 + (Game1.currentZone / 100f); //All enemies scale with difficulty by 1% per zone
                armorHealthMax *= 1 + (Game1.currentZone / 100f); //All enemies scale with difficulty by 1% per zone
            }

            // The maxima are taken only after all scaling, so the object starts at full scaled
            // health and armor. Any armorHealth assigned inside the switch is replaced here.
            maxHealth = health;
            armorHealth = armorHealthMax;

            // palette is set to 0 after GetObject has run. Values the switch gave palette are
            // therefore visible only to code that runs before this line.
            palette = 0;

            // Every projectile is kept out of scoring, whatever its case set for ignoreScore.
            if (projectile) ignoreScore = true;

            // BuildScoreBase runs last, so it sees the final scaled health, boss flag and
            // ignoreScore.
            BuildScoreBase();
        }
    }
}
