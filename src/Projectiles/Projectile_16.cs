/*
 * Fires a homing shot that re-aims each tick at the NPC returned by Calculation.SearchRecentlyNPC
 * within 600 units. It bounces off tiles while penetrate stays positive and bursts into dust when
 * killed.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;
namespace Thelastwar.Projectiles
{
	public class Projectile_16 : ModProjectile
	{
		public override void AI()
		{
			projectile.light = 3f;
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
			// Alpha 201 and scale 1.2; noGravity below keeps the trail from falling.
			int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 129, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 201, Color.White, 1.2f);
			Main.dust[num].noGravity = true;
			Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
			NPC target = Calculation.SearchRecentlyNPC(center, 600);
			if (target != null)
			{
				Vector2 targetCenter = target.position + new Vector2(target.width, target.height) / 2f;
				float angle = (float)Math.Atan2(targetCenter.Y - center.Y, targetCenter.X - center.X);
				// Speed is fixed at 7 toward the target centre. For a target straight to the
				// right, velocity becomes (7,0); with no target, the current velocity is kept.
				Vector2 velocity = new Vector2((float)Math.Cos(angle) * 7f, (float)Math.Sin(angle) * 7f);
				projectile.velocity = velocity;
			}
		}

		public override bool OnTileCollide(ref Vector2 velocityChange)
		{
			// With no penetration left it returns true, so the default tile handling applies.
			if (projectile.penetrate <= 0)
			{
				return true;
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			}
			// An axis whose value differs from velocityChange was blocked, so it is set to the
			// negated velocityChange value. For example, velocityChange (5,3) with velocity (0,3)
			// becomes (-5,3).
			if (projectile.velocity.X != velocityChange.X)
			{
				projectile.velocity.X = -velocityChange.X;
			}
			if (projectile.velocity.Y != velocityChange.Y)
			{
				projectile.velocity.Y = -velocityChange.Y;
			}
			// False keeps the projectile alive after bouncing.
			return false;
		}

		public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
		{
			float num = (float)(Math.Cos(rot) * (vecToRot.X - origin.X) - Math.Sin(rot) * (vecToRot.Y - origin.Y) + origin.X);
			float num2 = (float)(Math.Sin(rot) * (vecToRot.X - origin.X) + Math.Cos(rot) * (vecToRot.Y - origin.Y) + origin.Y);
			return new Vector2(num, num2);
		}

		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			for (int i = 0; i < 20; i++)
			{
				// Twenty large dusts thrown at 15 times the final velocity.
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 184, projectile.velocity.X * 15f, projectile.velocity.Y * 15f, 10, Color.White, 10f);
			}
		}
	}
}
