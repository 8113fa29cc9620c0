/*
 * A dust-trailing projectile that bounces off tiles, spending one penetrate per bounce, and
 * returns true from OnTileCollide once penetrate reaches 0. PostKill adds a dust burst, and
 * RotateVector is a standalone helper.
 */
using System;
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class Projectile5 : ModProjectile
	{
		public override void AI()
		{
			// The effects run on every second tick and are skipped when netMode is 2, the
			// dedicated server.
			if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				// Adding 1.57, about π/2, gives a quarter turn on top of the heading angle.
				projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
				Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 153, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
			}
		}
		
		
		public override bool OnTileCollide(ref Vector2 velocityChange)
		{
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
				
				// An axis whose velocity no longer matches velocityChange is reversed. For
				// example, velocity.X 0 against velocityChange.X 5 gives -5.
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
		
		/// <summary>
		/// Rotates vecToRot about origin by rot radians, computed in double precision. For example,
		/// origin (0,0), point (1,0) and rot π/2 give about (0,1).
		/// </summary>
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
			for (int i = 0; i < 10; i++)
			{
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 35, projectile.velocity.X * 1f, projectile.velocity.Y * 1f, 200, Color.White, 2f);
			}
		}
	}
}
