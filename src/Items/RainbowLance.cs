/*
 * Fires a weapon whose extra volley rotates through three stages tracked by the dis counter. Every
 * shot spawns one slow default projectile toward the mouse. Stage 1 adds a fast Projectile_22,
 * stage 2 adds three randomized shots, and stage 3 adds five shots in a cone around the mouse
 * direction, after which the counter resets.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;
namespace Thelastwar.Items
{
	public class RainbowLance : ModItem
	{
		/// <summary>
		/// Shot counter, incremented before the stage checks, so successive shots see 1, 2, 3 and
		/// then it returns to 0.
		/// </summary>
		float dis = 0f;
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) // Вызывается при выстреле
		{
			int numberProjectiles = 1; // Количество пуль
			int randomSpread = 20; // Случайный разброс
			float multiplier = 0.05f; // Множитель разброса
			// Эти 4 штуки не менять
			Vector2 position = player.position + new Vector2(player.width, player.height) / 2f; // Позиция игрока
			Vector2 target = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY); // Позиция мыши
			float angle = (float)Math.Atan2(target.Y - position.Y, target.X - position.X); // Угол между игроком и мышью
			Vector2 targetPos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)); // Направление на мышь

			dis += 1f;
			for(int i = 0;i < numberProjectiles;i++){
				Vector2 pos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
				Projectile.NewProjectile(ShootPos.X,ShootPos.Y,pos.X*1.2f,pos.Y*1.2f,projType,Damage,knockback,Main.myPlayer); // Выстрел
			}
			if(dis == 1f){
				for(int i = 0;i < numberProjectiles;i++){
					Vector2 pos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,pos.X*15f,pos.Y*15f,"Thelastwar:Projectile_22",Damage,knockback,Main.myPlayer);
				}
			}
			if(dis == 2f){
				for(int i = 0;i < 3;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 5) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 5) * multiplier;
					// The random offset is added before multiplying by 15, so the base shot
					// velocity is also scaled fifteenfold.
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,79,Damage,knockback,Main.myPlayer); // 3 Выстрела
				}
			}
				if(dis == 3f){
				for(var i = 0; i < 5; i++) // 5 выстрелов
				{
					// (targetPos.Y, -targetPos.X) is perpendicular to the aim: aiming right (1, 0)
					// with a roll of 20 gives (1, -0.2), and 40 times that is (40, -8).
					Vector2 spreadVelocity = (targetPos + new Vector2(targetPos.Y, -targetPos.X) * Main.rand.Next(-33, 35) * 0.01f); // Добавляем рандома
					spreadVelocity *= 40f; // Скорость
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spreadVelocity.X, spreadVelocity.Y, 228, Damage, knockback, Main.myPlayer);
				}
				dis = 0f;

			}
			return false;
		}
	}
}
