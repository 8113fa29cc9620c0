/*
 * PreShoot replaces the normal shot with a three-step pattern driven by counter, which persists
 * between calls. Every use fires five projectiles of the item's own type along the
 * player-to-cursor direction. The first step adds ten fast Projectile_64, the second adds randomly
 * spread Projectile_65 and Projectile_66, and the third adds a twelve-shot fan of Projectile_64
 * and resets the counter. Returning false keeps the default projectile from also being fired.
 */
using System;
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Thelastwar.Items
{
	public class moren:ModItem
	{
		/// <summary>
		/// Step index. It reads 1, 2 or 3 after the increment in PreShoot and returns to 0 on step
		/// 3.
		/// </summary>
		private float counter=0;
        public override	bool PreShoot(Player player,Vector2 ShootPos,Vector2 ShootVelocity,int projType,int Damage,float knockback)
		{
			#region
			int num2=5;
			int Speed=300;//分布范围
			float Ty=0.05f;//偏移倍率
			

			Vector2 centre = player.position + new Vector2(player.width, player.height) / 2f;
			Vector2 targetCentre = Main.screenPosition+new Vector2(Main.mouseX,Main.mouseY);
			// Angle from the player's centre to the cursor in world coordinates; direction is the
			// matching unit vector.
			float rotation = (float)Math.Atan2(targetCentre.Y - centre.Y, targetCentre.X - centre.X);
			Vector2 direction = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation));
			#endregion

            counter++;

			for (int i = 0; i < num2; i++)
			{
				Vector2 perturbedSpeed2 = new Vector2((float)Math.Cos(rotation),(float) Math.Sin(rotation));
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, perturbedSpeed2.X*1.2f, perturbedSpeed2.Y * 1.2f, projType, Damage, knockback, Main.myPlayer);
			}
			if(counter==1)
			{
				for (int i = 0; i < num2; i++)
				{
					Vector2 perturbedSpeed2 = new Vector2((float)Math.Cos(rotation),(float) Math.Sin(rotation));
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, perturbedSpeed2.X*15, perturbedSpeed2.Y * 15, "Thelastwar:Projectile_64", Damage, knockback, Main.myPlayer);
				}
			}
			if(counter==1)
			{
				for (int i = 0; i < num2; i++)	
				{
					Vector2 perturbedSpeed2 = new Vector2((float)Math.Cos(rotation),(float) Math.Sin(rotation));
					Projectile.NewProjectile(ShootPos.X, ShootPos.Y, perturbedSpeed2.X*15, perturbedSpeed2.Y * 15, "Thelastwar:Projectile_64", Damage, knockback, Main.myPlayer);
				}
			}
			if(counter==2)
			{
				for(int i=0;i<2;i++)
				{	
				// Next(-300, 315) yields -300 to 314, so after the 0.05 factor the offset is -15
				// to 15.7. The summed velocity is then multiplied by 15.
				float xDirection = ShootVelocity.X + Main.rand.Next(-Speed, Speed + 15)* Ty;
				float yDirection = ShootVelocity.Y + Main.rand.Next(-Speed, Speed + 15) * Ty;
        		Projectile.NewProjectile(ShootPos.X, ShootPos.Y, xDirection*15, yDirection*15, "Thelastwar:Projectile_65", Damage, knockback, Main.myPlayer);
				}
			}
			if(counter==2)
			{
				for(int i=0;i<2;i++)
				{
				// Same spread, but the upper bound of 365 lets the offset reach 18.2 on the
				// positive side.
				float xDirection = ShootVelocity.X + Main.rand.Next(-Speed, Speed + 65)* Ty;
				float yDirection = ShootVelocity.Y + Main.rand.Next(-Speed, Speed + 65) * Ty;
        		Projectile.NewProjectile(ShootPos.X, ShootPos.Y, xDirection*15, yDirection*15, "Thelastwar:Projectile_66", Damage, knockback, Main.myPlayer);
				}
			}
			if(counter==3)
			{
				for(var num=0;num<12;num++)
				{
					// Adds a sideways offset along the perpendicular of direction, from -0.33 to
					// 0.34 of its length, before scaling to speed 40.
					Vector2 perturbedSpeed2=direction+new Vector2(direction.Y,-direction.X)*(Main.rand.Next(-33,35))*0.01f;
					perturbedSpeed2*=40;
					Projectile.NewProjectile(ShootPos.X,ShootPos.Y,perturbedSpeed2.X,perturbedSpeed2.Y,"Thelastwar:Projectile_64",Damage,knockback,Main.myPlayer);
				}
				counter=0;
			}
			return false;
			//上面月光剑阵
		}
	}
}
