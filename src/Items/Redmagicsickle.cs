/*
 * Swinging scatters dust over the swing area. Firing replaces the default shot with one projectile
 * of the item's own type, sent toward the mouse with a tiny random sideways wobble.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;
namespace Thelastwar.Items
{
	public class Redmagicsickle : ModItem
	{
		public override void UseItemEffects(Player player, Rectangle rectangle)
	  	{
	    	int dust = Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height,  35, player.velocity.X * 0.2F + player.direction * 3, player.velocity.Y * 0.2F, 100, Color.White, 1.5F);
          	Main.dust[dust].noGravity = true;
        }
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
		{
			int numberProjectiles = 1;
            int rotation = 20;
			float spreadMax = 0.05f;
			Vector2 vector = player.position + new Vector2(player.width, player.height) / 2f;
            Vector2 vectorMouse = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float oldAngle = (float) Math.Atan2((double) vectorMouse.Y - vector.Y, (double) vectorMouse.X - vector.X);
			Vector2 oldDirection = new Vector2((float) Math.Cos(oldAngle), (float) Math.Sin(oldAngle));
			for (int i = 0; i < numberProjectiles; i++)
			{
				// (oldDirection.Y, -oldDirection.X) is perpendicular to the aim, and Next(-2, 3)
				// yields -2 to 2. The sideways nudge is therefore at most 0.02 of a unit; a roll
				// of 2 adds exactly 0.02.
				Vector2 direction = oldDirection + new Vector2(oldDirection.Y, -oldDirection.X) * Main.rand.Next(-2, 3) * 0.01f;
				// Scaling by 10 gives a speed of about 10 whatever ShootVelocity was, since the
				// aim vector starts at unit length.
				direction *= 10f;
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X, direction.Y, projType, Damage, knockback, Main.myPlayer);
			}
			return false;
		}
		
	}
}
