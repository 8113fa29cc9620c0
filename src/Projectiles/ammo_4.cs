/*
 * Turns a projectile to face its velocity and trails two kinds of dust every other tick, except on
 * a dedicated server, while counting those ticks in a field that wraps to 0 at 225.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class ammo_4 : ModProjectile
	{
		int a=0;
	    
		public override void AI()
		{
		    if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				// Adds about a quarter turn (1.57 rad) to the heading.
				projectile.rotation = (((float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X)) + 1.57f);
				int num48 = Dust.NewDust(projectile.position, projectile.width, projectile.height,181,projectile.velocity.X * 0.5f, projectile.velocity.Y * 0.5f, 100, new Microsoft.Xna.Framework.Color( 255,255,255,255), 1.6f);
				int dust5=Dust.NewDust(projectile.position, projectile.width, projectile.height,156, projectile.velocity.X * 0.5f, projectile.velocity.Y * 0.5f, 100, new Microsoft.Xna.Framework.Color( 255,255,255,255), 1.6f);
				a=a+1;
					if (a >= 225)
			{
				
				a= 0;
				
			}
			}
			
				
		}
	}
}
