/*
 * Fires a weapon whose extra volleys escalate over a twelve-shot cycle counted in dis. Each shot
 * spawns five slow default projectiles toward the mouse, then whichever if-blocks match the
 * current count add more: an aimed trio of types at step 1, two shots at step 2, and from step 3
 * on randomized volleys whose count and spread grow with the step. Step 12 fires four aimed cones
 * of twelve and resets the counter. The counter changes only at the start and in the last block,
 * so blocks with the same step act as one group.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;
namespace Thelastwar.Items
{
	
	public class hanpoliehungong : ModItem
	{
		/// <summary>
		/// Step counter, raised by one per shot before any block is tested; it only goes back to 0
		/// inside the last step-12 block, so the cycle is 1 through 12.
		/// </summary>
		float dis = 0f;
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) // Вызывается при выстреле
		{
			int numberProjectiles = 5; // Количество пуль
			// With 0.05 this gives an offset of about -15 to +15 per axis before the 15x scaling
			// in the random blocks, far wider than the other weapons' 20.
			int randomSpread = 300; // Случайный разброс
			float multiplier = 0.05f; // Множитель разброса
			// Эти 4 штуки не менять
			Vector2 position = player.position + new Vector2(player.width, player.height) / 2f; // Позиция игрока
			Vector2 target = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY); // Позиция мыши
			// Angle from the player's center to the mouse in world space; adding
			// Main.screenPosition turns the screen-relative mouse into world coordinates.
			float angle = (float)Math.Atan2(target.Y - position.Y, target.X - position.X); // Угол между игроком и мышью
			Vector2 targetPos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)); // Направление на мышь

			dis += 1f;
			// Five identical spawns with the same position, direction and speed 1.2, so they
			// overlap.
			for(int i = 0;i < numberProjectiles;i++){
				Vector2 pos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
				Projectile.NewProjectile(ShootPos.X,ShootPos.Y,pos.X*1.2f,pos.Y*1.2f,projType,Damage,knockback,Main.myPlayer); // Выстрел
			}
			// Step 1: this block and the next two add five each of Projectile_26, _27 and _28 at
			// speed 15 straight at the mouse, fifteen in total.
			if(dis == 1f){
				for(int i = 0;i < numberProjectiles;i++){
					Vector2 pos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,pos.X*15f,pos.Y*15f,"Thelastwar:Projectile_26",Damage,knockback,Main.myPlayer);
				}
			}
			if(dis == 1f){
				for(int i = 0;i < numberProjectiles;i++){
					Vector2 pos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,pos.X*15f,pos.Y*15f,"Thelastwar:Projectile_27",Damage,knockback,Main.myPlayer);
				}
			}
			if(dis == 1f){
				for(int i = 0;i < numberProjectiles;i++){
					Vector2 pos = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,pos.X*15f,pos.Y*15f,"Thelastwar:Projectile_28",Damage,knockback,Main.myPlayer);
				}
			}
			// Step 2 is the lightest volley: just two shots of type 79.
			if(dis == 2f){
				for(int i = 0;i < 2;i++){
					// Next(-300, 305) * 0.05 spans -15 to 15.2. With ShootVelocity (8, 0) and a
					// roll of 100 on X, x = 13 and the spawned X speed is 195.
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 5) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 5) * multiplier;
					// Type 79 is passed as a numeric id rather than a name string; this method
					// calls NewProjectile with both forms.
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,79,Damage,knockback,Main.myPlayer);
				}
			}
			// Step 3 is split over this block and four later step-3 blocks, interleaved with the
			// step-4 block; together they fire 3 of _27, 3 of _28, 6 of _29 and 3 of _30.
			if(dis == 3f){
				for(int i = 0;i < 3;i++){
					// The upper bound grows by 5 per step (+10 here, +15 at step 4, up to +50 at
					// step 11), so the random offset leans slightly positive on both axes as the
					// cycle advances.
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_27",Damage,knockback,Main.myPlayer); // 3 Выстрела
				}
			}
			if(dis == 3f){
				for(int i = 0;i < 3;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_28",Damage,knockback,Main.myPlayer); // 3 Выстрела
				}
			}
			if(dis == 3f){
				for(int i = 0;i < 3;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_29",Damage,knockback,Main.myPlayer); // 3 Выстрела
				}
			}
			// Step 4 fires four of _28. It sits among the step-3 blocks, which changes nothing,
			// because only one step value matches per call.
			if(dis == 4f){
				for(int i = 0;i < 4;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 15) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 15) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_28",Damage,knockback,Main.myPlayer); // 4 Выстрела
				}
			}
			// Second step-3 volley of _29, doubling that type's count at this step.
			if(dis == 3f){
				for(int i = 0;i < 3;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_29",Damage,knockback,Main.myPlayer);
				}
			}
			// Last step-3 block adds _30, so step 3 fires 15 randomized shots plus the five base
			// shots.
			if(dis == 3f){
				for(int i = 0;i < 3;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 10) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_30",Damage,knockback,Main.myPlayer);
				}
			}
			// Steps 5 to 11 follow one pattern: three blocks per step, each firing as many shots
			// as the step number, using three consecutive projectile types that shift up by one
			// each step.
			if(dis == 5f){
				for(int i = 0;i < 5;i++){
					// At step 5, Next(-300, 320) * 0.05 gives about -15 to 15.95.
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 20) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 20) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_29",Damage,knockback,Main.myPlayer); // 5 Выстрела
				}
			}
			if(dis == 5f){
				for(int i = 0;i < 5;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 20) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 20) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_30",Damage,knockback,Main.myPlayer); // 5 Выстрела
				}
			}
			if(dis == 5f){
				for(int i = 0;i < 5;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 20) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 20) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_31",Damage,knockback,Main.myPlayer); // 5 Выстрела
				}
			}
			// Step 6: 18 shots of _30, _31 and _32, plus the five base shots.
			if(dis == 6f){
				for(int i = 0;i < 6;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 25) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 25) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_30",Damage,knockback,Main.myPlayer); // 6 Выстрела
				}
			}
			if(dis == 6f){
				for(int i = 0;i < 6;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 25) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 25) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_31",Damage,knockback,Main.myPlayer); // 6 Выстрела
				}
			}
			if(dis == 6f){
				for(int i = 0;i < 6;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 25) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 25) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_32",Damage,knockback,Main.myPlayer); // 6 Выстрела
				}
			}
			// Step 7: 21 shots of _31, _32 and _33.
			if(dis == 7f){
				for(int i = 0;i < 7;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 30) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 30) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_31",Damage,knockback,Main.myPlayer); // 7 Выстрела
				}
			}
			if(dis == 7f){
				for(int i = 0;i < 7;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 30) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 30) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_32",Damage,knockback,Main.myPlayer); // 7 Выстрела
				}
			}
			if(dis == 7f){
				for(int i = 0;i < 7;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 30) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 30) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_33",Damage,knockback,Main.myPlayer); // 7 Выстрела
				}
			}
			// Step 8: 24 shots of _32, _33 and _34.
			if(dis == 8f){
				for(int i = 0;i < 8;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 35) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 35) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_32",Damage,knockback,Main.myPlayer); // 8 Выстрела
				}
			}
			if(dis == 8f){
				for(int i = 0;i < 8;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 35) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 35) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_33",Damage,knockback,Main.myPlayer); // 8 Выстрела
				}
			}
			if(dis == 8f){
				for(int i = 0;i < 8;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 35) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 35) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_34",Damage,knockback,Main.myPlayer); // 8 Выстрела
				}
			}
			// Step 9: 27 shots of _33, _34 and _35.
			if(dis == 9f){
				for(int i = 0;i < 9;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 40) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 40) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_33",Damage,knockback,Main.myPlayer); // 9 Выстрела
				}
			}
			if(dis == 9f){
				for(int i = 0;i < 9;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 40) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 40) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_34",Damage,knockback,Main.myPlayer); // 9 Выстрела
				}
			}
			if(dis == 9f){
				for(int i = 0;i < 9;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 40) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 40) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_35",Damage,knockback,Main.myPlayer); // 9 Выстрела
				}
			}
			// Step 10: 30 shots of _34, _35 and _36.
			if(dis == 10f){
				for(int i = 0;i < 10;i++){
					// Next(-300, 345) * 0.05 reaches about 17.2 on the positive side against -15
					// on the negative.
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 45) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 45) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_34",Damage,knockback,Main.myPlayer); // 10 Выстрела
				}
			}
			if(dis == 10f){
				for(int i = 0;i < 10;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 45) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 45) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_35",Damage,knockback,Main.myPlayer); // 10 Выстрела
				}
			}
			if(dis == 10f){
				for(int i = 0;i < 10;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 45) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 45) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_36",Damage,knockback,Main.myPlayer); // 10 Выстрела
				}
			}
			// Step 11 wraps the type sequence back to _26 in its third block, for 33 shots.
			if(dis == 11f){
				for(int i = 0;i < 11;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 50) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 50) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_35",Damage,knockback,Main.myPlayer); // 11 Выстрелов
				}
			}
			if(dis == 11f){
				for(int i = 0;i < 11;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 50) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 50) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_36",Damage,knockback,Main.myPlayer); // 11 выстрелов
				}
			}
			if(dis == 11f){
				for(int i = 0;i < 11;i++){
					float x = ShootVelocity.X + Main.rand.Next(-randomSpread,randomSpread+ 50) * multiplier;
					float y = ShootVelocity.Y + Main.rand.Next(-randomSpread,randomSpread+ 50) * multiplier;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,x*15f,y*15f,"Thelastwar:Projectile_26",Damage,knockback,Main.myPlayer); // 11 выстрелов
				}
			}
			// Step 12 switches from the velocity-jitter formula to aimed cones around the
			// player-to-mouse direction, the only use of targetPos in this method. Four blocks of
			// twelve give 48 shots, 53 with the base shots.
			if(dis == 12f){
				for(var i = 0; i < 12; i++) // 12 выстрелов
				{
					// The perpendicular offset uses Next(-33, 35) * 0.01, about -0.33 to 0.34 of
					// the aim vector. Aiming straight down (0, 1) with a roll of -30 gives (-0.3,
					// 1), and (-12, 40) after the 40x scale.
					Vector2 spreadVelocity = (targetPos + new Vector2(targetPos.Y, -targetPos.X) * Main.rand.Next(-33, 35) * 0.01f); // Добавляем рандома
					spreadVelocity *= 40f; // Скорость
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spreadVelocity.X, spreadVelocity.Y, "Thelastwar:Projectile_36", Damage, knockback, Main.myPlayer);
				}
				}
				// Second step-12 cone, of _26. Each projectile gets its own random roll, so the
				// four cones overlap rather than line up.
				if(dis == 12f){
				for(var i = 0; i < 12; i++) // 12 выстрелов
				{
					Vector2 spreadVelocity = (targetPos + new Vector2(targetPos.Y, -targetPos.X) * Main.rand.Next(-33, 35) * 0.01f); // Добавляем рандома
					spreadVelocity *= 40f; // Скорость
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spreadVelocity.X, spreadVelocity.Y, "Thelastwar:Projectile_26", Damage, knockback, Main.myPlayer);
				}
				}
				if(dis == 12f){
				for(var i = 0; i < 12; i++) // 12 выстрелов
				{
					Vector2 spreadVelocity = (targetPos + new Vector2(targetPos.Y, -targetPos.X) * Main.rand.Next(-33, 35) * 0.01f); // Добавляем рандома
					spreadVelocity *= 40f; // Скорость
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spreadVelocity.X, spreadVelocity.Y, "Thelastwar:Projectile_27", Damage, knockback, Main.myPlayer);
				}
				}
				if(dis == 12f){
				for(var i = 0; i < 12; i++) // 12 выстрелов
				{
					Vector2 spreadVelocity = (targetPos + new Vector2(targetPos.Y, -targetPos.X) * Main.rand.Next(-33, 35) * 0.01f); // Добавляем рандома
					spreadVelocity *= 40f; // Скорость
					// Spawns a projectile by name from a different mod's namespace rather than
					// Thelastwar's.
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, spreadVelocity.X, spreadVelocity.Y, "ThoriumMod:TerrariumArrowPro", Damage, knockback, Main.myPlayer);
				}
				// The reset has to stay in the last step-12 block; placing it earlier would stop
				// the remaining step-12 blocks from matching.
				dis = 0f;
			}
			// False suppresses the default shot, so everything fired comes from the spawns above.
			return false;
		}
	}
}
