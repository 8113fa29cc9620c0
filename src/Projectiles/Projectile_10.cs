/*
 * Fires a glowing shot that, when it dies, sends a fan of five projectiles out from the spot where
 * its owner stood on the shot's first AI tick, aimed toward where the shot ended. AI stores the
 * owner's centre in oc on that first tick. After that it keeps the sprite turned along the
 * velocity and adds light and dust on alternate ticks. PostKill reads oc back, so the burst
 * happens only if AI has run at least once; until then oc still equals point and the burst is
 * skipped.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria;
using TAPI;
namespace Thelastwar.Projectiles
{
	public class Projectile_10 : ModProjectile
	{
		/// <summary>
		/// Origin of the death burst, set in AI. It and point both start as the zero vector and
		/// point is never assigned, so oc == point means "not yet recorded".
		/// </summary>
		private Vector2 oc = default(Vector2);

		private Vector2 point = default(Vector2);

		public override void AI()
		{
			if (oc == point)
			{
				oc = Main.player[projectile.owner].position + new Vector2(Main.player[projectile.owner].width, Main.player[projectile.owner].height) / 2f;
			}
			// Atan2 gives the travel angle; adding 1.57, about a quarter turn, sets the sprite's
			// orientation relative to its velocity.
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
			// Only even timeLeft values pass, so the light and the ten dusts come on every other
			// tick.
			if (projectile.timeLeft % 2 == 0)
			{
				Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Blue, 2.4f);
				int num2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Red, 2.5f);
				int num3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 95, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Purple, 1.6f);
				int num4 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 87, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 2.4f);
				int num5 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 254, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 1.6f);
				int num6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 59, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num7 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 10, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num8 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 20, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num9 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 30, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num10 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
				Main.dust[num].noGravity = true;
			}
		}

		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			if (oc != point)
			{
				Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
				// Gives the unit direction from oc to the centre at death. For example, oc (0,0)
				// and centre (30,40) give atan2(40,30), so direction is (0.6,0.8).
				float num = (float)Math.Atan2(center.Y - oc.Y, center.X - oc.X);
				Vector2 direction = new Vector2((float)Math.Cos(num), (float)Math.Sin(num));
				// Only the owning client spawns each projectile, so each appears once in
				// multiplayer, while the sounds play on every client. The five spawns move at 1,
				// 2, 1, 2 and 3 times direction. Damage divides by 6 as integers before scaling:
				// 60 becomes 10, and times magicDamage 1.2 that is 12. Any base damage below 6
				// gives 0.
				if (projectile.owner == Main.myPlayer)
					Projectile.NewProjectile(oc.X, oc.Y, direction.X * 1f, direction.Y * 1f, "Thelastwar:EctoplasmArrow2", (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
				if (projectile.owner == Main.myPlayer)
					Projectile.NewProjectile(oc.X, oc.Y, direction.X * 2f, direction.Y * 2f, "Thelastwar:EctoplasmArrow2", (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 600f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
				if (projectile.owner == Main.myPlayer)
					Projectile.NewProjectile(oc.X, oc.Y, direction.X * 1f, direction.Y * 1f, 103, (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
				if (projectile.owner == Main.myPlayer)
					Projectile.NewProjectile(oc.X, oc.Y, direction.X * 2f, direction.Y * 2f, 225, (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 600f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
				if (projectile.owner == Main.myPlayer)
					Projectile.NewProjectile(oc.X, oc.Y, direction.X * 3f, direction.Y * 3f, 41, (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
			}
		}
	}
}
