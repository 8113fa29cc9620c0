/*
 * Fires three randomly jittered copies of the shot at double speed in place of the default, and
 * heals the owner by a fifteenth of the damage when firing and on each NPC hit.
 */
using TAPI;
using Microsoft.Xna.Framework;
using System;
using Terraria;

namespace Thelastwar.Items
{
    public class Trueallofit : ModItem
    {

        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int Num = 3;
            int scale = 225;
            float speed = 0.0165f;
            Vector2 C = player.position + new Vector2(player.width, player.height) / 2;
            Vector2 mP = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float tT = (float)Math.Atan2(mP.Y - C.Y, mP.X - C.X);
            Vector2 dir = new Vector2((float)Math.Cos(tT), (float)Math.Sin(tT));
            for (int i = 0; i < Num; i++)
            {
                // Next(-225, 270) times 0.0165 adds about -3.71 to 4.44 to each component before
                // it is doubled.
                float velocityX = ShootVelocity.X + Main.rand.Next(-scale, scale + 45) * speed;
                float velocityY = ShootVelocity.Y + Main.rand.Next(-scale, scale + 45) * speed;
                // Both components are doubled; damage is fixed at 120 and the owner is the local
                // player index.
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 2f, velocityY * 2f,
                 projType, 120, knockback, Main.myPlayer);
            }
            // Integer division: Damage 30 heals 2, and anything under 15 heals 0.
            int heal = Damage / 15;
            player.statLife += heal;
            player.HealEffect(heal, true);
            // Returning false keeps the default projectile from also being fired.
            return false;
        }

        /// <summary>
        /// Called for each NPC hit with the damage about to be dealt; the same division runs twice,
        /// so a 150-damage hit restores 10 and shows 10.
        /// </summary>
        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            owner.statLife += damage / 15;
            owner.HealEffect(damage / 15, true);
        }
    }
}
