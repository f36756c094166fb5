/*
 * Per-frame routines for a dog-style fighter and related effects, driven by counters. Attack
 * actions use curActionFrame: frame 0 sets up hit data, later frames open and close hit windows or
 * spawn objects, and a final frame zeroes currentAction and curActionFrame. AI jobs use jobFrame
 * to write synthetic input (currentInput pairs, holdX/holdY/holdR, stick values) and end by
 * zeroing currentJob and jobFrame. After-images copy an owner's pose, then fade their flash and
 * tint each frame until they expire. storedVelocity is shared scratch space, holding a velocity in
 * some routines and a spawn position in others.
 */
using System;
using System.Reflection.Emit;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
namespace Aces_Wild_Proto
{
partial class GameObject
    {

/// <summary>
/// Runs one frame of a teleport toward a point 200 units off the attack target on Y. Frame 0 makes
/// the object invincible, invisible and ethereal, calls Poof and plays a quip chosen by subType.
/// Frame 10 zeroes velocity, restores those flags, poofs again and clears the action.
/// </summary>
public void NinjaVanish()
	{
		acting = true;
       currentAction = 66;
       canCancel = false;
       // The goal is recomputed on every call, so it follows a target that keeps moving.
       attackPosition = Game1.GetActorPosition(attackTarget);
       attackPosition.Y = attackPosition.Y - 200;
       // The pull is skipped on frame 0. It adds 5% of the remaining gap to velocity rather than
       // replacing it, so it builds up. Example: 100 units short on X adds 5 to velocity.X that
       // frame.
       if (curActionFrame > 0)
       {
       velocity += (attackPosition - position) * 0.05f;
       }
       if (curActionFrame == 0)
       {
       invincible = true;
       invisible = true;
       ethereal = true;
       Poof();

       if (subType == 0 || subType == 11) { Audio.PlayCue("ninja2quip"); }
       if (subType == 1 || subType == 4 || subType ==5 ) { Audio.PlayCue("ninja1quip"); }
       }
       // Frame 10 ends the move. Both counters and all visibility and collision flags go back to
       // their idle values.
       if (curActionFrame == 10)
       {
       velocity.X = 0;
       velocity.Y = 0;
       invincible = false;
       Poof();
       hitConfirm = false;
       canCancel = false;
       acting = false;
       curActionFrame = 0;
       currentAction = 0;
       invisible = false;
       ethereal = false;
       } 
	}

public void DogBarkSFX()
	{
		int randomBark = Rand.GetRandomInt(0, 4);
        switch (randomBark) {
        case 0: break;
        case 1: break;
        case 2: break;
        case 3: break;
        }
	}

/// <summary>
/// Runs a dash attack. Before frame 17, velocity is rebuilt each frame from storedVelocity (×1.2
/// before frame 8, ×0.9 after), the sprite is rotated along the path, and NewImage(10) is called.
/// From frame 17 only velocity.X is set (×0.8) and rotation eases toward 0. Holding X at frame 15
/// replays frames 8–15.
/// </summary>
public void DogDash()
	{

       int c;
       // The loop spawns 15 − curActionFrame sparks of type 112. The burst thins from 15 sparks on
       // frame 0 to 8 on frame 7.
       if (curActionFrame < 8)
       {
       for (c = curActionFrame; c < 15; c += 1) 
       {
       NewSpark(112);
       }
       }
          
       if (curActionFrame >= 17)
       {
       velocity.X = (storedVelocity.X * 0.8f);
       // Each frame keeps 70% of the angle, so a tilt of 1.0 becomes 0.7, then 0.49.
       rotation = (rotation * 0.7f);
       }
       else
       {
       if (curActionFrame < 8)
       {
       velocity = (storedVelocity * 1.2f);
       }
       else
       {
       velocity = (storedVelocity * 0.9f);
       }
       // Heading from velocity: acos(-vy/|v|) measures from straight up, then is shifted by a
       // quarter turn and mirrored for leftward travel so the sprite points along its path. A zero
       // velocity, which can happen when the stick was neutral at frame 0, leaves the sprite
       // unrotated.
       rotation = (velocity == Vector2.Zero) ? (float)Math.PI / 2.0f : (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
       if (velocity.X < 0)
       {
       rotation = -rotation;
       rotation += (float)Math.PI / 2.0f;
       }
       else
       {
       // Example: velocity (29, 0) gives acos(0) = π/2, minus π/2 = 0. Level rightward travel
       // therefore draws the sprite unrotated.
       rotation -= (float)Math.PI / 2.0f;
       }
       NewImage(10);
       
       }

       // Facing follows velocity every frame, and zero horizontal velocity counts as left. On
       // frame 0, case 0 below then overrides this from the stick.
       if (velocity.X > 0)
       {
       facingLeft = false;
       }
       else
       {
       facingLeft = true;
       }

       // This switch runs after the movement code. The storedVelocity written in case 0 therefore
       // drives motion from frame 1 onward.
       switch (curActionFrame) {
       case 0:
       hitPause = 0;
       canCancel = false;
       attackSpark = 1;
       attackSound = 3;
       NewRegistry();
       acting = true;
       currentAction = 113;
       if (subType >= 4 )
       {
       currentAnimation = 327;
       }
       else
       {
       currentAnimation = 302;
       }
       currentFrame = 0;
       attackStun = 30;
       attackDamage = 30;
       ignoreFriction = false;
       attackBounce = true;
       attackSlam = false;
       attackHoming = false;
       spinAttack = true;
       highAttack = false;
       powerAttack = true;
       hitActive = false;
       attackPower.X = 3;
       attackPower.Y = -7;
       hitQuantity = 1;
       acting = true;
       ignoreGravity = true;
       // Together these two tests cover every stick value, and a neutral stick (0) faces left.
       if (leftStickX > 0)
       {
       facingLeft = false;
       }
       if (leftStickX <= 0)
       {
       facingLeft = true;
       }
       ignoreTerminal = true;
       // Stick Y is negated because XNA thumbsticks report up as positive, while screen Y grows
       // downward. Example: stick (1, 0.5) gives storedVelocity (29, −14.5), so frames 1–7 move at
       // (34.8, −17.4).
       storedVelocity.X = leftStickX;
       storedVelocity.Y = -leftStickY;
       storedVelocity = storedVelocity * 29;
       break;
		case 1:
       Audio.PlayCue("dogattack");
       break;
	   case 3:
       hitActive = true;
       break;
	   case 8:
       hitActive = true;
       break;
       // Holding X rewinds both counters to 8. The faster-than-stored phase stays over, but frames
       // 8–15 repeat at ×0.9 and case 8 re-arms the hitbox.
       case 15:
       if (holdX)
	   {
	   curActionFrame = 8;
	   currentFrame = 8;
	   }
       break;
       // Frame 18 closes the hit window, restores gravity and allows cancelling. From here the
       // dash coasts on the decaying X velocity.
       case 18:
       hitActive = false;
       ignoreGravity = false;
       canCancel = true;
       break;
       case 24:
       DampenAscent();
       break;
	   case 60:
       currentAction = 0;
       curActionFrame = 0;
       canCancel = true;
       break;
	   }    
	}

/// <summary>
/// Maps subType to a preset for the eight-argument SetAfterImage: start flash and per-frame flash
/// change, start tint and per-frame tint change, and lifetime in frames. A subType with no case
/// leaves the object as it was.
/// </summary>
public void GetImageType()
	{
       switch (subType) {
       default: break;
       case 0://black
                SetAfterImage(owner, new Color(0, 0, 0, 0), new Vector4(0, 0, 0, 0),
            new Color(200, 200, 200, 200), new Vector4(-10, -10, -10, -10),
            20, colorPal, zLayer);
            break;
       // Tint channels start at 200 and fall by 15 per frame. They reach 0 on the 14th update, and
       // the all-zero colour ends the image before its 20-frame lifetime.
       case 1://blue
                SetAfterImage(owner, new Color(0, 255, 255, 255), new Vector4(20, -25, -10, 0),
            new Color(200, 200, 200, 200), new Vector4(-15, -15, -15, -15),
            20, colorPal, zLayer);
            break;
       case 2://red
                SetAfterImage(owner, new Color(255, 0, 0, 255), new Vector4(-30, 0, 0, 0),
            new Color(110, 110, 110, 110), new Vector4(-10, -10, -10, -10),
            15, colorPal, zLayer);
            break;
       case 3://yellow           
                SetAfterImage(owner, new Color(255, 235, 20, 255), new Vector4(0, -22, 5, 0),
            new Color(255, 255, 255, 255), new Vector4(-15, -15, -15, -15),
            20, colorPal, zLayer);
            break;
       // Worked with a POW of 50: green = clamp(80 + 100) = 180, each tint channel = 1 × 150 =
       // 150, and lifetime = 50 frames. A POW of 0 gives a lifetime of 0, so the image expires on
       // its first update.
       case 4://orange overcharge   
                SetAfterImage(owner, new Color(255, (int)(byte)MathHelper.Clamp((80 + Game1.GetActorWildPlusPOW(owner) * 2), 0, 255), 20, 255), new Vector4(0, -15, 5, 0),
            new Color(1, 1, 1, 1) * MathHelper.Clamp(Game1.GetActorWildPlusPOW(owner) * 3, 0, 255), new Vector4(-15, -15, -15, -15),
            (int)(Game1.GetActorWildPlusPOW(owner) * 1), colorPal, zLayer);
            break;
       case 5://pink           
                SetAfterImage(owner, new Color(255, 0, 60, 255), new Vector4(-15, 0, -10, 0),
            new Color(255, 255, 255, 255), new Vector4(-15, -15, -15, -15),
            20, colorPal, zLayer);
            break;
       // Red has no fade rate and stays at 255, so the tint never reaches all zero. This image
       // ends only by its 60-frame lifetime.
       case 6://white dodge fading        
                SetAfterImage(owner, new Color(0, 0, 0, 0), new Vector4(0, 0, 0, 0),
            new Color(255, 255, 255, 255), new Vector4(0, -4, -4, -4),
            60, colorPal, zLayer);
            break;
       case 7://purple dodge           
                SetAfterImage(owner, new Color(100, 20, 255, 255), new Vector4(-10, -1, -12, 0),
            new Color(255, 255, 255, 255), new Vector4(-10, -10, -10, -10),
            20, colorPal, zLayer);
            break;
       case 8://orange dash          
                SetAfterImage(owner, new Color(255, (int)(byte)MathHelper.Clamp((80 + Game1.GetActorWildPlusPOW(owner) * 2), 0, 255), 20, 255), new Vector4(0, -15, 5, 0),
            new Color(1, 1, 1, 1) * MathHelper.Clamp(Game1.GetActorWildPlusPOW(owner) * 3, 0, 255), new Vector4(-15, -15, -15, -15),
            (int)(Game1.GetActorWildPlusPOW(owner) * 1), colorPal, zLayer);
            break;
       // The tint would need 5 updates to fall from 240 to 0. The 4-frame lifetime ends the image
       // first.
       case 9://ninja vanish        
                SetAfterImage(owner, new Color(0, 255, 255, 255), new Vector4(0, -60, 0, 0),
            new Color(240, 240, 240, 240), new Vector4(-50, -50, -50, -50),
            4, colorPal, zLayer);
            break;
       case 10://sword hit        
                SetAfterImage(owner, new Color(255, 150, 0, 255), new Vector4(0, -10, 0, 0),
            new Color(250, 250, 250, 250), new Vector4(-16, -16, -16, -16),
            15, colorPal, zLayer);
            break;
       case 11://sword hit x
                SetAfterImage(owner, new Color(0, 255, 180, 255), new Vector4(0, -8, 0, 0),
            new Color(250, 250, 250, 250), new Vector4(-16, -16, -16, -16),
            15, colorPal, zLayer);
            break;
       case 12://sword hit y
                SetAfterImage(owner, new Color(15, 210, 255, 255), new Vector4(-1, -14, 0, 0),
            new Color(250, 250, 250, 250), new Vector4(-16, -16, -16, -16),
            15, colorPal, zLayer);
            break;
       case 13: //sword hit b
                SetAfterImage(owner, new Color(0, 0, 0, 255), new Vector4(2, 0, 3, 0),
            new Color(250, 250, 250, 250), new Vector4(-16, -16, -16, -16),
            15, colorPal, zLayer);
            break;
       // This preset passes palette −1 instead of the object's own colorPal.
       case 14://wild assault ainm        
                SetAfterImage(owner, new Color(255, 100, 50, 255), new Vector4(-30, -33, 40, 0),
            new Color (180, 180, 180, 180), new Vector4(-60, -60, -60, -60),
            3, -1, zLayer);
            break;
       case 15://ninja poof pink              
                SetAfterImage(owner, new Color(0, 0, 5, 255), new Vector4(0, 0, 6, 0),
            new Color(240, 240, 240, 240), new Vector4(-16, -16, -16, -16),
            15, colorPal, zLayer);
            break;
       case 16://red overcharge   
                SetAfterImage(owner, new Color((int)(byte)MathHelper.Clamp((80 + Game1.GetActorWildPlusPOW(owner) * 2), 0, 255), 0, 20, 255), new Vector4(-15, 0, 5, 0),
            new Color(1, 1, 1, 1) * MathHelper.Clamp(Game1.GetActorWildPlusPOW(owner) * 3, 0, 255), new Vector4(-15, -15, -15, -15),
            (int)(Game1.GetActorWildPlusPOW(owner) * 1), colorPal, zLayer);
            break;
       case 17://blue overcharge   
                SetAfterImage(owner, new Color(0, (int)(byte)MathHelper.Clamp((80 + Game1.GetActorWildPlusPOW(owner) * 2), 255, 255), 255, 255), new Vector4(0, -15, 0, 0),
            new Color(1, 1, 1, 1) * MathHelper.Clamp(Game1.GetActorWildPlusPOW(owner) * 3, 0, 255), new Vector4(-15, -15, -15, -15),
            (int)(Game1.GetActorWildPlusPOW(owner) * 1), colorPal, zLayer);
            break;
       }
	}


/// <summary>
/// Configures an after-image from raw values and then applies the subType preset. owner, subType
/// and colorPal must be set before GetImageType, because it switches on subType and passes owner
/// and colorPal on. Any matching preset calls the other overload, which replaces zLayer with the
/// owner's layer × 0.8. Rotation and index are not touched by that overload, so they survive.
/// </summary>
public void SetAfterImage( int _owner, int _subType, int _palette, float _zLayer, float _rot, int _index )
	{
       rotation = _rot;
       owner = _owner;
       zLayer = _zLayer - 0.001f;
       subType = _subType;
       colorPal = _palette;
       ignoreCamera = true;
       index = _index;
       GetImageType();
	}

public void SetHitstun( int _stun )
	{
       hitStun = _stun;
	}

public void SetBounce( bool _bounce )
	{
       hitBounce = _bounce;
	}

public void SetSmashed( bool _smashed )
	{
       smashed = _smashed;
	}

/// <summary>
/// Snapshots the owner's animation, frame, position, facing and scale, so the image shows the pose
/// as it was at spawn. curActionFrame is reused as the remaining lifetime, which UpdateAfterImage
/// counts down. actorType 78 is the value that UpdateAfterImage replaces with −1 on expiry.
/// </summary>
public void SetAfterImage( int _owner, Color _flash, Vector4 _fRate, Color _color, Vector4 _cRate, int _length, int _palette, float _zLayer )
	{
       owner = _owner;
       zLayer = Game1.GetActorZLayer( owner ) * 0.8f;
       actorType = 78;
       invincible = true;
       wisp = true;
       ethereal = true;
       hitActive = false;
       currentAnimation = Game1.GetActorAnimation( owner );
       currentFrame = Game1.GetActorAniFrame( owner );
       position = Game1.GetActorPosition( owner );
       facingLeft = Game1.GetActorFacing( owner );
       Flash( _flash, _fRate );
       color = _color;
       colorRate = _cRate;
       curActionFrame = _length;
       colorPal = _palette;
       AI = -1;
       team = 0;
       ignoreCamera = true;
       scale = Game1.GetActorScale( owner );
	}


/// <summary>
/// Each channel is clamped to 0–255 before the byte cast, so a fade stops at the limits instead of
/// wrapping. Example: R = 10 with rate −15 gives −5, which clamps to 0.
/// </summary>
public void UpdateColor()
	{
       color.R = (byte)MathHelper.Clamp(color.R + colorRate.X, 0, 255);
       color.G = (byte)MathHelper.Clamp(color.G + colorRate.Y, 0, 255);
       color.B = (byte)MathHelper.Clamp(color.B + colorRate.Z, 0, 255);
       color.A = (byte)MathHelper.Clamp(color.A + colorRate.W, 0, 255);
	}
    
/// <summary>
/// Applies the same clamped per-frame stepping to flash, using flashRate.
/// </summary>
public void UpdateFlash() 
	{

       flash.R = (byte)MathHelper.Clamp(flash.R + flashRate.X, 0, 255);
       flash.G = (byte)MathHelper.Clamp(flash.G + flashRate.Y, 0, 255);
       flash.B = (byte)MathHelper.Clamp(flash.B + flashRate.Z, 0, 255);
       flash.A = (byte)MathHelper.Clamp(flash.A + flashRate.W, 0, 255);
	}

/// <summary>
/// Advances an after-image by one frame. zLayer shrinks by 10% per frame (0.5, 0.45, 0.405…). The
/// image is retired by setting actorType to −1 when its lifetime runs out, when Game1.specialKO is
/// set, or when its tint reaches fully transparent black.
/// </summary>
public void UpdateAfterImage() 
	{
       UpdateFlash();
       UpdateColor();
       curActionFrame -= 1;
       collision = false;
       zLayer = zLayer * 0.9f;
       if (curActionFrame <= 0 || Game1.specialKO == true || color == new Color(0, 0, 0, 0))
       {
       actorType = -1;
       }
	}

/// <summary>
/// Scripts a tackle as an AI job using jobFrame. Frames 2–41 hold R, face the target and call
/// GetAssaultImage. Frame 42 aims the stick and switches the input pair. X is then held for frames
/// 43–49, or 43–57 for subType 0; that is the flag DogDash checks at its frame 15 to extend the
/// dash. Frame 42 itself falls in neither window.
/// </summary>
public void DogTackle()
	{
       if (jobFrame > 1 && jobFrame < 42)
       {
       holdR = true;
       FaceTarget();
       Game1.GetAssaultImage( index, 0 );
       }
       if (jobFrame > 42 && jobFrame < 50)
       {
       holdX = true;
       }
       if (subType == 0)
       {
       if (jobFrame > 42 && jobFrame < 58)
       {
       holdX = true;
       }
       }

       switch (jobFrame) 
       {
       case 1:
       currentInput.X = 7;
       currentInput.Y = 6;
       break;
       case 42:
       currentInput.X = 1;
       currentInput.Y = 6;
       StickTarget();
       // Stick Y is flipped and scaled, then nudged by 0.14. Example: 0.5 becomes −0.45 + 0.14 =
       // −0.31.
       leftStickY = leftStickY * 0.9f * -1;
       if (subType != 0)
       {
       leftStickX = leftStickX * 0.8f;
       }
       leftStickY = leftStickY + 0.14f;
       break;
       // The job ends here. For subType 0, chargeTime is also set to 500.
       case 110:
       FaceTarget();
       currentJob = 0;
       jobFrame = 0;
       if (subType == 0)
       {
       chargeTime = 500;
       }
       break;
       }
	}

/// <summary>
/// Scripts a bite approach. While jobFrame is under 32, velocity.X gains 0.9 × storedVelocity.X
/// every frame; with the stick fully right that adds 0.9 per frame. storedVelocity.X holds the
/// stick X captured on frame 1. Frames 31–69 hold R and track the target.
/// </summary>
public void DogBiting()
	{
          if (jobFrame < 32)
          {
          velocity.X += storedVelocity.X * 0.9f;
          }
          if (jobFrame > 30 && jobFrame < 70)
          {
          holdR = true;
          FaceTarget();
          }
          if (jobFrame < 70)
          {
          Game1.GetAssaultImage( index, 0 );
          }

          switch (jobFrame)
          {
          case 1:
          FaceTarget();
          currentInput.X = 4;
          // This adds 8% of the horizontal gap once. Example: a target 200 units to the right adds
          // 16 to velocity.X.
          velocity.X += (Game1.GetActorPosition( attackTarget ).X - position.X) * 0.08f;
          StickTarget();
          storedVelocity.X = leftStickX;
          break;
          case 4:
          velocity.Y *= 0.7f;
          break;
          case 30: ;  
          currentInput.X = 7;
          currentInput.Y = 6;
          // Restores the stick X captured on frame 1. The aim used from here is the one chosen at
          // the start, not a fresh one.
          leftStickX = storedVelocity.X; 
          break;
          case 70:
          currentInput.X = 2;
          currentInput.Y = 6;
          break;
          case 130:
          currentJob = 0;
          jobFrame = 0;
          break;
          }
	}

/// <summary>
/// Each frame refreshes the target and its distance, keeps 94% of velocity.X (10 becomes 9.4) and
/// steers the stick. The job ends once the target is within 120 units or after 180 frames,
/// whichever comes first.
/// </summary>
private void DogRunBite()
	{
       attackTarget = Game1.GetAttackTarget();
       GetTargetDistance();

       velocity.X = (velocity.X * 0.94f);
       if ( targetDistance < 120 || jobFrame > 180 )
       {
       FaceTarget();
       StickTarget();
       currentInput.X = 2;
       currentInput.Y = 6;
       jobFrame = 0;
       currentJob = 0;
       }
       else
       {
       StickTarget();
       }
	}

/// <summary>
/// Frames 1–74 hold Y and R while the stick tracks the target. At frame 90 the job ends, and
/// chargeTime becomes a random value from Rand.GetRandomInt(0, 50) multiplied by 10.
/// </summary>
private void DogBurrowingIntro()
	{
       if (jobFrame > 0 && jobFrame < 75)
       {
       holdY = true;
       StickTarget();
       holdR = true;
       }
       switch (jobFrame)
       {
       case 1:
       currentInput.X = 2;
       currentInput.Y = 8;
       break;
       case 90:
       jobFrame = 0;
       currentJob = 0;
       chargeTime = Rand.GetRandomInt(0, 50) * 10;
       break;
       }
	}

/// <summary>
/// Calls StickPosition every frame. Frame 1 sets attackPosition to the centre of
/// Game1.currentBounds, frame 5 adds an upward kick of 8, frame 40 switches the input pair, and
/// frame 190 ends the job.
/// </summary>
public void BarkleyPee()
	{
          StickPosition();

          switch (jobFrame)
          {
          case 1:
          attackPosition = new Vector2(Game1.currentBounds.Center.X, Game1.currentBounds.Center.Y);
          currentInput.X = 4;
          break;
          case 5:
          velocity.Y -= 8;
          break;
          case 40:
          currentInput.X = 3;
          currentInput.Y = 5;
          break;
          case 190:
          currentJob = 0;
          jobFrame = 0;
          break;
          }

	}

/// <summary>
/// Forces facing left on every frame. Frames 1–74 hold Y and R, and the job ends at 140.
/// </summary>
private void BarkleyIntro()
	{
       facingLeft = true;

       if (jobFrame > 0 && jobFrame < 75)
       {
       holdY = true;
       holdR = true;
       }
       switch (jobFrame)
       {
       case 1:
       currentInput.X = 2;
       currentInput.Y = 8;
       break;
       case 140:
       jobFrame = 0;
       currentJob = 0;
       break;
       }
	}

/// <summary>
/// Scripts a burrow attack. It jumps on frame 4, stalls at frame 50 until landing, then continues.
/// subType below 4 skips from 54 to 100. Y is held and the stick tracks the target over 53–160, R
/// is held above 100, and the job ends at 230.
/// </summary>
private void DogBurrowing()
	{
       if (jobFrame < 16)
       {
       StickTarget();
       }
       if (jobFrame > 52 && jobFrame < 161)
       {
       holdY = true;
       StickTarget();
       }
       if (jobFrame > 100)
       {
       holdR = true;
       }
       if (jobFrame > 160)
       {
       holdY = false;
       }
       if (jobFrame < 54)
       {
       Game1.GetAssaultImage( index, 0 );
       }
       switch (jobFrame)
       {
       case 1:
       canCancel = true;
       currentInput.X = 4;
       currentInput.Y = 5;
       break;
       case 4:
       velocity.Y -= 10;
       break;
       case 50:
       currentInput.X = 1;
       currentInput.Y = 6;
       break;
       case 54:
       // For subType below 4 this skips frames 55–99. The later Y/R hold and the end at 230 still
       // apply.
       if ( subType < 4)
       {
       jobFrame = 100;
       }
       break;
       case 230:
       currentJob = 0;
       jobFrame = 0;
       break;
       }

       // Only frame 50 matches. While airborne, jobFrame is stepped back by one and X is held,
       // keeping the job at frame 50 until landing. On landing it calls HeavyLanding and jumps to
       // 53.
       if (jobFrame > 49 && jobFrame < 51)
       {
       if (arial)
       {
       if ( subType < 4 )
       {
       // velocity is pinned to storedVelocity. Then, after the stick is re-aimed with Y forced to
       // −1 and X cut to 40%, the same value is saved back.
       velocity = storedVelocity;
	   StickTarget();
       leftStickY = -1;
       leftStickX = leftStickX * 0.4f; 
       storedVelocity = velocity;
       }
       else
       {
       leftStickX = 0.06f;
       leftStickY = -1;
       }
       jobFrame -= 1;
       holdX = true;
       }
       else
       {
       HeavyLanding();
       canCancel = true;
       currentInput.X = 2;
       currentInput.Y = 8;
       jobFrame = 53;
       }
       }
	}

/// <summary>
/// Scripts the spit attack. Frames 0–39 hold R and call SparkTest(209, 1), and frames below 50 call
/// GetAssaultImage. From frame 50 on, the stick tracks the target scaled by 0.8 with Y flipped (0.5
/// becomes −0.4). The job ends at 88.
/// </summary>
public void DogSpitting()
	{
          if (jobFrame < 40)
          {
          holdR = true;
          SparkTest(209, 1);
          }
          if (jobFrame < 50)
          {
          Game1.GetAssaultImage( index, 0 );
          }
          else
          {
          StickTarget();
          leftStickX = leftStickX * 0.8f;
          leftStickY = leftStickY * -0.8f;
          }
          switch (jobFrame)
          {
          case 1:
          canCancel = true;
          currentInput.X = 7;
          currentInput.Y = 5;
          StickTarget();
          break;
          case 50:
          currentInput.X = 3;
          currentInput.Y = 6;
          break;
          case 88:
          jobFrame = 0;
          currentJob = 0;
          break;
          }
	}

/// <summary>
/// Runs the spit action. Frame 6 spawns three objects and pushes the dog 20 units opposite its
/// facing. subType 0 fires a second volley of two on frame 18. Frame 38 clears the action.
/// </summary>
public void DogSpit()
	{
          switch (curActionFrame)
          {
          case 0:
          hitPause = 15;
          canCancel = false;
          attackSpark = 6;
          attackSound = 6;
          NewRegistry();
          acting = true;
          currentAction = 119;
          if (subType < 4 )
          {
          currentAnimation = 318;
          }
          else
          {
          currentAnimation = 331;
          }

          currentFrame = 0;
          attackStun = 65;
          attackDamage = 10;
          ignoreFriction = false;
          attackBounce = true;
          attackSlam = false;
          attackHoming = false;
          spinAttack = true;
          highAttack = true;
          powerAttack = true;
          hitActive = false;
          attackPower.X = 17;
          attackPower.Y = -4;
          hitQuantity = 1;
          acting = true;
          loopAnimation = false;
          // The ±0.05 dead zone keeps the previous facing when the stick is near centre.
          if (leftStickX > 0.05f)
          {
          facingLeft = false;
          }
          if (leftStickX < -0.05f)
          {
          facingLeft = true;
          }
          break;
          case 6:
          Audio.PlayCue("flame");
          // storedVelocity is borrowed as the spawn point and zeroed afterwards. Example: position
          // (400, 300) facing right spawns at (480, 250), and velocity.X becomes −20.
          storedVelocity = position;
          if ( facingLeft ) 
          {
          storedVelocity.X = (storedVelocity.X - 80);
          velocity.X = 20;
          }
          else 
          {
          storedVelocity.X = (storedVelocity.X + 80);
          velocity.X = -20;
          }
          storedVelocity.Y = (storedVelocity.Y - 50);
          NewSpark( 179 );
          Game1.GetNewObject(47, 0, storedVelocity, team, index, 226, 14, 5, -1);
          Game1.GetNewObject(47, 0, storedVelocity, team, index, 226, 14, 5, -1);
          Game1.GetNewObject(47, 0, storedVelocity, team, index, 226, 14, 5, -1);
          storedVelocity = storedVelocity * 0;
          break;
          case 18:
          if (subType == 0) 
          {
          Audio.PlayCue("flame");
          storedVelocity = position;
          if ( facingLeft ) 
          {
          storedVelocity.X = (storedVelocity.X - 80);
          velocity.X = 20;
          }
          else 
          {
          storedVelocity.X = (storedVelocity.X + 80);
          velocity.X = -20;
          }
          storedVelocity.Y = (storedVelocity.Y - 50);
          NewSpark( 179 );
          Game1.GetNewObject(47, 0, storedVelocity, team, index, 226, 14, 5, -1);
          Game1.GetNewObject(47, 0, storedVelocity, team, index, 226, 14, 5, -1);
          storedVelocity = storedVelocity * 0;
          }
          break;
          case 38: 
          currentAction = 0;
          curActionFrame = 0;
          canCancel = true;
          break;
          }
	}

/// <summary>
/// Runs the bite action. HitCancel(18) is called every frame, and NewRegistry is called on every
/// frame the hitbox is active. The dog steps 5 units at frame 4 and lunges 13 at frame 16. The hit
/// window is frames 17–19 for subType below 4 and 23–25 otherwise. Frame 50 clears the action.
/// </summary>
public void DogBite()
	{
       HitCancel( 18 );
       if ( hitActive )
       {
       NewRegistry();
       }
       switch (curActionFrame)
       {
       case 0:
       hitPause = 4;
       canCancel = false;
       attackSpark = 6;
       attackSound = 6;
       NewRegistry();
       acting = true;
       currentAction = 114;
       if (subType < 4 )
       {
       currentAnimation = 303;
       }
       else
       {
       currentAnimation = 330;
       }
       currentFrame = 0;
       attackStun = 65;
       attackDamage = 10;
       ignoreFriction = false;
       attackBounce = true;
       attackSlam = false;
       attackHoming = false;
       spinAttack = true;
       highAttack = true;
       powerAttack = true;
       hitActive = false;
       attackPower.X = 17;
       attackPower.Y = -4;
       hitQuantity = 1;
       acting = true;
       if (leftStickX > 0.05f)
       {
       facingLeft = false;
       }
       if (leftStickX < -0.05f)
       {
       facingLeft = true;
       }
       break;
       case 4:
       if (facingLeft)
       {
       velocity.X = -5;
       }
       else
       {
       velocity.X = 5;
       }
       break;
       case 16:
       if (facingLeft)
       {
       velocity.X = -13;
       }
       else
       {
       velocity.X = 13;
       }
       break;
       case 17:
       DogBarkSFX();
       if (subType < 4 )
       {
       hitActive = true;
       }
       break;
       case 20:
       if (subType < 4 )
       {
       hitActive = false;
       }
       break;
	   case 23:
       if (subType>3)
       {
       hitActive = true;
       }
       break;
       case 26:
       if (subType>3)
       {
       hitActive = false;
       }
       break;
	   case 50:
       currentAction = 0;
       curActionFrame = 0;
       canCancel = true;
       break;
	   }
	}

/// <summary>
/// Runs the pee action. Frame 0 turns gravity off and cuts velocity.Y to 30%. Frame 70 spawns an
/// object at the dog's position and restores gravity. Frame 82 clears the action.
/// </summary>
public void DogPee()
	{
       // During frames 20–67, currentFrame is decremented every frame and velocity.Y keeps 80% per
       // frame (10, 8, 6.4…). Sparks of type 174 appear only during 28–58.
       if (curActionFrame > 19 && curActionFrame < 68)
       {
       currentFrame -= 1;
       if (curActionFrame > 27 && curActionFrame < 59)
       {
          NewSpark(174);
       }
       velocity.Y = velocity.Y * 0.8f;
       }
       switch (curActionFrame)
       {
       case 0:
       hitPause = 15;
       canCancel = true;
       attackSpark = 6;
       attackSound = 6;
       NewRegistry();
       acting = true;
       currentAction = 118;
       currentAnimation = 309;
       currentFrame = 0;
       attackStun = 65;
       attackDamage = 200;
       ignoreFriction = false;
       attackBounce = true;
       attackSlam = false;
       attackHoming = false;
       spinAttack = true;
       highAttack = true;
       powerAttack = true;
       hitActive = false;
       hitQuantity = 1;
       acting = true;
       if (leftStickX > 0.05f)
       {
       facingLeft = false;
       }
       if (leftStickX < -0.05f)
       {
       facingLeft = true;
       }
       ignoreGravity = true;
       velocity.Y = velocity.Y * 0.3f;
       break;
       case 28:
       Audio.PlayCue("peelaser");
       NewSpark(175);
       break;
       case 70:
       Game1.GetNewObject(48, 0, position, team, index, 227, 14, 5, -1);
       ignoreGravity = false;
       break;
       case 82:
       currentAction = 0;
       curActionFrame = 0;
       canCancel = true;
       break;
       }
	}

/// <summary>
/// Runs the howl action. Frame 0 also clears invincible, wisp and ethereal. At frame 16, holding R
/// rewinds both counters to 8, repeating frames 8–16 for as long as it is held. Frame 37 clears the
/// action.
/// </summary>
public void DogHowl()
	{
	   switch (curActionFrame)
       {
       case 0:
       hitPause = 15;
       canCancel = true;
       attackSpark = 6;
       attackSound = 6;
       NewRegistry();
       acting = true;
       currentAction = 230;
       if (subType < 4 )
       {
       currentAnimation = 310;
       }
       else
       {
       currentAnimation = 336;
       }
       currentFrame = 0;
       attackStun = 65;
       attackDamage = 200;
       ignoreFriction = false;
       attackBounce = true;
       attackSlam = false;
       attackHoming = false;
       spinAttack = true;
       highAttack = true;
       powerAttack = true;
       hitActive = false;
       hitQuantity = 1;
       acting = true;
       if (leftStickX > 0.05f)
       {
       facingLeft = false;
       }
       if (leftStickX < -0.05f)
       {
       facingLeft = true;
       }
       ignoreGravity = false;
       invincible = false;
       wisp = false;
       ethereal = false;
       ignoreGravity = false;
       break;
       case 16:
       if (holdR)
       {
       curActionFrame = 8;
       currentFrame = 8;
       }
       break;
       case 37:
       currentAction = 0;
       curActionFrame = 0;
       break;
       }
	}

}
}
