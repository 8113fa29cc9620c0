/*
 * An arrow that points along its flight, trails five kinds of dust off the server, and applies
 * five debuffs to each NPC it hits. On death it throws dust and scrambles its own velocity. AI
 * handles the facing and the trail, DealtNPC the debuffs, and PostKill the impact effects.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
	public class fensan : ModProjectile
	{
		public override void AI()
		{
			//优化旋转
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y,
				(double)projectile.velocity.X) + 1.57f;
			// Dust appears only on even timeLeft ticks and never on a dedicated server (netMode
			// 2).
			if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				int g = Dust.NewDust(projectile.position, projectile.width, projectile.height, 59, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 0.5f);
				int s = Dust.NewDust(projectile.position, projectile.width, projectile.height, 60, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 0.5f);
				int p = Dust.NewDust(projectile.position, projectile.width, projectile.height, 61, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 0.5f);
				int h = Dust.NewDust(projectile.position, projectile.width, projectile.height, 62, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 0.5f);
				int w = Dust.NewDust(projectile.position, projectile.width, projectile.height, 64, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 0.5f);
			}
		}
		public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			// Each call passes a buff type and a duration in ticks; at 60 ticks per second the
			// durations run from one to three seconds.
			npc.AddBuff(24, 180, false);
			npc.AddBuff(31, 60, false);
			npc.AddBuff(20, 180, false);
			npc.AddBuff(44, 120, false);
			npc.AddBuff(69, 60, false);
		}
		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			for (int i = 0; i < 5; i++)
			{
				int d6 = Dust.NewDust(projectile.position, projectile.width, projectile.height,63, projectile.velocity.X*0.2f, projectile.velocity.Y*0.2f, 100, Color.White, 1.2f);
			}
			// Next's upper bound is exclusive, so Next(-5, 6) yields -5..5 and Next(-55, 56)
			// yields -55..55. Together they add an offset of -60 to 60 on each axis.
			projectile.velocity.X += Main.rand.Next(-5, 6);
			projectile.velocity.Y -= Main.rand.Next(-5, 6);
			projectile.velocity.X += Main.rand.Next(-55, 56);
			projectile.velocity.Y -= Main.rand.Next(-55, 56);//更改箭矢飞行轨迹
			// Rotation is recomputed from the scrambled velocity.
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y,projectile.velocity.X)+1.27f;
		}
	}
}
