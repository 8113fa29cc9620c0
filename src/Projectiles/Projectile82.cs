/*
 * A homing projectile that bounces off tiles. Each AI tick it glows, turns its sprite along its
 * velocity and drops one gravity-free dust particle. Whenever Calculation.SearchRecentlyNPC
 * returns an NPC for its center and 600, it steers at that NPC. Tile hits bounce it while
 * penetrate is above zero, and PostKill plays its ending burst.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class Projectile82 : ModProjectile
	{
			
			public override void AI(){
			projectile.light = 3;
			// Adding 1.57, about a quarter turn, lines the sprite's vertical axis up with the
			// direction of travel.
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
		
		int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 129, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 75, new Color(255, 255, 255), 2f);
        Main.dust[dust].noGravity = true;
		
		Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
		NPC npc;
		npc = Calculation.SearchRecentlyNPC(center,600);
		if(npc != null){
			Vector2 targetCenter = npc.position + new Vector2(npc.width, npc.height) / 2f;
			// The velocity is replaced outright, so the turn is instant at a fixed speed of 7. A
			// target straight below gives angle π/2 and a velocity of (0, 7).
			float angle = (float)(Math.Atan2(targetCenter.Y - center.Y, targetCenter.X - center.X));
            Vector2 vel = new Vector2((float)(Math.Cos(angle)*7f), (float)(Math.Sin(angle)*7f));
			projectile.velocity = vel;
		}
			}
			
    		
			public override bool OnTileCollide(ref Vector2 velocityChange)
    	{



			// penetrate is only read here, never lowered, so this branch depends on other code
			// setting penetrate to zero or below.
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

			// On each axis where the velocity differs from velocityChange, it takes the negated
			// velocityChange value. For example, velocityChange (5, -3) with velocity (0, -3)
			// becomes (-5, -3).
			if (projectile.velocity.X != velocityChange.X) { projectile.velocity.X = -velocityChange.X; }
            if (projectile.velocity.Y != velocityChange.Y) {projectile.velocity.Y = -velocityChange.Y;}
            

            return false;
            
			}
    	
    		}
				public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
			{

				double newStartingAngle = rot;
				// This is a 2D rotation of vecToRot about origin by rot radians. With origin (0,
				// 0), vecToRot (1, 0) and rot π/2, the result is about (0, 1).
				float newXOriginGraph = (float)((Math.Cos(newStartingAngle) * (vecToRot.X - origin.X)) - (Math.Sin(newStartingAngle) * (vecToRot.Y - origin.Y)) + origin.X);
				float newYOriginGraph = (float)((Math.Sin(newStartingAngle) * (vecToRot.X - origin.X)) + (Math.Cos(newStartingAngle) * (vecToRot.Y - origin.Y)) + origin.Y);

				return new Vector2(newXOriginGraph, newYOriginGraph);

			}
			
			public override void PostKill()
            {
                // Tile broken effect
                Terraria.Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);

                Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);

                for (int i = 0; i < 20; i++)
                {
                    // Spawns twenty large particles at scale 8, each pushed at fifteen times the
                    // final velocity.
                    int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 15f, projectile.velocity.Y * 15f, 10, Color.White, 8f);
                }
			}
	}
}
