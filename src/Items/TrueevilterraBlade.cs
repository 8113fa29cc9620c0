/*
 * Fires five jittered shots in which only the X velocity is doubled, and heals the owner by a
 * hundredth of the damage when firing and by a hundred-fiftieth on each NPC hit.
 */
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace Thelastwar.Items
{
    public class TrueevilterraBlade : ModItem
    {
        
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            int Num = 5;
            int scale = 225;
            float speed = 0.0165f;
            Vector2 C = player.position + new Vector2(player.width, player.height) / 2;
            Vector2 mP = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float tT = (float)System.Math.Atan2(mP.Y - C.Y, mP.X - C.X);
            Vector2 dir = new Vector2((float)System.Math.Cos(tT), (float)System.Math.Sin(tT));
            for (int i = 0; i < Num; i++)
            {
                // Next(-225, 270) times 0.0165 adds about -3.71 to 4.44 to each velocity
                // component.
                float velocityX = ShootVelocity.X + Main.rand.Next(-scale, scale + 45) * speed;
                float velocityY = ShootVelocity.Y + Main.rand.Next(-scale, scale + 45) * speed;
                // Only X is doubled, so shots lean more horizontal than the jittered velocity;
                // damage is fixed at 120.
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, velocityX * 2f, velocityY,
                 projType, 120, knockback, Main.myPlayer);
            }
            // Integer division: Damage 250 heals 2, and below 100 nothing is healed, though
            // HealEffect still runs.
            int heal = Damage / 100;
            player.statLife += heal;
            player.HealEffect(heal, true);
            // Returning false keeps the default projectile from also being fired.
            return false;
        }

        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            // The divisor here is 150, not the 100 used on firing, so a 300-damage hit heals 2.
            owner.statLife += damage / 150;
            owner.HealEffect(damage / 150, true);
        }
    }
}
