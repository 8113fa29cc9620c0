/*
 * Each use sends one slow shot of the item's own type toward the mouse, then adds a bonus volley
 * that rotates from use to use. The rotation goes: a single custom projectile, then three
 * scattered type 79 projectiles, then five spread type 228 projectiles. The counter field carries
 * this rotation across uses and resets after the third.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;namespace Thelastwar.Items
{
	public class diyuzhilu : ModItem
	{
		/// <summary>
		/// Holds 1, 2 or 3 after the increment in PreShoot, and returns to 0 after every third use.
		/// </summary>
		private float shotCount = 0f;
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
		{
			int numberProjectiles = 1;
            int rotation = 20;
            float SpreadA = 0.05f;
			Vector2 vector = player.position + new Vector2(player.width, player.height) / 2f;
            Vector2 vectorMouse = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float angle = (float) Math.Atan2((double) vectorMouse.Y - vector.Y, (double) vectorMouse.X - vector.X);
			Vector2 vector2 = new Vector2((float) Math.Cos(angle), (float) Math.Sin(angle));
			shotCount += 1f;
			for (int i = 0; i < numberProjectiles; i++)
			{
				Vector2 direction = new Vector2((float) Math.Cos(angle), (float) Math.Sin(angle));
				
					// Speed 1.2 toward the cursor, independent of ShootVelocity.
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X*1.2f, direction.Y*1.2f, projType, Damage, knockback, Main.myPlayer, 0f, 0f);
				}
				if (shotCount == 1f)
				{
					for (int i = 0; i < numberProjectiles; i++)
					{
						Vector2 direction = new Vector2((float) Math.Cos(angle), (float) Math.Sin(angle));
						Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X*15, direction.Y*15, "Thelastwar:Projectile_21", Damage, knockback, Main.myPlayer, 0f, 0f);
					}
				}
				if (shotCount == 2f)
				{
					for (int i = 0; i < 3; i++)
					{
						 // Next(-20, 25) gives -20 to 24, so each component shifts by -1 to 1.2
						 // before the x15 scaling.
						 float SpeedX = ShootVelocity.X + Main.rand.Next(-rotation, rotation+5) * SpreadA;
						 float SpeedY = ShootVelocity.Y + Main.rand.Next(-rotation, rotation+5) * SpreadA;
						Projectile.NewProjectile(ShootPos.X, ShootPos.Y, SpeedX*15, SpeedY*15, 79, Damage, knockback, Main.myPlayer, 0f, 0f);
					}
				}
				if (shotCount == 3f)
				{
					for (int i = 0; i < 5; i++)
					{
						// The sideways offset runs from -0.33 to 0.34 of the unit aim vector, then
						// the x40 brings the speed to about 40.
						Vector2 direction = vector2 + new Vector2(vector2.Y, -vector2.X) * Main.rand.Next(-33, 35) * 0.01f;
						direction *= 40f;
						Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X, direction.Y, 228, Damage, knockback, Main.myPlayer, 0f, 0f);
					}
					// Resetting here makes the next use count as 1 again.
					shotCount = 0f;
				}
			return false;
		}
}
}
