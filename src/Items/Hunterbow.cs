/*
 * While equipped, adds 45% ranged damage plus separate arrow (35%), bullet (30%) and rocket (30%)
 * damage bonuses.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Hunterbow : ModItem
    {
        public override void Effects(Player player)
        {
            player.rangedDamage += 0.45f;
            player.arrowDamage += 0.35f;
            player.bulletDamage += 0.3f;
            player.rocketDamage += 0.3f;
        }
    }
}
