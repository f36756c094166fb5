/*
 * Static helpers on the game class that let other objects read and change the shared actor,
 * player, spark and map state by index. Most members index straight into the actors or Players
 * arrays, so an index outside the array throws; only a few return a default for a negative index.
 * The spark helpers claim the first hitSparks or bonusSparkles slot whose sparkType is 0, and do
 * nothing when every slot is taken. The texture and sheet lookups map an (index, sub) pair onto
 * the GameObject, HitSparks or Map sheets, and the drive and wild image helpers feed that lookup
 * with a path built from the actor's current animation part. The map, music and key-mapping
 * helpers run the map preview scroller, the stage and arena tracks, and the controller remapping
 * menu.
 */
namespace Aces_Wild_Proto
{	
	using System;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Audio;
	using Microsoft.Xna.Framework.Graphics;
	using Microsoft.Xna.Framework.Input;
	using Style = Microsoft.Xna.Framework.Graphics.SpriteSortMode;
	using Microsoft.DirectX.DirectInput;
	using SpriteSheetRuntime;
	using Aces_Wild_Proto.map;

	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		/// <summary>
		/// Copies one body part of the actor's current animation frame into a free spark slot so it
		/// can be drawn as its own image. The scan stops at the first slot with sparkType 0, and if
		/// every slot is taken nothing is spawned.
		/// </summary>
		public static void GetDriveImage(int _actorIndex, int _part)
		{
			for (int i = 0; i < hitSparks.Length; i++)
			{
				if (hitSparks[i].sparkType == 0)
				{
					hitSparks[i].sparkType = 207; //drive image
					hitSparks[i].currentFrame = 0;
					hitSparks[i].ownerIndex = _actorIndex;
					hitSparks[i].rotation = actors[_actorIndex].rotation;
					hitSparks[i].index = i;
					hitSparks[i].texture = 0;
					// subTexture and the sheet choice both come from the part's charaIndex, so the
					// spark draws from the same character sheet as the actor.
					hitSparks[i].subTexture = GameObject.animations[actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].charaIndex;
					// The sheet entry is found by name,
					// "Characters\<chara>\pal<palette>\<sprite>.png"; for charaIndex 2, palette 1
					// and spriteIndex 14 the key is Characters\2\pal1\14.png. A charaIndex of 8,
					// or one above 15, makes GetGraphicsSheet return the spark sheet instead.
					hitSparks[i].sheetIndex = GetGraphicsSheet(0, GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].charaIndex).GetIndex("Characters\\" +
						GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].charaIndex.ToString() +
						"\\pal" + actors[_actorIndex].palette.ToString() + "\\" +
						GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].spriteIndex.ToString() + ".png");
					
					// The position starts at the actor's origin and is shifted by the part's
					// offset, and the Y offset is added whichever way the actor faces.
					hitSparks[i].position = actors[_actorIndex].position;
					hitSparks[i].position.Y += GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].location.Y;
					//make sure it matches the rotation
					if (actors[_actorIndex].facingLeft == true)
					{
						// The X offset is added when the actor faces left and subtracted when it
						// faces right, so a part at X 10 lands 10 units to one side of the origin
						// or the other depending on facing.
						hitSparks[i].position.X += GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].location.X;
					}
					else
					{
						hitSparks[i].position.X -= GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].location.X;
					}
					
					
					// The break keeps one call from filling more than one slot.
					break;
				}
			}
		}
		/// <summary>
		/// Uses the same slot claim and placement as GetDriveImage and differs only in the spark
		/// type it writes, so a change to one usually belongs in both.
		/// </summary>
		public static void GetWildImage(int _actorIndex, int _part)
		{
			for (int i = 0; i < hitSparks.Length; i++)
			{
				if (hitSparks[i].sparkType == 0)
				{
					hitSparks[i].sparkType = 211; //wild image
					hitSparks[i].currentFrame = 0;
					hitSparks[i].ownerIndex = _actorIndex;
					hitSparks[i].rotation = actors[_actorIndex].rotation;
					hitSparks[i].index = i;
					hitSparks[i].texture = 0;
					hitSparks[i].subTexture = GameObject.animations[actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].charaIndex;
					hitSparks[i].sheetIndex = GetGraphicsSheet(0, GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].charaIndex).GetIndex("Characters\\" +
						GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].charaIndex.ToString() +
						"\\pal" + actors[_actorIndex].palette.ToString() + "\\" +
						GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].spriteIndex.ToString() + ".png");
					
					hitSparks[i].position = actors[_actorIndex].position;
					hitSparks[i].position.Y += GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].location.Y;
					//make sure it matches the rotation
					if (actors[_actorIndex].facingLeft == true)
					{
						hitSparks[i].position.X += GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].location.X;
					}
					else
					{
						hitSparks[i].position.X -= GameObject.animations[
						actors[_actorIndex].currentAnimation].frames[
						actors[_actorIndex].currentFrame].parts[_part].location.X;
					}
					
					
					break;
				}
			}
		}
		/// <summary>
		/// Index 3 routes to the map's source textures, and every other index goes to the graphics
		/// sheet switch.
		/// </summary>
		public void GetTexture(int _index, int _sub)
		{
			if (_index == 3)
			{
				GetMapTexture(_sub);
			}
			else
			{
				GetGraphicsTexture(_index, _sub);
			}
		}
		
		/// <summary>
		/// _sub must be a valid index into Map.sourceTex.
		/// </summary>
		public static Texture2D GetMapTexture(int _sub)
		{
            return Map.sourceTex[_sub];
		}
		/// <summary>
		/// Index 0 chooses a game object sheet by _sub. Sub 8 has no case. Any index or sub with no
		/// match falls through to the menu sheet texture.
		/// </summary>
		public static Texture2D GetGraphicsTexture(int _index, int _sub)
		{
			switch (_index)
			{
				case 0: //gameobject
					switch (_sub)
					{
						case 0:
							return GameObject.spriteSheet0.Texture;
						case 1:
							return GameObject.spriteSheet1.Texture;
						case 2:
							return GameObject.spriteSheet2.Texture;
						case 3:
							return GameObject.spriteSheet3.Texture;
						case 4:
							return GameObject.spriteSheet4.Texture;
						case 5:
							return GameObject.spriteSheet5.Texture;
						case 6:
							return GameObject.spriteSheet6.Texture;
						case 7:
							return GameObject.spriteSheet7.Texture;						
						case 9:
							return GameObject.spriteSheet9.Texture;		
						case 10:
							return GameObject.spriteSheet10.Texture;
						case 11:
							return GameObject.spriteSheet11.Texture;						
						case 12:
							return GameObject.spriteSheet12.Texture;							
						case 13:
							return GameObject.spriteSheet13.Texture;
						case 14:
							return GameObject.spriteSheet14.Texture;	
						case 15:
							return GameObject.spriteSheet15.Texture;
						default:
							break;
					}
					break;
				// Indices 1 and 2 ignore _sub and return the spark or menu sheet texture.
				case 1: //sparks
					return HitSparks.sparksheet.Texture;
				case 2: //menu icons
					return HitSparks.menusheet.Texture;
				// Index 3 forwards to GetMapTexture, so both GetTexture and this method reach the
				// map textures.
				case 3: //return the map
					return GetMapTexture(_sub);					
				default:
					break;
			}
			return HitSparks.menusheet.Texture;
		}
        /// <summary>
        /// Uses the same index and sub mapping as GetGraphicsTexture but returns the SpriteSheet
        /// itself, which GetIndex can search by name. It has no map case, and any unmatched index
        /// or sub, sub 8 included, yields the spark sheet rather than the menu sheet.
        /// </summary>
        public static SpriteSheet GetGraphicsSheet(int _index, int _sub)
		{
			switch (_index)
			{
				case 0: //gameobject
					switch (_sub)
					{
						case 0:
							return GameObject.spriteSheet0;
						case 1:
							return GameObject.spriteSheet1;
						case 2:
							return GameObject.spriteSheet2;
						case 3:
							return GameObject.spriteSheet3;
						case 4:
							return GameObject.spriteSheet4;
						case 5:
							return GameObject.spriteSheet5;
						case 6:
							return GameObject.spriteSheet6;
						case 7:
							return GameObject.spriteSheet7;						
						case 9:
							return GameObject.spriteSheet9;						
						case 10:
							return GameObject.spriteSheet10;
						case 11:
							return GameObject.spriteSheet11;						
						case 12:
							return GameObject.spriteSheet12;							
						case 13:
							return GameObject.spriteSheet13;
						case 14:
							return GameObject.spriteSheet14;	
						case 15:
							return GameObject.spriteSheet15;	
						default:
							break;
					}
					break;
				case 1: //sparks
					return HitSparks.sparksheet;
				case 2: //menu icons
					return HitSparks.menusheet;					
				default:
					break;
			}
			return HitSparks.sparksheet;
		}
		/// <summary>
		/// Turns currentMusic into the track name that is passed to Music.Play, and SetArena picks
		/// its number from this table. A value of 0, or any value above 12, gives "None".
		/// </summary>
		public static string GetMusicName()
		{
			switch (currentMusic)
			{
				case 0:
					return "None";					
				case 1:
					return "cantstop2";
				case 2:
					return "cantstop";
				case 3:
					return "goace";
				case 4:
					return "harbor";
				case 5:
					return "i90";
				case 6:
					return "foundry";					
				case 7:
					return "rooftop";
				case 8:
					return "bossrush";
				case 9:
					return "boss";
				case 10:
					return "levelclear";
				case 11:
					return "blacksnow";
				case 12:
					return "menu";
				default:
					break;
			}
			return "None";
		}
		
		/// <summary>
		/// Chooses the stage track from the loaded map's path. stage is cleared to 0 first, so only
		/// the foundry group (stage 1) and "muse11" (stage 3) leave it non-zero, and a path not
		/// listed here does not call Music.Play at all.
		/// </summary>
		public static void GetMusicStage()
		{
			stage = 0;
            switch (theMap.path)
            {
                case "ship1": Music.Play("cantstop2"); break;
                case "ship4": Music.Play("cantstop2"); break;
                case "ship5": Music.Play("cantstop2"); break;
                case "ship6": Music.Play("cantstop2"); break;
                case "ship2": Music.Play("cantstop2"); break;
                case "ship7": Music.Play("cantstop2"); break;

                case "culture15": Music.Play("harbor"); break;
                case "culture14": Music.Play("harbor"); break;
                case "bay8": Music.Play("harbor"); break;
                case "bay9": Music.Play("harbor"); break;
                case "bay10": Music.Play("harbor"); break;
                case "bay15": Music.Play("harbor"); break;
                case "bay11": Music.Play("harbor"); break;
                case "bay13": Music.Play("harbor"); break;
                case "bay14": Music.Play("harbor"); break;

                case "hi4": Music.Play("i90"); break;
                case "hi5": Music.Play("i90"); break;
                case "hi21": Music.Play("i90"); break;
                case "hi6": Music.Play("i90"); break;
                case "hi7": Music.Play("i90"); break;
                case "hi8": Music.Play("i90"); break;
                case "hi9": Music.Play("i90"); break;
                case "hi10": Music.Play("i90"); break;
                case "hi15": Music.Play("i90"); break;

                case "ware4": Music.Play("goace"); break;
                case "ware15": Music.Play("goace"); break;
                case "ware16": Music.Play("goace"); break;
                case "ware18": Music.Play("goace"); break;
                case "ware20": Music.Play("goace"); break;
                case "ware10": Music.Play("goace"); break;
                case "ware21": Music.Play("goace"); break;
                case "ware27": Music.Play("goace"); break;
                case "ware31": Music.Play("goace"); break;

                case "found14": Music.Play("foundry"); stage = 1; break;
                case "found15": Music.Play("foundry"); stage = 1; break;
                case "found19": Music.Play("foundry"); stage = 1; break;
                case "found22": Music.Play("foundry"); stage = 1; break;
                case "found26": Music.Play("foundry"); stage = 1; break;
                case "found27": Music.Play("foundry"); stage = 1; break;
                case "found28": Music.Play("foundry"); stage = 1; break;
                case "found29": Music.Play("foundry"); stage = 1; break;
                case "arena3": Music.Play("foundry"); stage = 1; break;

                case "roof13": Music.Play("rooftop"); break;
                case "roof14": Music.Play("rooftop"); break;
                case "roof15": Music.Play("rooftop"); break;

                case "muse2": Music.Play("bossrush"); break;
                case "muse4": Music.Play("bossrush"); break;
                case "muse3": Music.Play("bossrush"); break;
                case "muse11": Music.Play("bossrush"); stage = 3; break;
                default:
                    break;
            }
		}
		
		public static int GetTitleFrame()
		{
			return titleScreen.frame;
		}
		/// <summary>
		/// The one-line accessors from here on each read a single field of actors[_index] or
		/// Players[_index], and an index outside the array throws.
		/// </summary>
		public static Vector2 GetActorStrikeSpot(int _index)
		{
			return actors[_index].strikeSpot;
		}
		public static int GetActorType(int _index)
		{
			return actors[_index].actorType;
		}
		public static int GetActorSubType(int _index)
		{
			return actors[_index].subType;
		}
		/// <summary>
		/// Copies the current hit box of the player's actor over its prevHitBox, so
		/// Players[_player].index must be a valid actor slot.
		/// </summary>
		public static void SetPlayerTransitionBox(int _player)
		{
			actors[Players[_player].index].prevHitBox = 
			actors[Players[_player].index].hitBox;			
		}
		public static void SparkTarget(int _index, int _sparkType)
		{
			actors[_index].NewSpark(_sparkType);
		}
		public static float GetActorDamage(int _index)
		{
			return actors[_index].damage;
		}
		public static bool GetActorSkillFlag(int _index)
		{
			return actors[_index].skillFlag;
		}
		/// <summary>
		/// Adds 20 Wild to each player's actor in array order. The loop returns at the first player
		/// with no actor (index below 0), so players after that one get nothing.
		/// </summary>
		public static void AddWildDebug()
		{
			for (int i = 0; i < Players.Length; i++)
			{
				if (Players[i].index < 0)
				{
					return;
				}
				
				actors[Players[i].index].Wild += 20f;
			}				
		}
		
		/// <summary>
		/// Adds 7 Bonus to each player, with the same early stop at the first player whose index is
		/// negative.
		/// </summary>
		public static void AddBonusDebug()
		{
			for (int i = 0; i < Players.Length; i++)
			{
				if (Players[i].index < 0)
				{
					return;
				}				
				Players[i].Bonus += 7f;
			}			
		}
		
		/// <summary>
		/// Projectiles, actor type 26, actors at zero or negative health, hazards and invisible
		/// actors are never reported as off screen.
		/// </summary>
		public bool GetOffScreen(int _actor)
		{
			if (actors[_actor].projectile || actors[_actor].actorType == 26 ||
                actors[_actor].health <= 0 || actors[_actor].hazard ||
                actors[_actor].invisible)
			{
				return false;
			}
			// Distance is measured from the scroll point, and the vertical gap is stretched by
			// 1.6, so an actor above or below counts as off screen at a smaller true distance than
			// one to the side.
			Vector2 distance = Player.scroll - actors[_actor].position;
			distance.Y *= 1.6f;
			// The limit shrinks as zoom grows: 650 at zoom 1 and 325 at zoom 2. With a dx of 400
			// and a dy of 400, the stretched dy is 640 and the distance is about 755, so at zoom 1
			// the actor is off screen.
			if (Math.Sqrt(distance.X * distance.X + distance.Y * distance.Y) >
				650 / Player.zoom)
			{
				return true;
			}
			return false;
		}
		
		public static int GetOwnerTarget(int _index)
		{
			return actors[_index].attackTarget;
		}
		
		public static int GetActorAnimation(int _index)
		{
			return actors[_index].currentAnimation;
		}
		/// <summary>
		/// Starts an arrow flash by setting the colour to full white with alpha 0 and bumping the
		/// chosen arrow to -20 (left) or +20 (right); UpdateArrowFlash then fades both.
		/// </summary>
		public static void FlashArrow(bool _left)
		{
            leftArrow = _left;
			arrowFlash = new Color(255, 255, 255, 0);
			if (_left)
			{
				arrowBumpLeft = -20;
			}
			else
			{
				arrowBumpRight = 20;
			}
		}
		
		/// <summary>
		/// RGB drops by 15 on each call while R is at least 15, so from 255 it reaches 0 in 17
		/// calls. The bumps shrink by 20 percent per call, -20 to -16 to -12.8, and approach 0
		/// without reaching it.
		/// </summary>
		public void UpdateArrowFlash()
		{
			if (arrowFlash.R >= 15)
			{
				arrowFlash.R -= 15;
				arrowFlash.G -= 15;
				arrowFlash.B -= 15;
			}
			arrowBumpLeft *= 0.8f;
			arrowBumpRight *= 0.8f;
		}
        
		public static int GetActorAniFrame(int _index)
		{
			return actors[_index].currentFrame;
		}
		public static int GetActorOwner(int _index)
		{
			return actors[_index].owner;
		}
		/// <summary>
		/// The strike spot is the centre of the overlap between the target's hitBox and the
		/// attacker's attackBox, and it is stored before GetHit runs. For example, a hit box
		/// (0,0,40,80) and an attack box (30,20,30,20) overlap in (30,20,10,20), whose centre is
		/// (35,30).
		/// </summary>
		public static void HitActor(int _target, int _attacker)
		{
			actors[_target].strikeSpot.X = Rectangle.Intersect(
				actors[_target].hitBox, actors[_attacker].attackBox).Center.X;
			
			actors[_target].strikeSpot.Y = Rectangle.Intersect(
				actors[_target].hitBox, actors[_attacker].attackBox).Center.Y;
			
			actors[_target].GetHit(actors[_attacker]);
		}

		public static int GetActorComboString(int _index)
		{
			return actors[_index].comboString;
		}
		public static int GetActorAction(int _index)
		{
			return actors[_index].currentAction;
		}
		
		/*zone scores!*/
		public static int GetAverageScore()
		{
			// Par values for the current zone all grow linearly. At zone 0 the score is 100000,
			// fails 5, time 60000 × 7 = 420000 and KOs 60; at zone 2 they are 150000, 7, 660000
			// and 100.
			return 100000 + currentZone * 25000;
		}
		public static int GetAverageFail()
		{
			return 5 + currentZone;
		}
		public static int GetAverageTime()
		{
			return 60 * 1000 * (7 + currentZone * 2);
		}		
		public static int GetAverageKO()
		{
			return 60 + currentZone * 20;
		}
		
		public static int GetTextBoxLength()
		{
			return textBox.stringLength;
		}
		
		/// <summary>
		/// Returns true only for the listed index values, and every other value, negatives
		/// included, returns false.
		/// </summary>
		public static bool IgnoreHitpause(int _index)
		{
			switch (_index)
			{
				case 2: return true;
				case 241: return true;
				case 58: return true;
				case 83: return true;
				case 84: return true;
				case 82: return true;
				case 221: return true;
				case 136: return true;
				case 73: return true;
				case 208: return true;
				case 116: return true;
				case 18: return true;
				case 103: return true;
				case 31: return true;
				case 137: return true;
				case 142: return true;	
				case 27: return true;					
			}
			return false;
		}
		
		public static float GetActorZLayer(int _index)
		{
			return actors[_index].zLayer;
		}
		
		public static string GetXboxButtonName(int _player, int _input)
		{
			return Players[_player].input.GetXBoxButtonNames(_input);
		}
		
		public static bool GetActorInvisible(int _index)
		{
			return actors[_index].invisible;
		}
		
		public static void SetPlayerCharge(int _index)
		{
			Players[_index].HoldCharge();
		}
		
		public static float GetPlayerKODamageBonus(int _index)
		{
			return Players[_index].KOChainBonus;
		}
		
		/// <summary>
		/// A negative index means there is no player and the call does nothing; otherwise the chain
		/// is built before KOUp is called.
		/// </summary>
		public static void BuildPlayerKOChain(int _index)
		{
			if (_index < 0)
			{
				return;
			}
			Players[_index].BuildKOChain();
			Players[_index].KOUp();			
		}
		
		public static int GetDodgeTarget(int _index)
		{
			return Players[_index].dodgeTarget;
		}
		
		/// <summary>
		/// Reads the offset of part 0 only, the first part of the actor's current frame.
		/// </summary>
		public static Vector2 GetActorAnimationOffset(int _index)
		{
			return GameObject.animations[actors[_index].currentAnimation
				].frames[actors[_index].currentFrame].parts[0].location;
		}
		
		public static int GetActorCollideSide(int _index)
		{
			return actors[_index].collideSide;
		}
		
		public static Rectangle GetActorHitBox(int _index)
		{
			return actors[_index].hitBox;
		}
		public static int GetActorHitStun(int _index)
		{
			return actors[_index].hitStun;
		}
		public static float GetActorHealth(int _index)
		{
			return actors[_index].health;
		}
		public static bool GetActorHoldR(int _index)
		{
			return actors[_index].holdR;
		}
		public static float GetActorLeftStickX(int _index)
		{
			return actors[_index].leftStickX;
		}
		public static Vector2 GetActorChaos(int _index)
		{
			return actors[_index].chaos;
		}
		public static float GetActorLeftStickY(int _index)
		{
			return actors[_index].leftStickY;
		}
		public static bool GetActorPowerAttack(int _index)
		{
			return actors[_index].powerAttack;
		}
		public static bool GetActorSmashed(int _index)
		{
			return actors[_index].smashed;
		}
		public static bool GetActorPrevFacing(int _index)
		{
			return actors[_index].prevFacingLeft;
		}
		public static int GetActorSprite(int _index)
		{
			return actors[_index].texture;
		}
		public static Rectangle GetActorSource(int _index)
		{
			return actors[_index].sourceRect;
		}
		public static int GetActorSparkCounter(int _index)
		{
			return actors[_index].sparkCounter;
		}
		public static bool GetActorFacing(int _index)
		{
			return actors[_index].facingLeft;
		}
		public static float GetActorRotation(int _index)
		{
			return actors[_index].rotation;
		}
		public static int GetActorFrame(int _index)
		{
			return actors[_index].curActionFrame;
		}
		public static int GetActorObjectTimer(int _index)
		{
			return actors[_index].objectTimer;
		}
		public static int GetActorJobFrame(int _index)
		{
			return actors[_index].jobFrame;
		}
		public static int GetActorJob(int _index)
		{
			return actors[_index].currentJob;
		}
		public static float GetActorScoreHelper(int _index)
		{
			return actors[_index].scoreHelper;
		}
		public static int GetActorTeam(int _index)
		{
			return actors[_index].team;
		}
		public static Vector2 GetActorShake(int _index)
		{
			return actors[_index].shake;
		}
		public static void SetActorStoredVelocity(int _index, Vector2 _value)
		{
			actors[_index].storedVelocity = _value;
		}
        /// <summary>
        /// Returns 0 for a negative index or when health is above 58 percent of maxHealth;
        /// otherwise it returns the missing percentage, so health 40 of 100 gives 60 and health 60
        /// of 100 gives 0.
        /// </summary>
        public static float GetActorCritical(int _index)
        {
            if (_index < 0)
            {
                return 0;
            }
            if ((actors[_index].health / actors[_index].maxHealth) * 100.0f 
                > 58)
            {
                return 0;
            }
            return 100 - ((actors[_index].health / 
				actors[_index].maxHealth) * 100.0f);
        }
		
		/// <summary>
		/// A negative index returns 0; otherwise the result is the sum of the actor's Wild and POW.
		/// </summary>
		public static float GetActorWildPlusPOW(int _index)
		{
			if (_index < 0)
            {
				return 0;
			}
			return actors[_index].Wild + actors[_index].POW;
		}		
		
		public static float GetActorPOW(int _index)
		{
			return actors[_index].POW;
		}
		public static float GetActorWild(int _index)
		{
			return actors[_index].Wild;
		}
        /// <summary>
        /// These three read part _part of the actor's current animation frame, so _part must exist
        /// in that frame.
        /// </summary>
        public static int GetActorTexture(int _actor, int _part)
		{
			return GameObject.animations[actors[_actor].currentAnimation].frames[actors[_actor].currentFrame].parts[_part].spriteIndex;
		}
		public static int GetActorGraphic(int _actor, int _part)
		{
			return GameObject.animations[actors[_actor].currentAnimation].frames[actors[_actor].currentFrame].parts[_part].charaIndex;
		}
        public static Vector2 GetActorPartScale(int _actor, int _part)
		{
			return GameObject.animations[actors[_actor].currentAnimation].frames[actors[_actor].currentFrame].parts[_part].scale;
		}
		public static void SetActorAttackTarget(int _index, int _target)
		{
			actors[_index].attackTarget = _target;
		}		
		/// <summary>
		/// Always acts on player 0's actor. curActionFrame is reset to 0 so the new action starts
		/// from its first frame.
		/// </summary>
		public static void SetPlayerAction(int _action, int _leftStick)
		{
			actors[Players[0].index].currentAction = _action;
			actors[Players[0].index].leftStickX = _leftStick;
			actors[Players[0].index].curActionFrame = 0;
		}
		
		public static void SetPlayerName(int _player, string _name)
		{
			Players[_player].name = _name;
		}
		
		/// <summary>
		/// Reloads startingMap and lays the preview path across the first area. Both ends sit a
		/// quarter of the height below the area's centre, each a quarter of the width in from its
		/// side; for Left 0, Width 1000, Center.Y 300 and Height 400, the start is (250, 400) and
		/// the end is (750, 400).
		/// </summary>
		public static void ResetMapPreview()
		{
			scrollStart = false;
			theMap.path = startingMap;
			theMap.Read();
			currentBounds = theMap.areas[0].GetArea();
			stageBounds = currentBounds;
			previewStart.X = currentBounds.Left + (int)(currentBounds.Width * 0.25f);			
			previewStart.Y = currentBounds.Center.Y + (int)(currentBounds.Height * 0.25f);
			previewEnd.X = currentBounds.Right - (int)(currentBounds.Width * 0.25f);
			previewEnd.Y = currentBounds.Center.Y + (int)(currentBounds.Height * 0.25f);
			previewScroll = previewStart;			
		}
		
		/// <summary>
		/// Does the same setup as ResetMapPreview for a given path, but the map is read again only
		/// when the path changes or _force is true. Repeated calls with the same path therefore
		/// keep the current preview state.
		/// </summary>
		public static void SetAndReadMapPath(string _path, bool _force)		
		{
			if (theMap.path != _path || _force == true)
			{
				scrollStart = false;
				theMap.path = _path;
				theMap.Read();
				currentBounds = theMap.areas[0].GetArea();
                stageBounds = currentBounds;
				previewStart.X = currentBounds.Left + (int)(currentBounds.Width * 0.25f);			
				previewStart.Y = currentBounds.Center.Y + (int)(currentBounds.Height * 0.25f);
				previewEnd.X = currentBounds.Right - (int)(currentBounds.Width * 0.25f);
				previewEnd.Y = currentBounds.Center.Y + (int)(currentBounds.Height * 0.25f);		
				previewScroll = previewStart;
				for (int i = 0; i < theMap.areas.Length; i++)
				{
					for (int a = 0; a < theMap.areas[i].script.Length; a++)
					{
						
					}
				}
			}
		}
		
		/// <summary>
		/// Moves previewScroll 3 units per call along the line between the two ends, toward
		/// previewEnd while scrollStart is false and toward previewStart while it is true. Passing
		/// either end on X flips the direction, so the view sweeps back and forth.
		/// </summary>
		public void ScrollPreview()
		{
			if (scrollStart == true)
			{
				previewScroll += Vector2.Normalize(previewStart - previewEnd) * 3;
			}
			else
			{
				previewScroll += Vector2.Normalize(previewEnd - previewStart) * 3;
			}
			if (previewScroll.X < previewStart.X)
			{
				scrollStart = false;
			}
			if (previewScroll.X > previewEnd.X)
			{
				scrollStart = true;
			}
			theMap.UpdateAutoScroll();
		}
		
		public static void SetPlayerUserOffset(int _player, Vector2 _offset)
		{
			Players[_player].SetUserOffset(_offset);
		}

		public static void SetActorAction(int _index, int _action)
		{
			actors[_index].currentAction = _action;
		}
		public static void SetActorFrame(int _index, int _frame)
		{
			actors[_index].curActionFrame = _frame;
		}
		
		public static void SetMapFolder(string _folder)
		{
			theMap.folder = _folder;
		}
		public static int GetActorCountMax(int _index)
		{
			return actors[_index].countMax;
		}
			
		public static int GetActorColorPal(int _index)
		{
			return actors[_index].colorPal;
		}
		
		/// <summary>
		/// Claims the first free hit spark slot and resets it through its setters with alive set to
		/// false; when _emitter is true it also runs one Update at once. If no slot is free, the
		/// request is dropped.
		/// </summary>
		public static void GetNewSpark(int _type, int _owner, bool _emitter, int _sparkCounter)
		{
			for (int i = 0; i < hitSparks.Length; i++)
			{
				if (hitSparks[i].sparkType == 0)
				{
					hitSparks[i].SetFrame(0);
					hitSparks[i].SetType(_type);
					hitSparks[i].SetOwner(_owner);
					hitSparks[i].SetIndex(i);
					hitSparks[i].SetCounter(_sparkCounter);
					hitSparks[i].SetAlive(false);
					if (_emitter == true)
					{
						hitSparks[i].Update();
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Uses the same slot claim on the bonusSparkles pool, but never runs an immediate Update.
		/// </summary>
		public static void GetNewSparkle(int _type, int _owner, bool _emitter, int _sparkCounter)
		{
			for (int i = 0; i < bonusSparkles.Length; i++)
			{
				if (bonusSparkles[i].sparkType == 0)
				{
					bonusSparkles[i].SetFrame(0);
					bonusSparkles[i].SetType(_type);
					bonusSparkles[i].SetOwner(_owner);
					bonusSparkles[i].SetIndex(i);
					bonusSparkles[i].SetCounter(_sparkCounter);
					bonusSparkles[i].SetAlive(false);
					break;
				}
			}
		}

		/// <summary>
		/// Control indices 0 and 1 reset the key bindings for that index, 2 to 5 reset the 360
		/// buttons, and 6 or more reset the DirectX buttons.
		/// </summary>
		public static void ResetPlayerButtons(int _player, int _controlIndex)
		{
			if (_controlIndex < 2)
			{
				Players[_player].input.ResetKeys(_controlIndex);
				return;
			}
			if (_controlIndex < 6)
			{
				Players[_player].input.Reset360Buttons();
				return;
			}
			Players[_player].input.ResetDirectXButtons();
		}
		
		public static void ResetPlayerInput(int _player)
		{
			Players[_player].input.BlankInput();
		}
		
		public static void StepPlayerMapping(int _player)
		{
			Players[_player].currentMenu.MapStep();
		}
		
		/// <summary>
		/// Binds a DirectX joystick input to the menu row currently selected (indexY) for this
		/// player's controller.
		/// </summary>
		public static void MapDirectXButtons(int _player)
		{
			Players[_player].input.GetNewJoyMapping(
				Players[_player].currentMenu.indexY, 
				_player, Players[_player].controller);
		}
		
		/// <summary>
		/// Controllers 0 and 1 have 13 mappable entries, and every other controller has 9.
		/// </summary>
		public static int GetMappingSize(int _player)
		{
			if (Players[_player].controller < 2)
			{
				return 13;					
			}
			else if (Players[_player].controller < 6)
			{
				return 9;
			}
				return 9;
		}
		
		/// <summary>
		/// Builds the text for mapping row _k: the key name from Input.inputKeys for controllers 0
		/// and 1, the 360 button name for 2 to 5, and an empty string for the rest.
		/// </summary>
		public static string GetMappingKeyName(int _player, int _k)
		{			
			if (Players[_player].controller < 2)
			{
				return "  >>>  " + 
					Input.inputKeys[
						Players[_player].controller, _k];
			}
			else if (Players[_player].controller < 6)
			{
				return "  >>>  " + 
					Players[_player].input.GetXboxButtonNames(_k);
			}
			return "";
		}
		
		/// <summary>
		/// Acts only on a fresh press, where the previous keyboard state matched the neutral state
		/// and the current one differs, so a held key is bound only once. It binds the first
		/// pressed key not already in use to the selected row and moves the menu on; if every
		/// pressed key is taken, nothing changes.
		/// </summary>
		public static void MapKeyButtons(int _player)
		{
			if (Input.prevKeys == Input.neutKeys && Input.prevKeys != Input.curKeys)
			{
				foreach(Keys k in Input.curKeys.GetPressedKeys())
				{
					if (Input.curKeys.IsKeyDown(k) && 
						Players[_player].input.UsedKey(k) == false)					
					{
						Players[_player].input.GetNewKey(
							Players[_player].currentMenu.indexY, k, 
							Players[_player].controller);
						Players[_player].currentMenu.MapStep();
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Applies the same fresh-press test to pad _c, checking buttons first and triggers only
		/// when no button press was found. In either case the value from GetKey(_c) is bound to the
		/// selected row.
		/// </summary>
		public static void Map360Buttons(int _player, int _c)
		{
			if (Input.prevState[_c].Buttons == Input.neutState.Buttons && 
				Input.prevState[_c].Buttons != Input.curState[_c].Buttons)
			{			
				Players[_player].input.GetNewMapping(
					Players[_player].currentMenu.indexY,
					Players[_player].input.GetKey(_c), _player);
			}
			else if (Input.prevState[_c].Triggers == 
				Input.neutState.Triggers && 
				Input.prevState[_c].Triggers != 
				Input.curState[_c].Triggers)
			{
				Players[_player].input.GetNewMapping(
					Players[_player].currentMenu.indexY,
					Players[_player].input.GetKey(_c), _player);
			}
		}

		public static Vector2 GetPlayerVelocity(int playa)
		{
			return actors[Players[playa].index].velocity;
		}
		/// <summary>
		/// Returns 0 for a negative player index or for a player with no actor, before it reads the
		/// actors array.
		/// </summary>
		public static float GetPlayerWild(int _player)
		{
			if (_player < 0)
			{
				return 0;
			}
			if (Players[_player].index < 0)
			{
				return 0;
			}
			return actors[Players[_player].index].Wild;
		}
		public static float GetPlayerBonus(int _player)
		{
			if (_player < 0)
			{
				return 0;
			}
			return Players[_player].Bonus;
		}
		public static Vector2 GetActorVelocity(int acta)
		{
			return actors[acta].velocity;
		}
		public static Vector2 GetActorStoredVelocity(int _actor)
		{
			return actors[_actor].storedVelocity;
		}
		
		/// <summary>
		/// Returns the first area's stored rectangle, whereas ResetMapPreview and SetAndReadMapPath
		/// call GetArea on the same area.
		/// </summary>
		public static Rectangle GetMapBounds()
		{
			return theMap.areas[0].area;
		}
		
		public static string GetMapPath()
		{
			return theMap.path;
		}

        /// <summary>
        /// Counts arena rounds and picks the music by the new count, four rounds per track: rounds
        /// 1-4 give 1, rounds 5-8 give 3, and later rounds step through 4 to 8 up to round 28; from
        /// round 29 on the music stays at 1. Round 10, for example, gives music 4, "harbor".
        /// </summary>
        public void SetArena()
        {
            byte music = 1;
            arenaRounds++;
            if (arenaRounds < 5)
            {
                music = 1;
            }
            else if (arenaRounds < 9)
            {
                music = 3;
            }
            else if (arenaRounds < 13)
            {
                music = 4;
            }
            else if (arenaRounds < 17)
            {
                music = 5;
            }
            else if (arenaRounds < 21)
            {
                music = 6;
            }
            else if (arenaRounds < 25)
            {
                music = 7;
            }
            else if (arenaRounds < 29)
            {
                music = 8;
            }

            // The stage bands are wider: rounds 1-8 give stage 0, rounds 9-17 give stage 2, and
            // rounds 18-28 give stage 3. From round 29 on, stage keeps its previous value; round
            // 10 gives stage 2.
            if (arenaRounds < 9)
            {
                stage = 0;
            }
            else if (arenaRounds < 18)
            {
                stage = 2;
            }
            else if (arenaRounds < 29)
            {
                stage = 3;
            }

            // currentMusic is set before GetMusicName reads it. music is never 0 here, so a track
            // is always requested.
            currentMusic = music;
            if (currentMusic > 0)
            {
                Music.Play(GetMusicName());
            }
        }
		
	}
}
