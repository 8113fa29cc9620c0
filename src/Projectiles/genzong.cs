/*
 * An animated projectile that trails dust and, on each NPC hit, bursts into eighteen new
 * projectiles. The burst is spread around a shared rotating angle. AI only emits dust and steps
 * the frame; DealtNPC does the spawning.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
	public class genzong : ModProjectile
	{
		/// <summary>
		/// These fields are static, so every genzong instance shares them, and the spread keeps
		/// turning from one hit to the next.
		/// </summary>
		private static float angle = 0f;
		private static float speedX = 0f;
		private static float speedY = 0f;
		public override void AI()
		{
			if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				int m6 = Dust.NewDust(projectile.position, projectile.width, projectile.height,
				6, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
			}
			// Moves to the next frame once frameCounter exceeds 0.9, and wraps frame 6 back to 1.
			if (projectile.frameCounter > 0.9){projectile.frame++;projectile.frameCounter = 0;}
			if(projectile.frame>=6){projectile.frame =1;}
		}
		public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			for (int i = 0; i < 3; i++)
			{
				// Each pass turns the direction by one radian, with speed 6 split as Sin on X and
				// Cos on Y.
				angle++;
				speedX = (float)Math.Sin(angle) * 6f;
				speedY = (float)Math.Cos(angle) * 6f;
				// Each pass spawns one genzonga and two shenqi at a fixed 105 damage. It then
				// spawns three of type 274 at the parent's damage, with knockback 250, 300 and
				// 350.
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, speedX, 	speedY, "Thelastwar:genzonga", 105, 250f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, speedX, 	speedY, "Thelastwar:shenqi", 105, 250f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, speedX, speedY, "Thelastwar:shenqi", 105, 250f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, speedX, speedY, 274, projectile.damage, 250f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, speedX, speedY, 274, projectile.damage, 300f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, speedX, speedY, 274, projectile.damage, 350f, Main.myPlayer, 0f, 0f);
			}
		}
	}
}
