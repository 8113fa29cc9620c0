/*
 * Fires a fan of fifteen projectiles and heals the user. It uses three directions at 0.16, 0.08
 * and 0 radians off the mouse angle, and each carries five projectiles at speeds 25 down to 5 with
 * fixed damages that ignore the Damage argument. The user also gains a third of Damage on every
 * shot and a seventh of dealt damage on each hit.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Items
{
	public class Rednightmare : ModItem
	{
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
		{
			Vector2 position = player.position + new Vector2(player.width, player.height) / 2f;
			Vector2 target = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
			float angle = (float)Math.Atan2(target.Y - position.Y, target.X - position.X);
			for(var i = 0;i < 3;i++)
			{
			float spread = 0.16f - i*0.08f;
			Vector2 targetPos = new Vector2((float)Math.Cos(angle+spread), (float)Math.Sin(angle+spread));
			Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X * 25f, targetPos.Y * 25f, "Thelastwar:Projectile1", 400, knockback, Main.myPlayer);
			Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X * 20f, targetPos.Y * 20f, "Thelastwar:Projectile2", 400, knockback, Main.myPlayer);
			Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X * 15f, targetPos.Y * 15f, projType, 500, knockback, Main.myPlayer);
			Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X * 10f, targetPos.Y * 10f, "Thelastwar:Projectile3", 400, knockback, Main.myPlayer);
			Projectile.NewProjectile(ShootPos.X,ShootPos.Y,targetPos.X * 5f, targetPos.Y * 5f, "Thelastwar:Projectile4", 400, knockback, Main.myPlayer);
			}
			// Integer division: Damage 90 heals 30, and this runs on each shot whether or not
			// anything is hit.
			int lifeSteal = Damage /3;
			player.statLife += lifeSteal;
			player.HealEffect(lifeSteal, true);
			return false;
		}

		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
			{
				// Damage below 7 heals 0; 70 heals 10.
				owner.statLife += damage /7;
				owner.HealEffect(damage /7, true);
			}
	}
}
