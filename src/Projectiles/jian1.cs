/*
 * An arrow that faces its direction of travel and leaves a dust trail on even ticks when not on
 * the server. On death it hits tiles, plays a sound and bursts five dust at half its velocity.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
	public class jian1 : ModProjectile
	{
		public override void AI()
		{
			//优化旋转
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y,
				(double)projectile.velocity.X) + 1.57f;
			// netMode 2 is the dedicated server, so dust is skipped there.
			if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				int trail = Dust.NewDust(projectile.position, projectile.width, projectile.height, 112, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 1.3f);
			}
		}
		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			for (int j = 0; j < 5; j++)
			{
				int d6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 112, projectile.velocity.X * 0.5f, projectile.velocity.Y * 0.5f, 100, Color.White, 2f);
			}
		}
	}
}
