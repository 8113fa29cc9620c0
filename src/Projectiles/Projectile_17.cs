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
			base.projectile.rotation = (float)Math.Atan2((double)((CodableEntity)this.projectile).velocity.Y, (double)((CodableEntity)this.projectile).velocity.X) + 1.57f;
			if (base.projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				int num = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 6, ((CodableEntity)this.projectile).velocity.X * 0.01f, ((CodableEntity)this.projectile).velocity.Y * 0.01f, 100, Color.White, 2f);
			}
			base.projectile.ai[1] -= 1f;
			if ((int)base.projectile.ai[1] % 15 == 0 && base.projectile.owner == Main.myPlayer)
			{
				for (int i = 0; i < 11; i++)
				{
					Projectile.NewProjectile(((CodableEntity)this.projectile).position.X - MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), ((CodableEntity)this.projectile).position.Y - MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), 0f, 0f, "Vanilla:Molotov Fire", 3000, base.projectile.knockBack, base.projectile.owner, 0f, 0f);
				}
			}
			Lighting.AddLight((int)((((CodableEntity)this.projectile).position.X + (float)(((CodableEntity)this.projectile).width / 2)) / 16f), (int)((((CodableEntity)this.projectile).position.Y + (float)(((CodableEntity)this.projectile).height / 2)) / 16f), 0.55f, 0.55f, 0.55f);
		}

		public override void PostKill()
		{
			if (base.projectile.owner == Main.myPlayer)
			{
				Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, 0f, -6f, "Thelastwar:Projectile_19", 5, 500f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, 3f, -6f, "Thelastwar:Projectile_19", 5, 500f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, -3f, -6f, "Thelastwar:Projectile_19", 5, 500f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, 0f, -6f, "Thelastwar:Projectile_19", 5, 100f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, 3f, -6f, "Thelastwar:Projectile_19", 5, 100f, Main.myPlayer, 0f, 0f);
				Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, -3f, -6f, "Thelastwar:Projectile_19", 5, 100f, Main.myPlayer, 0f, 0f);
				for (int i = 0; i < 10; i++)
				{
					Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, ((CodableEntity)this.projectile).velocity.X + MathHelper.Lerp(-16f, 0f, (float)Main.rand.NextDouble()), ((CodableEntity)this.projectile).velocity.Y + MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), 295, base.projectile.damage / 1, base.projectile.knockBack, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(((CodableEntity)this.projectile).position.X, ((CodableEntity)this.projectile).position.Y, ((CodableEntity)this.projectile).velocity.X + MathHelper.Lerp(-16f, 0f, (float)Main.rand.NextDouble()), ((CodableEntity)this.projectile).velocity.Y + MathHelper.Lerp(-16f, 16f, (float)Main.rand.NextDouble()), "Thelastwar:Soulsickle", base.projectile.damage / 1, base.projectile.knockBack, Main.myPlayer, 0f, 0f);
				}
			}
			Collision.HitTiles(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).velocity, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height);
			Main.PlaySound(0, (int)((CodableEntity)this.projectile).position.X, (int)((CodableEntity)this.projectile).position.Y, 1);
			for (int j = 0; j < 5; j++)
			{
				int num = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 6, ((CodableEntity)this.projectile).velocity.X * 0.01f, ((CodableEntity)this.projectile).velocity.Y * 0.01f, 100, Color.White, 0.9f);
			}
		}

		public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			npc.AddBuff(24, 1200, false);
		}
	}
}
