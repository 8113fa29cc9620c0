/*
 * Replaces the normal shot with a five-projectile fan aimed from the player's centre at the mouse,
 * and heals the owner by a seventh of the damage when firing and again on every NPC hit.
 */
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace Thelastwar.Items
{
    public class Burningsadwood : ModItem
    {
        
        public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
        {
            Vector2 C = player.position + new Vector2(player.width, player.height) / 2;
            // Adding screenPosition turns the screen-space mouse coordinates into world
            // coordinates, matching C.
            Vector2 mP = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float tT =(float)System.Math.Atan2(mP.Y - C.Y, mP.X - C.X);
            for (int i = 0; i < 5; i++)
            {
                // The offsets run 0.16, 0.08, 0, -0.08 and -0.16 radians, so the fan is centred on
                // the aim angle.
                float angleOffset = 0.16f - i * 0.08f;
                Vector2 dir = new Vector2((float)System.Math.Cos(tT + angleOffset), (float)System.Math.Sin(tT + angleOffset));
                // X is scaled by 15 but Y only by 5, so each shot travels flatter than its fan
                // angle; damage is passed as 500 whatever Damage is.
                Projectile.NewProjectile(ShootPos.X, ShootPos.Y, dir.X * 15f, dir.Y * 5f,
                 projType, 500, knockback, Main.myPlayer);
            }
            // Integer division: Damage 70 heals 10, and anything under 7 heals 0.
            int heal = Damage / 7;
            player.statLife += heal;
            player.HealEffect(heal, true);
            // Returning false keeps the default projectile from also being fired.
            return false;
        }

        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            owner.statLife += damage / 7;
            owner.HealEffect(damage / 7, true);
        }
    }
}
