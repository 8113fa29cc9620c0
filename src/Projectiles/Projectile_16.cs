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
			base.projectile.light = 3f;
			base.projectile.rotation = (float)Math.Atan2((double)((CodableEntity)this.projectile).velocity.Y, (double)((CodableEntity)this.projectile).velocity.X) + 1.57f;
			int num = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 129, ((CodableEntity)this.projectile).velocity.X * 0.1f, ((CodableEntity)this.projectile).velocity.Y * 0.1f, 201, Color.White, 1.2f);
			Main.dust[num].noGravity = true;
			Vector2 vector = ((CodableEntity)this.projectile).position + new Vector2((float)((CodableEntity)this.projectile).width, (float)((CodableEntity)this.projectile).height) / 2f;
			NPC nPC = Calculation.SearchRecentlyNPC(vector, 600);
			if (nPC != null)
			{
				Vector2 vector2 = ((CodableEntity)nPC).position + new Vector2((float)((CodableEntity)nPC).width, (float)((CodableEntity)nPC).height) / 2f;
				float num2 = (float)Math.Atan2((double)(vector2.Y - vector.Y), (double)(vector2.X - vector.X));
				Vector2 vector3 = new Vector2((float)Math.Cos((double)num2) * 7f, (float)Math.Sin((double)num2) * 7f);
				((CodableEntity)this.projectile).velocity = vector3;
			}
		}

		public override bool OnTileCollide(ref Vector2 velocityChange)
		{
			if (base.projectile.penetrate <= 0)
			{
				return true;
			}
			if (Main.netMode != 2)
			{
				Main.PlaySound(0, (int)((CodableEntity)this.projectile).position.X, (int)((CodableEntity)this.projectile).position.Y, 1);
			}
			if (((CodableEntity)this.projectile).velocity.X != velocityChange.X)
			{
				((CodableEntity)this.projectile).velocity.X = -velocityChange.X;
			}
			if (((CodableEntity)this.projectile).velocity.Y != velocityChange.Y)
			{
				((CodableEntity)this.projectile).velocity.Y = -velocityChange.Y;
			}
			return false;
		}

		public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
		{
			float num = (float)(Math.Cos((double)rot) * (double)(vecToRot.X - origin.X) - Math.Sin((double)rot) * (double)(vecToRot.Y - origin.Y) + (double)origin.X);
			float num2 = (float)(Math.Sin((double)rot) * (double)(vecToRot.X - origin.X) + Math.Cos((double)rot) * (double)(vecToRot.Y - origin.Y) + (double)origin.Y);
			return new Vector2(num, num2);
		}

		public override void PostKill()
		{
			Collision.HitTiles(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).velocity, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height);
			Main.PlaySound(0, (int)((CodableEntity)this.projectile).position.X, (int)((CodableEntity)this.projectile).position.Y, 1);
			for (int i = 0; i < 20; i++)
			{
				int num = Dust.NewDust(((CodableEntity)this.projectile).position, ((CodableEntity)this.projectile).width, ((CodableEntity)this.projectile).height, 184, ((CodableEntity)this.projectile).velocity.X * 15f, ((CodableEntity)this.projectile).velocity.Y * 15f, 10, Color.White, 10f);
			}
		}
	}
}
