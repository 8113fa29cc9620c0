/*
 * Fires three projectiles in a small fan toward the cursor at speed 5, each carrying the shot's
 * damage, and heals the shooter by a thirteenth of that damage; each NPC hit also heals the owner
 * by a fifth of the damage dealt.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Items
{
    public class mozuzhizun : ModItem
    {
        public override bool PreShoot(Terraria.Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {

            Vector2 OriginLocation = player.position + (new Vector2(player.width, player.height) / 2);
            // Adding screenPosition turns the cursor's screen coordinates into the world point
            // aimed at from the player's center.
            Vector2 targetLocation = Terraria.Main.screenPosition + new Vector2(Terraria.Main.mouseX, Terraria.Main.mouseY);
            float toMouseAngle = (float)Math.Atan2(targetLocation.Y - OriginLocation.Y, targetLocation.X - OriginLocation.X);
            for (int i = 0; i < 3; i++)
            {
                // Offsets are 0.16, 0.08 and 0 radians, so the fan opens to one side of the exact
                // cursor line and ignores ShootVelocity.
                float deflection = (0.16f - i * 0.08f);
                Vector2 projVelocity = new Vector2((float)Math.Cos(toMouseAngle + deflection), (float)Math.Sin(toMouseAngle + deflection));
                int projectile1 = Terraria.Projectile.NewProjectile(ShootPos.X, ShootPos.Y, projVelocity.X * 5, projVelocity.Y * 5, projType, Damage, knockback, Main.myPlayer, 0f, 0f);

            }
            // Integer division: Damage 50 heals 3.
            int healAmount = Damage / 13;
            player.statLife += healAmount;
            player.HealEffect(healAmount);
            // False suppresses the default shot, leaving only these three.
            return false;
        }
        public override void DamageNPC(Player owner, NPC npc,int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            owner.statLife += damage / 5;
            owner.HealEffect(damage / 5);
        }
    }
}
