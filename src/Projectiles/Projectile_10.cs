using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria;
using TAPI;
namespace Thelastwar.Projectiles
{
	public class Projectile_10 : ModProjectile
	{
		private Vector2 oc = default(Vector2);

		private Vector2 point = default(Vector2);

		public override void AI()
		{
			if (this.oc == this.point)
			{
				Vector2 vector = ((CodableEntity)Main.player[((CodableEntity)this.projectile).owner]).position + new Vector2((float)((CodableEntity)Main.player[((CodableEntity)this.projectile).owner]).width, (float)((CodableEntity)Main.player[((CodableEntity)this.projectile).owner]).height) / 2f;
				this.oc = vector;
			}
			base.projectile.rotation = (float)Math.Atan2((double)((CodableEntity)this.projectile).velocity.Y, (double)((CodableEntity)this.projectile).velocity.X) + 1.57f;
			if (base.projectile.timeLeft % 2 == 0)
			{
				Lighting.AddLight(((CodableEntity)this.projectile).Centre, 0.95f, 0.95f, 0.95f);
				int num = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 187, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Blue, 2.4f);
				int num2 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 75, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Red, 2.5f);
				int num3 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 95, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Purple, 1.6f);
				int num4 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 87, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.White, 2.4f);
				int num5 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 254, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Green, 1.6f);
				int num6 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 59, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num7 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 10, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num8 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 20, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num9 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 30, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.Green, 2f);
				int num10 = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 187, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 100, Color.White, 1.6f);
				Main.dust[num].noGravity = true;
			}
		}

		public override void PostKill()
		{
			Collision.HitTiles(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).velocity, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height);
			Main.PlaySound(0, (int)((CodableEntity)this.projectile).position.X, (int)((CodableEntity)this.projectile).position.Y, 1);
			if (this.oc != this.point)
			{
				Vector2 vector = ((CodableEntity)this.projectile).position + new Vector2((float)((CodableEntity)this.projectile).width, (float)((CodableEntity)this.projectile).height) / 2f;
				float num = (float)Math.Atan2((double)(vector.Y - this.oc.Y), (double)(vector.X - this.oc.X));
				Vector2 vector2 = new Vector2((float)Math.Cos((double)num), (float)Math.Sin((double)num));
				Projectile.NewProjectile(this.oc.X, this.oc.Y, vector2.X * 1f, vector2.Y * 1f, "Thelastwar:EctoplasmArrow2", (int)(base.projectile.damage / 6 * Main.player[base.projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)this.oc.X, (int)this.oc.Y, 4);
				Projectile.NewProjectile(this.oc.X, this.oc.Y, vector2.X * 2f, vector2.Y * 2f, "Thelastwar:EctoplasmArrow2", (int)(base.projectile.damage / 6 * Main.player[base.projectile.owner].magicDamage), 600f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)this.oc.X, (int)this.oc.Y, 4);
				Projectile.NewProjectile(this.oc.X, this.oc.Y, vector2.X * 1f, vector2.Y * 1f, 103, (int)(base.projectile.damage / 6 * Main.player[base.projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)this.oc.X, (int)this.oc.Y, 4);
				Projectile.NewProjectile(this.oc.X, this.oc.Y, vector2.X * 2f, vector2.Y * 2f, 225, (int)(base.projectile.damage / 6 * Main.player[base.projectile.owner].magicDamage), 600f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)this.oc.X, (int)this.oc.Y, 4);
				Projectile.NewProjectile(this.oc.X, this.oc.Y, vector2.X * 3f, vector2.Y * 3f, 41, (int)(base.projectile.damage / 6 * Main.player[base.projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
				Main.PlaySound(0, (int)this.oc.X, (int)this.oc.Y, 4);
			}
		}
	}
}
