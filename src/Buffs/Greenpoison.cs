/*
 * Player buff that works only once AngerS.Anger reaches SaturatedAt. It then raises pick speed,
 * jump speed, arrow, melee and move values, and keeps Redfire and Yellowlight applied.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Buffs
{
    public class Greenpoison : ModBuff
    {
        public override void Effects(Player player, int index)
        {
            if (AngerS.Anger < SaturatedAt) return;
            float f = AngerS.Anger - SaturatedAt;
            // Integer division: with SaturatedAt at 95, s is (100 - 95) / 5 = 1, so pick speed
            // grows by 12% of its current value and the others by 5%.
            float s = (100 - SaturatedAt) / 5;
            player.pickSpeed += (player.pickSpeed * 0.12f) / s;
            player.jumpSpeedBoost += (f / 37) * s;
            player.arrowDamage += (player.arrowDamage * 0.05f) / s;
            player.meleeDamage += (player.meleeDamage * 0.05f) / s;
            player.moveSpeed += (player.moveSpeed * 0.05f) / s;

            // Called on each update, so both buffs stay at 6000 ticks for as long as this one
            // applies.
            player.AddBuff("Thelastwar:Redfire", 6000, true);
            player.AddBuff("Thelastwar:Yellowlight", 6000, true); 
        }
        public static int SaturatedAt = 95;
    }
}
