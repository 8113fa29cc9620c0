/*
 * A spinning thrown projectile that fires volleys at a nearby NPC and, after 100 ticks, flies back
 * to its owner with rising speed. AI advances timer, spins, and lays two dust trails. Every tenth
 * tick it passes the centre and 300 to Calculation.SearchRecentlyNPC. OnTileCollide spends
 * penetrate on each tile hit and bounces while any remains.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
	public class feibiao : ModProjectile
	{
		public override void AI()
		{
			timer += 1;
			projectile.rotation += 0.1f;
			int d1 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 6, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 3f);
			int d2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 35, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 0.5f);
			Vector2 NC = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
			Main.dust[d1].noGravity = Main.dust[d2].noGravity = true;//拉到3以后就不会消失了
			// True only when timeLeft is a multiple of 10, so the search and volley run once every
			// ten ticks.
			if (projectile.timeLeft % 10 < 1)
			{
				NPC npc = Calculation.SearchRecentlyNPC(NC, 300);
				// A null result skips the volley; requiring the owning client keeps it from being
				// spawned on every client.
				if (npc != null && projectile.owner == Main.myPlayer)
				{
					Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 4);
					Vector2 NC2 = npc.position + new Vector2(npc.width, npc.height) / 2f;
					float projangle = (float)Math.Atan2(NC2.Y - NC.Y, NC2.X - NC.X);
					Vector2 v2 = new Vector2((float)Math.Cos(projangle), (float)Math.Sin(projangle));
					// Two Thelastwar:feibiaoa shots and one Thelastwar:Projectile_19 shot leave
					// the centre at speed 25, along the unit vector toward the NPC's centre.
					Projectile.NewProjectile(NC.X, NC.Y, v2.X * 25f, v2.Y * 25f, "Thelastwar:feibiaoa", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(NC.X, NC.Y, v2.X * 25f, v2.Y * 25f, "Thelastwar:feibiaoa", projectile.damage, 10f, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(NC.X, NC.Y, v2.X * 25f, v2.Y * 25f, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
				}
			}
			// From tick 101, velocity is replaced every tick with one pointing at the owner's
			// centre. Speed grows 0.05 per tick, so timer 140 gives 20 + 40 × 0.05 = 22.
			if (timer > 100)
			{
			Vector2 center = Main.player[projectile.owner].Centre;
			float projangle = (float)Math.Atan2(center.Y - NC.Y, center.X - NC.X);
			projectile.velocity = new Vector2((float)Math.Cos(projangle), (float)Math.Sin(projangle)) * (20f + ((timer - 100f) * 0.05f));
			}
		}
		public override bool OnTileCollide(ref Vector2 velocityChange)
		{
				// Each tile contact costs one penetrate. Reaching zero returns true; otherwise the
				// projectile bounces and false is returned.
				projectile.penetrate--;
				if (projectile.penetrate <= 0)
				{
					return true;
				}
				else
				{
					if (Main.netMode != 2)
					{
						Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
					}
					// An axis whose current velocity differs from velocityChange was altered by
					// the tile, so it is set to the negated velocityChange value; an untouched
					// axis keeps moving.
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
		private int timer = 0;
		/// <summary>
		/// Subtracts origin, applies the standard 2D rotation by rot radians, then adds origin
		/// back.
		/// </summary>
		public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot) {
			float vosX = (float)(Math.Cos(rot) * (vecToRot.X - origin.X) - Math.Sin(rot) * (vecToRot.Y - origin.Y) + origin.X);
			float vosY = (float)(Math.Sin(rot) * (vecToRot.X - origin.X) + Math.Cos(rot) * (vecToRot.Y - origin.Y) + origin.Y);
			return new Vector2(vosX, vosY);
		}
	}
}
