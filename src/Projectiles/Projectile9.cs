/*
 * A homing projectile that re-aims at speed 7 every fifth tick toward the NPC that
 * Calculation.SearchRecentlyNPC gives for radius 600. On each NPC hit it spawns one
 * Vanilla:Molotov Fire at its position.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;
using System;

namespace Thelastwar.Projectiles
{
	public class Projectile9 : ModProjectile
	{
		public override void AI()
		{
			Vector2 one = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
			if (projectile.timeLeft % 5 == 0)
			{
				Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
				
				NPC target = Calculation.SearchRecentlyNPC(one, 600);
				// Without a target, the current velocity is kept.
				if (target != null)
				{
					Vector2 two = target.position + new Vector2(target.width, target.height) / 2f;
					float rad = (float)Math.Atan2(two.Y - one.Y, two.X - one.X);
					Vector2 vec2 = new Vector2((float)Math.Cos(rad) * 7f, (float)Math.Sin(rad) * 7f);
					projectile.velocity = vec2;
				}
			}
		}
		
		
		public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			// The loop makes a single pass: the static angle steps one radian per hit, so
			// successive fires leave in turning directions at speed 6.
			for (int i = 0; i < 1; i++)
			{
				spinAngle += 1f;
				spinSpeedX = (float)Math.Sin(spinAngle) * 6f;
				spinSpeedY = (float)Math.Cos(spinAngle) * 6f;
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, spinSpeedX, spinSpeedY, "Vanilla:Molotov Fire", projectile.damage, 500f, Main.myPlayer, 0f, 0f);
			}
		}
		
		/// <summary>
		/// The field is static, so all instances share it.
		/// </summary>
		private static float spinAngle = 0f;
		
		private static float spinSpeedX = 0f;
		
		private static float spinSpeedY = 0f;
	}
}
