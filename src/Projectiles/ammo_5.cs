/*
 * Steers a projectile toward the nearest hittable enemy, or straight ahead when none is found, by
 * nudging each velocity axis toward a desired velocity of length 12. Each tick it also grows its
 * speed by 2%, faces its heading and leaves dust. The search runs only once ai[1] exceeds 10, and
 * a miss with ai[1] at 30 or more sets ai[0] to 1 and clears ai[1]. Tile hits spend one
 * penetration and bounce until none is left.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class ammo_5 : ModProjectile
	{
		/// <summary>
		/// Rotates vecToRot about origin by rot radians with the standard 2D rotation; origin
		/// (0,0), point (1,0) and rot π/2 give about (0,1).
		/// </summary>
		public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
		{
			return new Vector2(
					   (float)(Math.Cos(rot) * (vecToRot.X - origin.X) - Math.Sin(rot) * (vecToRot.Y - origin.Y) + origin.X),
					   (float)(Math.Sin(rot) * (vecToRot.X - origin.X) + Math.Cos(rot) * (vecToRot.Y - origin.Y) + origin.Y)
			);
		}
		
		public override void AI()
		{
			projectile.velocity.X *= 1.02f;
			projectile.velocity.Y *= 1.02f;
		    projectile.rotation = (((float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X)) + 1.57f);
			int ddd = Dust.NewDust(projectile.position, projectile.width, projectile.height, 150, projectile.velocity.X * 0.3f, projectile.velocity.Y * 0.3f, 100, new Microsoft.Xna.Framework.Color( 255,255,255,255), 2);
			Main.dust[ddd].noGravity = true;
			if (projectile.velocity.X > 0)
			{
		                projectile.spriteDirection = 1;
					  
	            } 
            else if (projectile.velocity.X < 0) 
                {
                   projectile.spriteDirection = -1;
                }
			float aimX= projectile.position.X;
			float aimY=projectile.position.Y;
			bool foundTarget = false;
			float aimDist = 800f;
			if (projectile.ai[1] > 10f)
			{
				// Picks the closest active, damageable, hostile NPC with more than 5 max life by
				// Manhattan distance between centers, starting from an 800 limit and keeping only
				// those in line of sight.
				for (int npcIndex = 0; npcIndex < 200; npcIndex++)
				{
					if(Main.npc[npcIndex].active && !Main.npc[npcIndex].dontTakeDamage && !Main.npc[npcIndex].friendly && Main.npc[npcIndex].lifeMax > 5)
					{
						float lengthX = Main.npc[npcIndex].position.X + (Main.npc[npcIndex].width / 2);
						float lengthY = Main.npc[npcIndex].position.Y + (Main.npc[npcIndex].height / 2);
						float npcDist = ((Math.Abs((((projectile.position.X + (projectile.width / 2)) - lengthX)))) + (Math.Abs((((projectile.position.Y + (projectile.height / 2)) - lengthY)))));
						if (npcDist < aimDist && Collision.CanHit(new Vector2(projectile.position.X + (projectile.width / 2), projectile.position.Y + (projectile.height / 2)), 1, 1, Main.npc[npcIndex].position, Main.npc[npcIndex].width, Main.npc[npcIndex].height))
						{
							aimDist = npcDist;
							aimX= lengthX;
							aimY= lengthY;
							foundTarget = true;
						}
					}
				}
			}
			if (!foundTarget)
			{
				// Without a target the aim point lies 100 velocity steps ahead, so the steering
				// keeps the current heading.
				aimX= projectile.position.X + (projectile.width / 2) + projectile.velocity.X*100;
				aimY= projectile.position.Y + (projectile.height / 2) + projectile.velocity.Y*100;
				if (projectile.ai[1] >= 30f)
				{
					projectile.ai[0] = 1f;
					projectile.ai[1] = 0f;
					projectile.netUpdate = true;
				}
			}
            
			float speed = 12f;
			float inertia = 0.25f;
			Vector2 projectileCenter = new Vector2(projectile.position.X + (projectile.width * 0.5f), projectile.position.Y + (projectile.height * 0.5f));
			float targetX = aimX- projectileCenter.X;
			float targetY = aimY - projectileCenter.Y;
			float targetDist = (float)Math.Sqrt(targetX * targetX+ targetY * targetY);
			// Scales the offset to length speed (12): an offset of (30, 40) has length 50, giving
			// a desired velocity of (7.2, 9.6).
			targetDist = speed / targetDist;
			targetX *= targetDist;
			targetY *= targetDist;
			// Each axis moves 0.25 toward the desired value, or 0.75 when it points the opposite
			// way; velocity.X of -2 with targetX 6 becomes -1.75, then -1.25.
			if (projectile.velocity.X < targetX)
			{
				projectile.velocity.X += inertia;
									
				if (projectile.velocity.X < 0f && targetX > 0f)
				{
					projectile.velocity.X+=inertia*2;
				}
			}
			else if (projectile.velocity.X > targetX)
				{
					projectile.velocity.X -= inertia;
										if (projectile.velocity.X > 0f && targetX < 0f)
						{
							projectile.velocity.X -= inertia*2;
						}
				}
			if (projectile.velocity.Y < targetY)
			{
				projectile.velocity.Y += inertia;
									
				if (projectile.velocity.Y < 0f && targetY > 0f)
				{
					projectile.velocity.Y += inertia*2;
				}
			}
			else if (projectile.velocity.Y > targetY)
				{
					projectile.velocity.Y -= inertia;
										if (projectile.velocity.Y > 0f && targetY < 0f)
					{
						projectile.velocity.Y -= inertia*2;
					}
				}
		}
		
		public override bool OnTileCollide(ref Vector2 velocityChange)
		{
			projectile.penetrate--;
			
			if(projectile.penetrate<=0){
				return true;
			}
			else{
			
			if(Main.netMode!=2){
				Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			}

			// An axis that differs from velocityChange is the one the tile stopped, so it takes
			// the negation of velocityChange there and the projectile bounces.
			if (projectile.velocity.X != velocityChange.X)
			{
				projectile.velocity.X = -velocityChange.X;
			}
			if (projectile.velocity.Y != velocityChange.Y)
			{
				projectile.velocity.Y = -velocityChange.Y;
			}
			return false;
			}
		}
	}
}
