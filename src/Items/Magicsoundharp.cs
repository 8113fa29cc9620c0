/*
 * Replaces the weapon's normal shot with a fan of projectiles aimed from the player's centre at
 * the mouse, then heals the player by five times the shot damage. Melee hits also heal the owner
 * by the damage dealt. Both heals add straight to statLife and show the number through HealEffect.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;namespace Thelastwar.Items
{
	public class Magicsoundharp : ModItem
	{
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            Vector2 vector = player.position + new Vector2(player.width, player.height) / 2f;
            // Mouse coordinates are relative to the screen, so adding screenPosition puts the
            // target in world space to match the player's position.
            Vector2 vectorMouse = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float rotation = (float)Math.Atan2(vectorMouse.Y - vector.Y, vectorMouse.X - vector.X);
            for (int k = 0; k < 8; k++)
            {
                // The eight offsets run from +0.16 down to -0.40 radians in 0.08 steps (k = 0
                // gives 0.16, k = 7 gives -0.40), so the fan leans to one side of the cursor.
                float offset = 0.16f - k * 0.08f;
                Vector2 direction = new Vector2((float)Math.Cos(rotation + offset), (float)Math.Sin(rotation + offset));
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X * 7f, direction.Y * 7f, projType, Damage, knockback, Main.myPlayer);
				// Each angle gets one shot of the item's own type at speed 7 and four custom shots
				// at speeds 21, 18, 15 and 12, each with its own knockback. That makes 40
				// projectiles per use.
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X * 21f, direction.Y * 21f, "Thelastwar:Projectile86", Damage, 2, Main.myPlayer);
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X * 18f, direction.Y * 18f, "Thelastwar:Projectile86", Damage, 3, Main.myPlayer);
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X * 15f, direction.Y * 15f, "Thelastwar:Projectile86", Damage, 4, Main.myPlayer);
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, direction.X * 12f, direction.Y * 12f, "Thelastwar:Projectile86", Damage, 5, Main.myPlayer);
            }
            // With Damage 20 the player gains 100 life.
            int heal = Damage * 5; //五倍
			player.statLife += heal;
            player.HealEffect(heal, true);
            // Returning false keeps the default projectile from also being fired.
            return false;
        }
		/// <summary>
		/// The damage passed in is added to the owner's life one for one, so a 35-damage hit heals
		/// 35.
		/// </summary>
		public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) //平A伤害
	    {
	        owner.statLife += damage; 				
	        owner.HealEffect(damage, true);
	    }

	}
	
}
