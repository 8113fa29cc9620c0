/*
 * Firing replaces the default shot with two projectiles toward the mouse: a fast custom one with
 * slight random spread, and one of the item's own type at speed 20. Ammo is spent on only some
 * uses.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;namespace Thelastwar.Items
{
	public class handianjiguang : ModItem
	{
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
		{
			int numberProjectiles = 1;
            int rotation = 32;
            float SpreadA = 0.15f;
			Vector2 vector = player.position + new Vector2(player.width, player.height) / 2f;
            Vector2 vectorMouse = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float angle = (float) Math.Atan2((double) vectorMouse.Y - vector.Y, (double) vectorMouse.X - vector.X);
			Vector2 vector2 = new Vector2((float) Math.Cos(angle), (float) Math.Sin(angle));
			for (int i = 0; i < numberProjectiles; i++)
			{
				// Next(-15, 16) gives -15 to 15, a sideways offset of up to 0.15 of the unit aim
				// vector.
				Vector2 direction = vector2 + new Vector2(vector2.Y, -vector2.X) * Main.rand.Next(-15, 16) * 0.01f;
				direction *= 20f;
                // The vector is scaled twice, by 20 and then by 7, so this shot travels at about
                // 140.
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X*7, direction.Y*7, "Thelastwar:Projectile_0002", Damage, knockback, Main.myPlayer, 0f, 0f);
			}
			for (int i = 0; i < 1; i++)
			{
				 float SpeedX = ShootVelocity.X + Main.rand.Next(-rotation, rotation+5) * SpreadA;
				 float SpeedY = ShootVelocity.Y + Main.rand.Next(-rotation, rotation+5) * SpreadA;
				Vector2 direction = new Vector2((float) Math.Cos(angle), (float) Math.Sin(angle));
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X*20, direction.Y*20, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
			}
			return false;
		}
		public override bool ConsumeAmmo(Player p)
		{
			// Next(100) gives 0 to 99, and 40 of those values are below 40, so ammo is used on
			// about 40% of shots.
			return Main.rand.Next(100) < 40;
		}
}
}
