/*
 * Fires a burst from this weapon: three main projectiles at half damage, each using the game's
 * shot velocity with random jitter and an index offset, plus twelve spiral projectiles aimed from
 * the player's center at the mouse. Returning false keeps the default shot from also firing.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;
namespace Thelastwar.Items
{
	public class Nightmaredevour : ModItem
	{
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) // Вызывается при выстреле
		{
				int numberProjectiles = 3; // Количество пуль
				int randomSpread = 20; // Случайный разброс
				float multiplier = 0.05f; // Множитель разброса
				// Эти 4 штуки не менять
			  Vector2 position = player.position + new Vector2(player.width, player.height) / 2f; // Позиция игрока
		    Vector2 target = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY); // Позиция мыши
			  float angle = (float)Math.Atan2(target.Y - position.Y, target.X - position.X); // Угол между игроком и мышью
			  Vector2 targetPos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)); // Направление на мышь
			int halfDamage = Damage / 2;
			for(int i = 0;i < numberProjectiles;i++)
			{
				// Next(-20, 30) * 0.05 adds about -1.0 to 1.45 to X; the later x - i, y - i then
				// shifts shot 2 by (-2, -2).
				float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread + 10) * multiplier;
				float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread + 15) * multiplier;
				Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x - i,y - i,projType,halfDamage,knockback,Main.myPlayer); // 3 Выстрела
			}
						for(int i = 0;i < 6;i++){
					// Six passes of two spawns give twelve overlapping spirals, at speeds 20 and
					// 15 along the same direction.
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X*20f,targetPos.Y*20f,"Thelastwar:Projectile_16",Damage,knockback,Main.myPlayer); // Тутошнии спирали
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X*15f,targetPos.Y*15f,"Thelastwar:Projectile_16",Damage,knockback,Main.myPlayer); // Тутошнии спирали
			}
			return false;
		}
	}
}
