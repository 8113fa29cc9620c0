/*
 * A light-emitting homing projectile that re-aims every tick, but only when Collision.CanHit
 * reports a clear path to the NPC found within radius 600. It bounces off tiles while penetrate is
 * above 0, and PostKill bursts dust. RotateVector is a standalone helper.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;
using System;

namespace Thelastwar.Projectiles
{
	public class Wingb : ModProjectile
	{
		public override void AI()
		{
			projectile.light = 3f;
			// The projectile faces along its velocity plus about a quarter turn (1.57).
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
			int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 35, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 201, Color.White, 9f);
			Main.dust[num].noGravity = true;
			
			Vector2 one = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
			NPC target = Calculation.SearchRecentlyNPC(one, 600);
			if (target != null)
			{
				// Without a clear path, the current velocity is kept.
				if (Collision.CanHit(projectile.position, projectile.width, projectile.height, target.position, target.width, target.height))
				{
					Vector2 two = target.position + new Vector2(target.width, target.height) / 2f;
					float rad = (float)Math.Atan2(two.Y - one.Y, two.X - one.X);
					Vector2 vec2 = new Vector2((float)Math.Cos(rad) * 7f, (float)Math.Sin(rad) * 7f);
					projectile.velocity = vec2;
				}
			}
		}
		
		
		public override bool OnTileCollide(ref Vector2 velocityChange)
		{
			// Unlike Projectile5, this method does not decrement penetrate; the bounce branch runs
			// whenever penetrate is above 0.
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
				
				// A blocked axis shows as velocity differing from velocityChange, and it is
				// reversed to -velocityChange on that axis.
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
		
		public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
		{
			float newX = (float)(Math.Cos(rot) * ((double)vecToRot.X - origin.X) - Math.Sin(rot) * ((double)vecToRot.Y - origin.Y) + origin.X);
			float newY = (float)(Math.Sin(rot) * ((double)vecToRot.X - origin.X) + Math.Cos(rot) * ((double)vecToRot.Y - origin.Y) + origin.Y);
			return new Vector2(newX, newY);
		}
		
		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			for (int i = 0; i < 20; i++)
			{
				// The dust speed arguments are 15 times the velocity at death, so velocity (2,0)
				// passes (30,0).
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * 15f, projectile.velocity.Y * 15f, 10, Color.White, 12f);
			}
		}
	}
}
