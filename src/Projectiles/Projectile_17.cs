/*
 * Fires a burning shot that leaves fire behind as it flies and breaks into a spread of other
 * projectiles when it dies. AI counts ai[1] down each tick and drops a ring of fire projectiles at
 * every multiple of 15. PostKill spawns six Projectile_19 shots plus twenty mixed projectiles.
 * DealtNPC applies buff 24 to anything it hits.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;
namespace Thelastwar.Projectiles
{
	public class Projectile_17 : ModProjectile
	{
		public override void AI()
		{
			projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
			if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 6, projectile.velocity.X * 0.01f, projectile.velocity.Y * 0.01f, 100, Color.White, 2f);
			}
			// Counts down one per tick. C# remainder keeps the sign, so from 0 the test passes at
			// -15, -30 and so on, which is every 15 ticks.
			projectile.ai[1] -= 1f;
			if ((int)projectile.ai[1] % 15 == 0 && projectile.owner == Main.myPlayer)
			{
				for (int i = 0; i < 11; i++)
				{
					// Each of the 11 fires lands within 16 px of the position on both axes, has no
					// velocity and deals 3000 damage.
					Projectile.NewProjectile(projectile.position.X - MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), projectile.position.Y - MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), 0f, 0f, "Vanilla:Molotov Fire", 3000, projectile.knockBack, projectile.owner, 0f, 0f);
				}
			}
			// Position is converted from pixels to tiles by dividing by 16.
			Lighting.AddLight((int)((projectile.position.X + (projectile.width / 2)) / 16f), (int)((projectile.position.Y + (projectile.height / 2)) / 16f), 0.55f, 0.55f, 0.55f);
		}

		public override void PostKill()
		{
			// Only the owning client spawns, so multiplayer sees each projectile once. The six
			// Projectile_19 shots rise at -6 with x speeds of 0, 3 and -3, using knockback 500 and
			// then 100.
			if (projectile.owner == Main.myPlayer)
			{
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, 0f, -6f, "Thelastwar:Projectile_19", 5, 500f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, 3f, -6f, "Thelastwar:Projectile_19", 5, 500f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, -3f, -6f, "Thelastwar:Projectile_19", 5, 500f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, 0f, -6f, "Thelastwar:Projectile_19", 5, 100f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, 3f, -6f, "Thelastwar:Projectile_19", 5, 100f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(projectile.position.X, projectile.position.Y, -3f, -6f, "Thelastwar:Projectile_19", 5, 100f, Main.myPlayer, 0f, 0f);
				for (int i = 0; i < 10; i++)
				{
					// Each loop pass adds type 295 and a Soulsickle. Their speeds are the shot's
					// own plus a random x in [-16,0] and y in [-16,16], so the spray is biased to
					// the left.
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, projectile.velocity.X + MathHelper.Lerp(-16f, 0f, (float)Main.rand.NextDouble()), projectile.velocity.Y + MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), 295, projectile.damage / 1, projectile.knockBack, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, projectile.velocity.X + MathHelper.Lerp(-16f, 0f, (float)Main.rand.NextDouble()), projectile.velocity.Y + MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), "Thelastwar:Soulsickle", projectile.damage / 1, projectile.knockBack, Main.myPlayer, 0f, 0f);
				}
			}
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			// Five dusts on every client, since only the spawns are owner-gated.
			for (int j = 0; j < 5; j++)
			{
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 6, projectile.velocity.X * 0.01f, projectile.velocity.Y * 0.01f, 100, Color.White, 0.9f);
			}
		}

		public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			// Applies buff 24 for 1200 ticks on every hit.
			npc.AddBuff(24, 1200, false);
		}
	}
}
