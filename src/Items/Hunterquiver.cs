/*
 * While equipped, adds 15% movement speed, 35% melee speed and 32 points of maximum life.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Hunterquiver : ModItem
    {
        public override void Effects(Player player)
        {
            player.moveSpeed += 0.15f;
            player.meleeSpeed += 0.35f;
            player.statLifeMax2 += 32;
        }
    }
}
