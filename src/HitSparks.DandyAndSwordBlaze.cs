/*
 * Per-frame update routines for hit-spark particles, each shaping one effect through the shared
 * fields of the partial HitSparks class. Every routine has the same shape. When currentFrame is 0
 * it sets the sheet index, blend flags, colour, scale and a start position read from the owning
 * actor through Game1 lookups keyed by ownerIndex. On every call it then damps velocity, scale and
 * colour channels by fixed factors or steps. It calls Reset once currentFrame passes a limit set
 * by that routine, except ArmorHit, which resets on the owner's state instead. Several routines
 * spread particles along an arc by turning counter or the owner's frame into an angle stored in
 * Zvelocity.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
	partial class HitSparks
	{
		public void BitElecFast()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					// The sprite is sheet 49 plus a random offset from Rand.GetRandomInt(0, 5), so
					// sparks of one burst can show different frames.
					sheetIndex = 49;
					sheetIndex += Rand.GetRandomInt(0, 5);
					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					addBlend = true;
					scale*=1.0f;
					rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
					scale.X *= Rand.GetRandomFloat(0.5f, 0.9f);
					scale.Y *= Rand.GetRandomFloat(0.5f, 0.9f);
					// The random vector is used only as a one-time displacement of up to 50 units
					// on each axis around the actor. Velocity is zeroed right after, so the spark
					// stays put.
					velocity = Rand.GetRandomVector2(-50, 50, -50, 50);
					position += velocity;
					velocity *= 0;
					break;
				default:
					break;
			}
			velocity *= 0.8f;
			// Frame 4 gets an extra halving on top of the 0.7 shrink every frame, so the spark
			// drops to 0.35 of its size in that frame alone.
			if (currentFrame == 4)
			{
				scale *= 0.5f;
			}
			scale *= 0.7f;
			red -= 6;
			green -= 6;
			opacity -= 6;
			// The spark lives for frames 0 to 39 and is reset on frame 40.
			if (currentFrame >= 40)
				Reset();
		}
	
		public void BitElec()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					sheetIndex = 49;
					sheetIndex += Rand.GetRandomInt(0, 5);
					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					addBlend = true;
					rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
					scale.X *= Rand.GetRandomFloat(0.5f, 0.9f);
					scale.Y *= Rand.GetRandomFloat(0.5f, 0.9f);
					// Each axis is first scaled by 0.5 to 0.9 and then by 0.8, giving 0.4 to 0.72
					// of the base scale.
					scale *= 0.8f;
					velocity = Rand.GetRandomVector2(-50, 50, -50, 50);
					velocity *= 0.8f;
					position += velocity;
					velocity *= 0;
					break;
				default:
					break;
			}
			// Frames 0 to 3 stretch the spark vertically by 0.125 per frame. Frame 4 removes 0.5
			// of that stretch and then halves both axes.
			if (currentFrame < 4)
			{
				scale.Y += 0.125f;
			}
			if (currentFrame == 4)
			{
				scale.Y -= 0.5f;
				scale *= 0.5f;
			}
			red -= 8;
			green -= 8;
			opacity -= 8;
			// This makes a strobe with a four-frame period: frames 0 and 1 of each group are fully
			// dark, and frames 2 and 3 are visible.
			if (currentFrame % 4 == 0 || currentFrame % 4 == 1)
			{
				opacity = 0;
				red = 0;
				green = 0;
				blue = 0;
			}
			else
			{
				blue = 255;
				// The visible brightness falls by 8 per frame counted from the start. For example,
				// frame 2 gives 239, frame 3 gives 231 and frame 26 gives 47.
				opacity = (byte)(255 - 8 * currentFrame);
				green = (byte)(255 - 8 * currentFrame);
				red = (byte)(255 - 8 * currentFrame);
			}
			if (currentFrame >= 30)
				Reset();
		}


		public void SparkleRing()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the little ring extender thingies.
					addBlend = false;
					fixBlend = false;
					red = 255;
					green = 255;
					blue = 255;
					opacity = 0;
					sheetIndex = 17;
					// The origin is the centre of the source rectangle, so scaling and rotation
					// pivot on the middle of the sprite.
					origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
					position = Game1.GetActorPosition(ownerIndex);
					scale.X = 1.35f;
					scale.Y = 1.35f;
					// Counter, as a fraction of the owner's count maximum, picks an angle around a
					// full circle. For example, counter 3 of 12 gives π/2, so the direction is
					// (sin, cos) = (1, 0) and the starting velocity is (18, 0).
					Zvelocity = MathHelper.Lerp(0, 2 * MathHelper.Pi, (float)counter / Game1.GetActorCountMax(ownerIndex));
					velocity.X = 1f * (float)Math.Sin(Zvelocity);
					velocity.Y = 1f * (float)Math.Cos(Zvelocity);
					velocity *= 18;
					break;
				default:
					break;
			}
			opacity += 4;
			scale *= 0.9f;
			// Velocity shrinks by 13% each frame, so each ring piece slows down as it leaves the
			// centre.
			velocity *= 0.87f;
			if (green >= 15)
				green -= 15;
			else
				green = 0;

			if (blue >= 12)
				blue -= 12;
			else
				blue = 0;
			if (currentFrame % 2 == 0)
			{
				red = (byte)(255 - currentFrame * 7);
				green = (byte)(0);
				blue = (byte)(30);
			}
			else
			{
				red = (byte)(0);
				green = (byte)(255 - currentFrame * 7);
				blue = (byte)(225);
			}
			if (currentFrame % 2 == 0)
			{
				red = (byte)(255 - currentFrame * 7);
				green = (byte)(255 - currentFrame * 7);
				blue = (byte)(currentFrame * 7);
			}
			else
			{
				red = (byte)(0);
				green = (byte)(0);
				blue = (byte)(255);
			}
			// The colour cycles every three frames: white on frames 0, 3, 6 and so on, red on
			// frames 1, 4, 7 and so on, and blue on the rest.
			if (currentFrame % 3 == 0)
			{
				red = (byte)(255);
				green = (byte)(255);
				blue = (byte)(255);
			}
			else if (currentFrame % 3 == 1)
			{
				red = (byte)(255);
				green = (byte)(0);
				blue = (byte)(10);
			}
			else
			{
				red = (byte)(0);
				green = (byte)(0);
				blue = (byte)(255);
			}
			
			// The ring lasts until frame 36, the first frame past 35.
			if (currentFrame > 35)
				Reset();
		}

		public void SwordBlazeOLD()
		{

			switch (currentFrame)
			{
				case 0: // Initialize particles

					red = 255;
					green = 255;
					blue = 255;
					addBlend = true;
					sheetIndex = 43;
					position = Game1.GetActorPosition(ownerIndex);
					origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

					opacity = 255;
					// The pivot (36, 280) is a fixed pixel in the sprite rather than its centre,
					// so the flame rotates around that point.
					origin = new Vector2(36, 280);
					// The direction is the owner's rotation turned by a quarter circle, less 0.1
					// radians per counter step, so successive particles fan out around the swing.
					velocity.Y = (float)(Math.Sin(Game1.GetActorRotation(ownerIndex) + MathHelper.PiOver2 - 0.1f * counter));
					velocity.X = (float)(Math.Cos(Game1.GetActorRotation(ownerIndex) + MathHelper.PiOver2 - 0.1f * counter));
					velocity.Normalize();
					velocity *= Rand.GetRandomFloat(3, 10);
					// The arccosine of -vy/|v| gives the angle between the velocity and straight
					// up, from 0 to π, and the sign is taken from vx. For example, (0, -5) gives
					// 0, (5, 0) gives π/2 and (-5, 0) gives -π/2.
					rotation = (float)((Math.Acos((-1) * velocity.Y / (Math.Sqrt(Math.Pow(velocity.X, 2) + Math.Pow(velocity.Y, 2))))));

					if (velocity.X < 0)
						rotation *= -1;
					scale *= 0.6f;
					break;
				default:
					break;
			}

			velocity *= 0.9f;
			scale.X *= 0.93f;
			scale.Y *= 0.93f;
			opacity -= 4;
			// Green drains only after frame 40, so late particles move from white toward magenta
			// as they fade.
			if (currentFrame > 40)
			{
				green -= 5;
			}
			if (currentFrame >= 60)
				Reset();
		}

		public void SwordBlaze()
		{
			switch (currentFrame)
			{
				case 0: // Initialize particles

					facingLeft = false;
					opacity = 85;
					red = 255;
					green = 255;
					blue = 255;
					addBlend = true;
					sheetIndex = 90;
					position = Game1.GetActorPosition(ownerIndex);
					// The origin is centred horizontally here and then set to the top edge below,
					// so the blade pivots and stretches from its top.
					origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

					opacity = 255;

					origin.Y = 0f;
					// Each counter step turns the slash a further 0.22 radians against the owner's
					// rotation.
					velocity.Y = (float)(Math.Sin(Game1.GetActorRotation(ownerIndex) + MathHelper.PiOver2 - 0.22f * counter));
					velocity.X = (float)(Math.Cos(Game1.GetActorRotation(ownerIndex) + MathHelper.PiOver2 - 0.22f * counter));
					velocity.Normalize();
					// Velocity is normalised to a unit vector and then set to length 60, so every
					// slash piece starts the same distance out.
					velocity *= 60;

					rotation = (float)((Math.Acos((-1) * velocity.Y / (Math.Sqrt(Math.Pow(velocity.X, 2) + Math.Pow(velocity.Y, 2))))));

					if (velocity.X < 0)
						rotation *= -1;
					// Offsetting by 1.5 times the velocity places the piece 90 units from the
					// owner along its direction.
					position += velocity * 1.5f;
					break;
				default:
					break;
			}

			// Keeping only 10% of the velocity each frame stops the piece almost at once, so it
			// mostly stays where it was placed.
			velocity *= 0.1f;
			// Frame 0 keeps the full height, and after that the height shrinks by 23% per frame
			// until the reset at frame 8.
			if (currentFrame > 0)
				scale.Y *= 0.77f;
			opacity -= 10;
			green -= 12;
			blue -= 21;
			if (currentFrame >= 8)
				Reset();
		}

		public void SwordBlazeOLDER()
		{

			switch (currentFrame)
			{
				case 0: // Initialize particles

					red = 255;
					green = 255;
					blue = 255;
					addBlend = true;
					// One of sheets 59 and 60 is picked at random, depending on whether
					// Rand.GetRandomInt(0, 2) returns 1.
					if (Rand.GetRandomInt(0, 2) == 1)
						sheetIndex = 60;
					else
						sheetIndex = 59;
					position = Game1.GetActorPosition(ownerIndex);
					origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

					opacity = 255;
					// Moving the origin 20 pixels below the centre shifts the rotation pivot down
					// the sprite.
					origin.Y += 20;
					velocity.Y = (float)(Math.Sin(Game1.GetActorRotation(ownerIndex) + MathHelper.PiOver2 - 0.1f * counter));
					velocity.X = (float)(Math.Cos(Game1.GetActorRotation(ownerIndex) + MathHelper.PiOver2 - 0.1f * counter));
					velocity.Normalize();
					velocity *= Rand.GetRandomFloat(3, 10);
					rotation = (float)((Math.Acos((-1) * velocity.Y / (Math.Sqrt(Math.Pow(velocity.X, 2) + Math.Pow(velocity.Y, 2))))));

					if (velocity.X < 0)
						rotation *= -1;
					scale *= 0.6f;
					break;
				default:
					break;
			}

			velocity *= 0.9f;

			scale.X *= 0.93f;
			// Width shrinks faster than height (0.93 against 0.97), so the particle becomes
			// narrower as it fades.
			scale.Y *= 0.97f;
			opacity -= 4;
			green -= 4;
			blue -= 4;
			if (currentFrame >= 60)
				Reset();
		}

		public void SmashRing()
		{
			switch (currentFrame)
			{
				case 0: // Initialize the ring.
					opacity = 0;
					addBlend = false;
					sheetIndex = 0;
					origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
					position = Game1.GetActorPosition(ownerIndex);
					// The ring is centred 7 units below the owner's position.
					position.Y += 7;
					float max = 2.8f;
					float min = -2.8f;

					float leftLengthMax = 9f;
					float RightLengthMax = -2f;
					// Counter, as a fraction of the owner's count maximum, spreads the pieces
					// across -2.8 to 2.8 radians, with up to 0.05 radians of jitter added next.
					Zvelocity = MathHelper.Lerp(min, max, (float)counter / Game1.GetActorCountMax(ownerIndex));

					Zvelocity += (Rand.GetRandomFloat(-0.05f, 0.05f));
					// Horizontal reach is 9 and vertical reach is -2, so the pieces lie on a wide,
					// flat ellipse instead of a circle.
					velocity.X = leftLengthMax * (float)Math.Sin(Zvelocity);
					velocity.Y = RightLengthMax * (float)Math.Cos(Zvelocity);
					float edge = MathHelper.Pi;
					float center = 0f;
					// Blend works out to 1 - |angle|/π, which is 1 at the front of the ring and
					// nearer 0 at its ends. For example, an angle of 2.8 gives about 0.109 and a
					// size factor of 0.8·0.109 + 0.3·0.891 ≈ 0.355.
					float blend = (Math.Abs(Zvelocity) - edge) / (center - edge);
					float centerScale = 0.8f;
					float edgeScale = 0.3f;
					scale *= centerScale * blend + edgeScale * (1 - blend);
					scale *= 0.7f;
					scale.X *= 1.5f;
					scale.Y *= 0.98f;
					velocity *= 0.8f;
					// The ellipse is turned to follow the owner's velocity using atan2(-vx, vy).
					// An owner moving straight down in +Y gives angle 0 and no turn.
					Matrix rot = Matrix.CreateRotationZ((float)Math.Atan2(-Game1.GetActorVelocity(ownerIndex).X, Game1.GetActorVelocity(ownerIndex).Y));
					velocity = Vector2.Transform(velocity, rot);
					rotation = (float)Math.Atan2(-Game1.GetActorVelocity(ownerIndex).X, Game1.GetActorVelocity(ownerIndex).Y);
					break;

				default:
					break;
			}
			// The piece stays invisible on frames 0 to 7, appears fully opaque on frame 8, and
			// starts fading by 12 per frame after frame 15.
			if (currentFrame == 8)
			{
				opacity = 255;
			}
			if (currentFrame > 15)
			{
				opacity -= 12;
				scale.Y *= 0.98f;
			}
			scale *= 0.98f;
			velocity *= 0.95f;

			if (currentFrame > 35)
				Reset();
		}
		public void ShotgunSpark()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					texture = 1;
					sheetIndex = 102;
					DefaultSprite();
					addBlend = true;
					// Speed is adjusted against whatever Zvelocity holds on entry. The vertical
					// part is cut more as vx grows: vx 15 gives a factor of 1 + (0.07 - 1)·0.5 =
					// 0.535.
					velocity = Rand.GetRandomVector2(20, 10, -4, 4);
					if (velocity.X > Zvelocity)
						velocity.Y *= MathHelper.Lerp(1, 0.07f, velocity.X / 30);
					
					velocity *= 1.5f;
					position = Game1.GetActorPosition(ownerIndex);
					// When the owner faces one way the spark is mirrored and placed 80 units to
					// the left. When it faces the other way it is placed 80 units to the right.
					if (Game1.GetActorFacing(ownerIndex) == true)
					{
						velocity.X *= -1;
						position.X -= 80;
					}
					else
					{
						position.X += 80;
					}
					// Width is fixed at 0.15 before the random size factor, which makes a thin
					// streak. The rotation below then points it along its velocity.
					scale.X = 0.15f;
					scale *= Rand.GetRandomFloat(0.25f, 1.30f);
					// The owner's velocity is added after mirroring, so sparks carry the shooter's
					// motion.
					velocity += Game1.GetActorVelocity(ownerIndex);
					rotation = (float)((Math.Acos((-1) * velocity.Y / (Math.Sqrt(Math.Pow(velocity.X, 2) + Math.Pow(velocity.Y, 2))))));

					if (velocity.X < 0)
						rotation *= -1;
					break;
				default:
					break;
			}
			// Red drops by 25 per frame on frames 4 to 7, and after frame 7 red and green keep
			// draining as the spark flattens.
			if (currentFrame < 8 && currentFrame > 3)
			{
				red -= 25;
			}
			velocity *= 0.85f;
			scale *= 0.985f;
			if (currentFrame > 7)
			{
				scale.Y *= 0.93f;
				red -= 3;
				green -= 9;
			}
			if (currentFrame > 20)
			{
				opacity -= 10;
			}
			if (currentFrame >= 30)
				Reset();
		}

		public void DandySmoke()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					red = 255;
					green = 255;
					blue = 255;
					opacity = 0;
					addBlend = false;
					fixBlend = false;

					sheetIndex = 46;

					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					// The arc limits are about 5 degrees and -3.6 degrees in radians. They are
					// interpolated by the owner's current frame, with up to 0.2 radians of jitter,
					// and then offset by 10.3 radians.
					float max = 5.0f * 3.14159f / 180;
					float min = -3.6f * 3.14145f / 180;

					float leftLengthMax = 90;
					float RightLengthMax = -90;
					// Reach grows with the owner's WildPlusPOW at 0.05% per point, so 1000 points
					// turns the 90-unit radius into 135.
					leftLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					RightLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					Zvelocity = MathHelper.Lerp(min, max, Game1.GetActorFrame(ownerIndex));

					Zvelocity += (Rand.GetRandomFloat(-0.2f, 0.2f));
					Zvelocity += 6 + 4.3f;

					rotation = Zvelocity - 1.07f - 3.5f;
					rotation += (Rand.GetRandomFloat(-0.05f, 0.05f));
					// When the owner is not facing, the angle is mirrored, which reflects the arc
					// horizontally.
					if (Game1.GetActorFacing(ownerIndex) != true)
					{
						Zvelocity *= -1;
						rotation *= -1;
					}
			
					// Position is placed on the arc at radius 90 horizontally and -90 vertically.
					// Velocity then points the same way at half that length, so the smoke pushes
					// outward.
					position.X += (leftLengthMax * (float)Math.Sin(Zvelocity) + 0);
					position.Y += (RightLengthMax * (float)Math.Cos(Zvelocity) + 0);

					velocity.X = leftLengthMax * (float)Math.Sin(Zvelocity);
					velocity.Y = RightLengthMax * (float)Math.Cos(Zvelocity);

					velocity *= 0.5f;
	
					position += Rand.GetRandomVector2(-2, 2, -2, 2);
					scale *= Rand.GetRandomFloat(0.2f, 1.0f);
					// Rotation and Zvelocity are then randomised, so every puff gets its own spin
					// angle.
					rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);
					Zvelocity = Rand.GetRandomFloat(-0.01f, 0.01f);
					velocity += Rand.GetRandomVector2(-5, 5, -5, 5);
					break;
				default:
					break;
			}

			// Velocity loses 5% per frame, and the puff is reset on frame 41.
			velocity *= 0.95f;
			Zvelocity *= 0.9f;

			if (currentFrame > 40)
			{
				Reset();
			}

		}

		public void DandySmokeOLD()
		{

			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					red = 255;
					green = 255;
					blue = 255;
					opacity = 0;
					addBlend = false;
					fixBlend = false;

					sheetIndex = 1;

					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					float max = 5.0f * 3.14159f / 180;
					float min = -3.6f * 3.14145f / 180;

					float leftLengthMax = 90;
					float RightLengthMax = -90;
					leftLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					RightLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					Zvelocity = MathHelper.Lerp(min, max, Game1.GetActorFrame(ownerIndex));

					Zvelocity += (Rand.GetRandomFloat(-0.2f, 0.2f));
					Zvelocity += 10.3f;

					rotation = Zvelocity - 1.07f - 3.5f;
					rotation += (Rand.GetRandomFloat(-0.05f, 0.05f));
					if (Game1.GetActorFacing(ownerIndex) != true)
					{
						Zvelocity *= -1;
						rotation *= -1;
					}

					position.X += (leftLengthMax * (float)Math.Sin(Zvelocity) + 0);
					position.Y += (RightLengthMax * (float)Math.Cos(Zvelocity) + 0);

					velocity.X = leftLengthMax * (float)Math.Sin(Zvelocity);
					velocity.Y = RightLengthMax * (float)Math.Cos(Zvelocity);

					// Only 5% of the outward vector is kept, and 1 is taken from velocity.Y, with
					// a further scatter of up to 20 units on each axis.
					velocity *= 0.05f;
					position += Rand.GetRandomVector2(-2, 2, -2, 2);
					velocity.Y -= 1;
					scale *= Rand.GetRandomFloat(0.4f, 1.0f);
					position += Rand.GetRandomVector2(-20, 20, -20, 20);
					rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);
					Zvelocity = Rand.GetRandomFloat(-0.01f, 0.01f);
					scale *= 0.6f;
					break;
				default:
					break;
			}
			scale.Y += 0.01f;
			scale.X += 0.01f;
			// Each frame takes 0.5 from velocity.Y before the 0.9 damping, and adds the small
			// random Zvelocity to rotation for a slow spin.
			velocity.Y -= 0.5f;
			velocity *= 0.9f;
			rotation += Zvelocity;
			// The colour passes in stages: frames 1 to 7 cut blue and green, frames 4 to 11 raise
			// opacity, later frames drain green and then red, and after frame 20 the puff fades
			// and slows.
			if (currentFrame > 0)
			{
				if (currentFrame < 8)
				{
					blue = Deplete(blue, 85);
					green = Deplete(green, 20);
					scale.Y += 0.01f;
					scale.X += 0.01f;
				}
				if (currentFrame > 3 && currentFrame < 12)
				{
					opacity = Inflate(opacity, 20);
				}
				if (currentFrame > 7)
				{
					green = Deplete(green, 15);
				}
				if (currentFrame > 11)
				{
					red = Deplete(red, 30);
				}
				if (currentFrame > 20)
				{
					opacity = Deplete(opacity, 15);
					velocity *= 0.9f;
				}
			}
			if (currentFrame > 40)
				Reset();
		}

		public void DandySmokeOLDD()
		{

			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					red = 255;
					green = 255;
					blue = 255;
					opacity = 0;
					addBlend = false;
					fixBlend = false;

					sheetIndex = 1;

					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					float max = 5.0f * 3.14159f / 180;
					float min = -3.6f * 3.14145f / 180;

					float leftLengthMax = 90;
					float RightLengthMax = -90;
					leftLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					RightLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					Zvelocity = MathHelper.Lerp(min, max, Game1.GetActorFrame(ownerIndex));

					Zvelocity += (Rand.GetRandomFloat(-0.2f, 0.2f));
					Zvelocity += 10.3f;

					rotation = Zvelocity - 1.07f - 3.5f;
					rotation += (Rand.GetRandomFloat(-0.05f, 0.05f));
					if (Game1.GetActorFacing(ownerIndex) != true)
					{
						Zvelocity *= -1;
						rotation *= -1;
					}

					position.X += (leftLengthMax * (float)Math.Sin(Zvelocity) + 0);
					position.Y += (RightLengthMax * (float)Math.Cos(Zvelocity) + 0);

					velocity.X = leftLengthMax * (float)Math.Sin(Zvelocity);
					velocity.Y = RightLengthMax * (float)Math.Cos(Zvelocity);

					velocity *= 0.5f;
					position += Rand.GetRandomVector2(-2, 2, -2, 2);
					scale *= Rand.GetRandomFloat(0.2f, 1.0f);
					rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);
					Zvelocity = Rand.GetRandomFloat(-0.01f, 0.01f);
					velocity += Rand.GetRandomVector2(-5, 5, -5, 5);
					// The puff starts at a tenth of its random size and grows by 0.09 per frame on
					// frames 1 to 7. It shrinks again by 10% per frame after frame 20.
					scale *= 0.1f;
					position = Game1.GetActorPosition(ownerIndex);
					break;
				default:
					break;
			}
			scale.Y += 0.01f;
			scale.X += 0.01f;
			velocity.Y -= 0.5f;
			velocity *= 0.88f;
			Zvelocity *= 0.9f;
			rotation += Zvelocity;
			if (currentFrame > 0)
			{
				if (currentFrame < 8)
				{
					blue = Deplete(blue, 85);
					green = Deplete(green, 20);
					scale.Y += 0.09f;
					scale.X += 0.09f;
				}
				if (currentFrame > 3 && currentFrame < 12)
				{
					opacity = Inflate(opacity, 20);
				}
				if (currentFrame > 7)
				{
					green = Deplete(green, 15);
				}
				if (currentFrame > 11)
				{
					red = Deplete(red, 30);
				}
				if (currentFrame > 20)
				{
					opacity = Deplete(opacity, 15);
					velocity *= 0.9f;
					scale *= 0.9f;
				}
			}
			if (currentFrame > 40)
				Reset();
		}

		public void ArmorHit()
		{
			switch (currentFrame)
			{
				case 0: // Initialize particles
					red = 0;
					green = 255;
					blue = 255;
					opacity = 0;
					addBlend = false;
					sheetIndex = 69;
					DefaultSprite();
					// Zvelocity is the pulse rate in radians per frame for the sine below.
					Zvelocity = 0.05f;
					position.Y = Game1.GetActorHitBox(ownerIndex).Center.Y;
					if (Game1.GetActorFacing(ownerIndex))
					{
						facingLeft = true;
						position.X = Game1.GetActorHitBox(ownerIndex).Left - 20;
					}
					else
					{
						facingLeft = false;
						position.X = Game1.GetActorHitBox(ownerIndex).Right + 20;
					}
					break;
				default:
					break;
			}

			// Green oscillates as 75·sin(frame·0.05) + 128, which is 128 at frame 0 and peaks near
			// 203 around frame 31. Opacity follows the same wave between about 60 and 140.
			green = (byte)((float)Math.Sin(currentFrame * Zvelocity) * 75.0f + 128);
			opacity = (byte)((float)Math.Sin(currentFrame * Zvelocity) * 40.0f + 100);

			// The marker follows the owner's hitbox every frame, 40 units outside the edge it
			// faces, plus the owner's shake offset.
			position.Y = Game1.GetActorHitBox(ownerIndex).Center.Y;
			if (Game1.GetActorFacing(ownerIndex))
			{
				facingLeft = true;
				position.X = Game1.GetActorHitBox(ownerIndex).Left - 40;
			}
			else
			{
				facingLeft = false;
				position.X = Game1.GetActorHitBox(ownerIndex).Right + 40;
			}
			position += Game1.GetActorShake(ownerIndex);
			// This effect has no frame limit. It lasts until the owner has type 41, takes hitstun
			// or is flagged as a projectile.
			if (Game1.GetActorType(ownerIndex) == 41 || Game1.GetActorHitStun(ownerIndex) > 0 || Game1.GetActorProjectile(ownerIndex) == true)
			{
				Reset();
			}
		}

		public void ArmorRestore()
		{
			switch (currentFrame)
			{
				case 0:
					red = 252;
					green = 020;
					blue = 200;
					opacity = 150;
					addBlend = false;
					fixBlend = false;
					sheetIndex = 12;
					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					// The spark spawns in a random direction at a distance of 100 to 300 units
					// from the owner.
					position += Vector2.Normalize((Rand.GetRandomVector2(-1, 1, -1, 1))) * (Rand.GetRandomFloat(100, 300));
					rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);
					scale.X *= Rand.GetRandomFloat(0.3f, 1.3f);
					scale.Y *= Rand.GetRandomFloat(0.3f, 1.3f);
					break;
				default:
					break;
			}
			// Scale moves 0.9% of the way toward 0.6 each frame, and rotation decays toward 0.
			scale += (new Vector2(0.6f, 0.6f) - scale) * 0.009f;
			scale *= 0.999f;
			rotation *= 0.93f;
			// The pull toward the owner grows with age: frame 10 closes 4.5% of the gap. After
			// frame 18 a second pull adds 0.0065 per frame, so frame 20 closes 9% and then 13% of
			// what remains.
			position += (Game1.GetActorPosition(ownerIndex) - position) * ((0.0045f * (float)currentFrame));
			if (currentFrame > 18)
			{
				position += (Game1.GetActorPosition(ownerIndex) - position) * ((0.0065f * (float)currentFrame));
				blue = Deplete(blue, 20);
				green = Deplete(green, 30);
				red = Deplete(red, 30);
				opacity = Deplete(opacity, 40);
				scale *= 0.9f;
			}
			else
			{
				opacity -= 2;
				green += 5;
				blue++;
				// Before frame 19 red flickers: odd frames show 252 minus the frame number, and
				// even frames show none.
				if (currentFrame % 2 == 1)
					red = (byte)(252 - currentFrame);
				else
					red = 0;
			}

			if (currentFrame > 30)
				Reset();
		}

		public void PitchBlade()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					red = 255;
					green = 255;
					blue = 255;
					opacity = 0;
					addBlend = false;
					fixBlend = false;
					sheetIndex = 48;

					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					origin.X = 5;
					origin.Y = 6;

					// The spread limits are ±π divided by the owner's count maximum. Lerp is given
					// counter directly rather than a fraction, so counter 0 gives max, counter 1
					// gives min, and larger counters go past min.
					float max = 3.14159f / Game1.GetActorCountMax(ownerIndex);
					float min = -3.14145f / Game1.GetActorCountMax(ownerIndex);

					float leftLengthMax = 90;
					float RightLengthMax = -90;
					leftLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					RightLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					scale.Y = 3;
					scale.X = 6;
					// The blade starts 6 wide by 3 tall, and WildPlusPOW adds 0.5% per point, so
					// 200 points doubles it.
					scale *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.005f;
					Zvelocity = MathHelper.Lerp(max, min, counter);
					Zvelocity += (Rand.GetRandomFloat(-0.08f, 0.05f));
					Zvelocity += 10.0f;
					
					rotation = Zvelocity;

					// When the owner is not facing, the angle and rotation are mirrored and the
					// origin moves to x 47, so the blade pivots from its other end.
					if (Game1.GetActorFacing(ownerIndex) != true)
					{
						Zvelocity *= -1;
						rotation *= -1;
						facingLeft = false;
						origin.X = 47;
					}
					else
						facingLeft = true;

					// The blade is placed 2.8 times farther out than the velocity direction, 252
					// units at base reach.
					position.X += (leftLengthMax * (float)Math.Sin(Zvelocity) * 2.8f + 0);
					position.Y += (RightLengthMax * (float)Math.Cos(Zvelocity) * 2.8f + 0);

					velocity.X = leftLengthMax * (float)Math.Sin(Zvelocity);
					velocity.Y = RightLengthMax * (float)Math.Cos(Zvelocity);

					velocity *= 0.07f;
					scale.Y *= 0.86f;
					scale.X *= 0.98f;
					break;
				default:
					break;
			}
			velocity *= 0.88f;
			// Opacity rises by 8 per frame until frame 24, then falls by 40 per frame until the
			// reset after frame 30.
			opacity += 8;
			red = Deplete(red, 8);
			green = Deplete(green, 4);
			scale.Y *= 0.88f;
			scale.X *= 0.96f;
			
			if (currentFrame > 24)
			{
				opacity -= 40;
				red = Deplete(red, 30);
				green = Deplete(green, 30);
			}
			if (currentFrame > 30)
				Reset();
		}
		public void DandySparkle()
		{
			switch (currentFrame)
			{
				case 0: //Initialize the sparks.
					red = 255;
					green = 255;
					blue = 255;
					opacity = 255;
					addBlend = true;

					sheetIndex = 46;

					DefaultSprite();
					position = Game1.GetActorPosition(ownerIndex);
					float max = 5.0f * 3.14159f / 180;
					float min = -3.6f * 3.14145f / 180;

					float leftLengthMax = 90;
					float RightLengthMax = -90;
					leftLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					RightLengthMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
					Zvelocity = MathHelper.Lerp(min, max, Game1.GetActorFrame(ownerIndex));

					// The jitter range -0.08 to 0.05 is not centred, so it shifts the sparkles
					// slightly toward negative angles.
					Zvelocity += (Rand.GetRandomFloat(-0.08f, 0.05f));
					Zvelocity += 10f;

					if (Game1.GetActorFacing(ownerIndex) != true)
					{
						Zvelocity *= -1;
					}

					position.X += (leftLengthMax * (float)Math.Sin(Zvelocity) + 0);
					position.Y += (RightLengthMax * (float)Math.Cos(Zvelocity) + 0);

					velocity.X = leftLengthMax * (float)Math.Sin(Zvelocity);
					velocity.Y = RightLengthMax * (float)Math.Cos(Zvelocity);

					// Only 5% of the arc vector is kept as drift, and the sparkle is scattered up
					// to 5 units on each axis.
					velocity *= 0.05f;
					position += Rand.GetRandomVector2(-5, 5, -5, 5);
					scale *= 0.5f;
					break;
				default:
					break;
			}
			velocity *= 0.95f;
			scale *= 0.9f;
			// Green drains from the start, red after frame 15 and opacity after frame 24, with the
			// sparkle reset after frame 30.
			green = Deplete(green, 15);
			if (currentFrame > 15)
			{
				red = Deplete(red, 40);
			}
			if (currentFrame > 24)
			{
				opacity = Deplete(opacity, 40);
			}
			if (currentFrame > 30)
				Reset();
		}

	}
}
