/*
 * A projectile that speeds up by 2 percent each tick and trails gravity-free dust. Once ai[1]
 * exceeds 10, it looks for the nearest visible hostile NPC. It then nudges each velocity axis
 * toward a speed-12 vector aimed at that NPC, or at a point far ahead on its current heading. Tile
 * hits use up penetrate and bounce it until penetrate reaches zero.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class ammo_6 : ModProjectile
	{
			
			public override void AI(){
		// The multiplier compounds: after 10 ticks the speed is about 1.22 times the start.
		projectile.velocity.X *= 1.02f;
		projectile.velocity.Y *= 1.02f;
		projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
		
		int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 150, projectile.velocity.X * 0.3f, projectile.velocity.Y * 0.3f, 100, new Color(255, 255, 255), 2f);
        Main.dust[dust].noGravity = true;
		
		// When velocity.X is exactly zero, spriteDirection keeps its last value.
		if (projectile.velocity.X > 0f)
        {
            projectile.spriteDirection = 1;
        }
        else if (projectile.velocity.X < 0f)
        {
            projectile.spriteDirection = -1;
        }
		
		float targetX = projectile.position.X;
        float targetY = projectile.position.Y;
        bool foundTarget = false;
        // This is the largest distance a target may have. Each accepted NPC then lowers it, so the
        // loop ends on the nearest one.
        float targetDistance = 800f;
        // Below this threshold no NPC is considered, and the fallback heading below is used
        // instead.
        if (projectile.ai[1] > 10f)
        {
            // The loop walks a fixed 200 slots of Main.npc.
            for (int npcIndex = 0; npcIndex < 200; npcIndex++)
            {
                // NPCs are skipped if they are inactive, immune to damage, friendly, or have a
                // maximum life of 5 or less.
                if (Main.npc[npcIndex].active && !Main.npc[npcIndex].dontTakeDamage && !Main.npc[npcIndex].friendly && Main.npc[npcIndex].lifeMax > 5)
                {
                    float npcCenterX = Main.npc[npcIndex].position.X + (Main.npc[npcIndex].width / 2);
                    float npcCenterY = Main.npc[npcIndex].position.Y + (Main.npc[npcIndex].height / 2);
                    // Distance is Manhattan, |dx| + |dy|. An NPC 300 across and 400 down scores
                    // 700, which passes the 800 limit, though its straight-line distance is 500.
                    float distance = Math.Abs(projectile.position.X + (projectile.width / 2) - npcCenterX) + Math.Abs(projectile.position.Y + (projectile.height / 2) - npcCenterY);
                    // Collision.CanHit also has to allow a hit from a 1×1 box at the projectile's
                    // center to the NPC's rectangle.
                    if (distance < targetDistance && Collision.CanHit(new Vector2(projectile.position.X + (projectile.width / 2), projectile.position.Y + (projectile.height / 2)), 1, 1, Main.npc[npcIndex].position, Main.npc[npcIndex].width, Main.npc[npcIndex].height))
                    {
                        targetDistance = distance;
                        targetX = npcCenterX;
                        targetY = npcCenterY;
                        foundTarget = true;
                    }
                }
            }
        }
		if (!foundTarget)
        {
            // With no target, the aim point is 100 velocities ahead, so steering keeps the current
            // heading.
            targetX = projectile.position.X + projectile.width / 2 + projectile.velocity.X * 100f;
            targetY = projectile.position.Y + projectile.height / 2 + projectile.velocity.Y * 100f;
            // After 30, ai[0] is set to 1 and ai[1] reset. netUpdate asks the game to resend the
            // projectile's state.
            if (projectile.ai[1] >= 30f)
            {
                projectile.ai[0] = 1f;
                projectile.ai[1] = 0f;
                projectile.netUpdate = true;
            }
        }
		float speed = 12f;
        float acceleration = 0.25f;
        Vector2 center = new Vector2(projectile.position.X + projectile.width * 0.5f, projectile.position.Y + projectile.height * 0.5f);
        float dirX = targetX - center.X;
        float dirY = targetY - center.Y;
        float length = (float)Math.Sqrt(dirX * dirX + dirY * dirY);
        // This scales the direction to length 12. An offset of (30, 40) has length 50, giving a
        // factor of 0.24 and a desired velocity of (7.2, 9.6).
        length = speed / length;
        dirX *= length;
        dirY *= length;
        // Each axis moves 0.25 toward the desired value. If it still points the opposite way, it
        // moves a further 0.5, so it reverses faster. For example, vx -3 with dirX 6 becomes
        // -2.25.
        if (projectile.velocity.X < dirX)
        {
            projectile.velocity.X = projectile.velocity.X + acceleration;
            if (projectile.velocity.X < 0f && dirX > 0f)
            {
                projectile.velocity.X = projectile.velocity.X + acceleration * 2f;
            }
        }
        else if (projectile.velocity.X > dirX)
        {
            projectile.velocity.X = projectile.velocity.X - acceleration;
            if (projectile.velocity.X > 0f && dirX < 0f)
            {
                projectile.velocity.X = projectile.velocity.X - acceleration * 2f;
            }
        }
        // The vertical axis follows the same rule, independently of the horizontal one.
        if (projectile.velocity.Y < dirY)
        {
            projectile.velocity.Y = projectile.velocity.Y + acceleration;
            if (projectile.velocity.Y < 0f && dirY > 0f)
            {
                projectile.velocity.Y = projectile.velocity.Y + acceleration * 2f;
            }
        }
        else if (projectile.velocity.Y > dirY)
        {
            projectile.velocity.Y = projectile.velocity.Y - acceleration;
            if (projectile.velocity.Y > 0f && dirY < 0f)
            {
                projectile.velocity.Y = projectile.velocity.Y - acceleration * 2f;
            }
        }
		}
    		
			public override bool OnTileCollide(ref Vector2 velocityChange)
    	{
    		// Every tile hit costs one penetrate. With penetrate 3, the first two hits bounce and
    		// the third returns true.
    		projectile.penetrate--;

			
			if(projectile.penetrate <= 0)
			{
				
				return true;
			}
			else
			{
				
			if (Main.netMode != 2)
			{
				Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			}

			// Each axis where the velocity differs from velocityChange is set to the negated
			// velocityChange. For example, velocityChange (0, 6) with velocity (0, 0) becomes (0,
			// -6).
			if (projectile.velocity.X != velocityChange.X) { projectile.velocity.X = -velocityChange.X; }
            if (projectile.velocity.Y != velocityChange.Y) {projectile.velocity.Y = -velocityChange.Y;}
            

            return false;
            
			}
    	
    		}
				public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
			{

				double newStartingAngle = rot;
				// This rotates vecToRot about origin by rot radians. With origin (1, 1), vecToRot
				// (2, 1) and rot π, the result is about (0, 1).
				float newXOriginGraph = (float)((Math.Cos(newStartingAngle) * (vecToRot.X - origin.X)) - (Math.Sin(newStartingAngle) * (vecToRot.Y - origin.Y)) + origin.X);
				float newYOriginGraph = (float)((Math.Sin(newStartingAngle) * (vecToRot.X - origin.X)) + (Math.Cos(newStartingAngle) * (vecToRot.Y - origin.Y)) + origin.Y);

				return new Vector2(newXOriginGraph, newYOriginGraph);

			}
			
	}
}
