/*
 * A shot replaces the weapon's normal projectile with five randomized volleys, each launching the
 * item's own projectile plus six named ones at different speed multiples, then heals the shooter
 * by a seventh of the shot's damage. Separately, every hit on an NPC heals the owner by a fifth of
 * the damage dealt. Both heals add straight to statLife and show the number through HealEffect.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Items
{
    public class Slaughterdaycrazysilenceblade : ModItem
    {
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int numberProjectiles = 5;
            int wings = 225;
            float speed = 0.0165f;
            Vector2 OriginLocation = player.position + (new Vector2(player.width, player.height) / 2);
            Vector2 targetLocation = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float toMouseAngle = (float)Math.Atan2(targetLocation.Y - OriginLocation.Y, targetLocation.X - OriginLocation.X);
            for (int i = 0; i < numberProjectiles; i++)
            {
                // Jitter is Next(-225, 270) times 0.0165, so -3.7125 to 4.4385 is added to each
                // aimed velocity component, rolled separately per axis and per volley.
                float velocityX = ShootVelocity.X + Main.rand.Next(-wings, wings + 45) * speed;
                float velocityY = ShootVelocity.Y + Main.rand.Next(-wings, wings + 45) * speed;
				// Damage here is fixed at 5000 rather than taken from Damage; the four dust
				// projectiles that follow use 100 or 2500 and fly at 2x to 14x the jittered
				// velocity.
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 4f, velocityY * 4f, projType, 5000, knockback, Main.myPlayer, 0.0f, 0.0f);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 2f, velocityY * 2f, "Thelastwar:dust", 100, knockback, Main.myPlayer, 0.0f, 0.0f);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 6f, velocityY * 6f, "Thelastwar:dust2", 100, knockback, Main.myPlayer, 0.0f, 0.0f);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 10f, velocityY * 10f, "Thelastwar:dust3", 100, knockback, Main.myPlayer, 0.0f, 0.0f);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 14f, velocityY * 14f, "Thelastwar:dust4", 2500, knockback, Main.myPlayer, 0.0f, 0.0f);
                // Both shenqi shots scale only the horizontal component, by 5 and 10, and keep the
                // jittered vertical speed as is.
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 5f, velocityY, "Thelastwar:shenqi", 2500, knockback, Main.myPlayer, 0.0f, 0.0f);
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 10f, velocityY,"Thelastwar:shenqi", 2500, knockback, Main.myPlayer, 0.0f, 0.0f);
            }
            // Integer division: Damage 100 heals 14, and any Damage below 7 heals nothing.
            int healAmount = Damage / 7;
            player.statLife += healAmount;
            player.HealEffect(healAmount);
            // Returning false stops the game from firing its default projectile, so only the 35
            // spawned above appear.
            return false;
        }
        /// <summary>
        /// Runs on each NPC hit; damage 37 heals 7 points.
        /// </summary>
        public override void DamageNPC(Player owner, NPC npc,int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            owner.statLife += damage / 5;
            owner.HealEffect(damage / 5);
        }
    }
}
