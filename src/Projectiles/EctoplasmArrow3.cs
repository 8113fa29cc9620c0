/*
 * An arrow that leaves a dense multicoloured dust trail and, when it dies, fires a second
 * projectile from where its owner stood toward the spot where the arrow ended. On its first tick,
 * AI stores the owner's centre in oc. After that, it adds light and ten dust particles on
 * alternate ticks. PostKill reads oc to place and aim the follow-up shot, so oc is the state the
 * two methods share.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
	public class EctoplasmArrow3 : ModProjectile
	{
		/// <summary>
		/// Holds the owner's centre, captured in AI; comparing it with point tells whether the
		/// capture has happened yet.
		/// </summary>
		private Vector2 oc = default(Vector2);
		/// <summary>
		/// Never assigned, so it stays default(Vector2) and acts as the "not yet captured" marker
		/// for oc.
		/// </summary>
		private Vector2 point = default(Vector2);
		public override void AI()
		{
			// Once oc differs from point this branch stops running, so oc keeps the owner's
			// position from launch rather than following the player.
			if (oc == point)
			{
				Vector2 center = Main.player[projectile.owner].Centre;
				oc = center;
			}
			//优化旋转
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y,
				(double)projectile.velocity.X)+1.57f;
			// Light and dust are added only on ticks where timeLeft is even, which halves the
			// effect rate.
			if(projectile.timeLeft%2==0)
			{
			Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
			int d21 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Blue, 2.4f);
			int d22 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Red, 2.5f);
			int d23 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 95, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Purple, 1.6f);
			int d24 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 87, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 2.4f);
			int d25 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 254, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Green, 1.6f);
			int d26 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 59, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
			int d27 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 10, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
			int d28 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 20, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
			int d29 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 30, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
			int d30 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f,
				projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
			Main.dust[d21].noGravity = true;
			}
		}
		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			// Skipped when oc was never captured, so no follow-up shot is aimed from an unset
			// origin.
			if (oc != point)
			{
				Vector2 NC = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
				// Angle of the line from oc to the arrow's centre at death; the new shot leaves oc
				// along that line at speed 8.
				float projangle = (float)Math.Atan2(NC.Y - oc.Y, NC.X - oc.X);
				Vector2 v2 = new Vector2((float)Math.Cos(projangle), (float)Math.Sin(projangle));
				// Only the owning client spawns the shot, so it is not created once per client.
				// Damage divides as integers first: damage 64 gives 64/6 = 10, and a magicDamage
				// of 1.2 then gives 12.
				if (projectile.owner == Main.myPlayer)
					Projectile.NewProjectile(oc.X, oc.Y, v2.X * 8f, v2.Y * 8f, "Thelastwar:PiranhaBat", (int)(projectile.damage/6 *Main.player[projectile.owner].magicDamage), 150f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
			}
		}
	}
}
