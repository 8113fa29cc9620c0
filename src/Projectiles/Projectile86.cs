/*
 * Turns the sprite along its heading every tick. On ticks where timeLeft is even, and only when
 * not running as a dedicated server, it adds white light at the center and spawns one dust
 * particle of each of three types. On odd ticks only the rotation changes.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
namespace Thelastwar.Projectiles
{
	public class Projectile86 : ModProjectile
	{

		public override void AI()
		{
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
			// The three blocks share one condition, so on an even tick light is added three times
			// and three particles appear together.
			if(projectile.timeLeft % 2 == 0 && Main.netMode != 2){
				Lighting.AddLight(projectile.Centre, .95f, .95f, .95f);
      			int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 15, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, new Color(255, 255, 255), 1.5f);

			}
			if(projectile.timeLeft % 2 == 0 && Main.netMode != 2){
				Lighting.AddLight(projectile.Centre, .95f, .95f, .95f);
				int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 29, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, new Color(255, 255, 255), 1.5f);
			}
			if(projectile.timeLeft % 2 == 0 && Main.netMode != 2){
				Lighting.AddLight(projectile.Centre, .95f, .95f, .95f);
				int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 45, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, new Color(255, 255, 255), 1.5f);
			}
		}
	}
}
