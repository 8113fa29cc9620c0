/*
 * An arrow that draws a dense, motionless dust line, speeds up as it flies, and ends with a dust
 * burst on death.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
	public class jian2 : ModProjectile
	{
		public override void AI()
		{
			// Spawns ten dust per tick, each with the arrow's alpha, zero velocity and no gravity,
			// so they hang in place and form a solid line.
			for (int i = 0; i < 10; ++i)
			{
				//优化旋转
				projectile.rotation = (float)Math.Atan2(projectile.velocity.Y,	projectile.velocity.X) + 1.57f;
				int temp = Dust.NewDust(projectile.position, projectile.width,projectile.height, 202, projectile.velocity.X, projectile.velocity.Y, 100, Color.White, 1.5f);
				Main.dust[temp].alpha = projectile.alpha;
				Main.dust[temp].velocity *= 0f;
				Main.dust[temp].noGravity = true;
			}
			// Velocity grows 1% every other tick and compounds: after 100 ticks that is 50 steps,
			// about 1.01^50 ≈ 1.64 times the launch speed.
			if (projectile.timeLeft % 2 == 0)
			{
				projectile.velocity.Y *= 1.01f;
				projectile.velocity.X *= 1.01f;
			}
		}
		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			for (int j = 0; j < 5; j++)
			{
				int d6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 202, projectile.velocity.X * 0.5f, projectile.velocity.Y * 0.5f, 100, Color.White, 2f);
			}
		}
	}
}
