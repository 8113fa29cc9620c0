/*
 * Player buff that works only while AngerS.Anger is at or below StarvingAt, raising pick speed,
 * damage and move speed by a fraction scaled by s.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Buffs
{
    public class Redfire : ModBuff
    {
        public override void Effects(Player player, int index)
        {
            if (AngerS.Anger > StarvingAt) return;
            // Integer division: 10 / 5 gives s = 2, so pick speed rises 6%, damage 5% and move
            // speed 2.5%.
            float s = (StarvingAt) / 5;
            player.pickSpeed += (player.pickSpeed * 0.12f) / s;
            player.arrowDamage += (player.arrowDamage * 0.1f) / s;
            player.meleeDamage += (player.meleeDamage * 0.1f) / s;
            player.moveSpeed += (player.moveSpeed * 0.05f) / s;
        }
        public static int StarvingAt = 10;
    }
}
