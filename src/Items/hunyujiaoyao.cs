/*
 * Fires a fan of 28 projectiles along seven directions. While the item is in use, it also drops a
 * zero-speed Projectile_88 on alternate ticks at half the last shot's damage. PreShoot records
 * Damage in lastDamage for UseItemEffects to read.
 */
using System;
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace Thelastwar.Items
{
    public class hunyujiaoyao : ModItem
    {
		int lastDamage = 0;
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
			lastDamage = Damage;
			
			Vector2 position = player.position + new Vector2(player.width, player.height) / 2f;
			Vector2 target = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
			float to = (float)Math.Atan2(target.Y - position.Y, target.X - position.X);

			for (int i = 0; i < 7; i++)
			{
				// Offsets run 0.2, 0, -0.2 down to -1.0 radians, so the fan extends mostly to one
				// side of the mouse.
				float spread = 0.2f - i * 0.2f;
				Vector2 vel = new Vector2((float)Math.Cos(to + spread), (float)Math.Sin(to + spread));
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, vel.X * 20f, vel.Y * 20f, projType, Damage, knockback, Main.myPlayer); // Теперь мы видим выстрел
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, vel.X * 18f, vel.Y * 18f, projType, Damage, knockback, Main.myPlayer); // Теперь мы видим выстрел
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, vel.X * 16f, vel.Y * 16f, "Thelastwar:Projectile_16", Damage, knockback, Main.myPlayer); // Тутошнии спирали
				Projectile.NewProjectile(ShootPos.X,ShootPos.Y,vel.X * 21f, vel.Y *21f, "Thelastwar:Projectile_16",45,Damage,Main.myPlayer); // Тутошнии спирали
			}
			return false;
        }
		public override void UseItemEffects(Player player, Rectangle rectangle)
		{
			// This fires when the integer game time is even, so every other tick; before any
			// PreShoot runs, lastDamage is 0.
			if((int)Main.time %2 < 1){
			Projectile.NewProjectile(player.position.X,player.position.Y,0,0,"Thelastwar:Projectile_88",lastDamage/2,8.0f,Main.myPlayer);
		    }

		}
        
    }
    
}
