/*
 * While equipped, adds 5% movement speed and 30 points of maximum life.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Stoneoflife : ModItem
    {
        public override void Effects(Player player)
        {
            player.moveSpeed += 0.05f;
            player.statLifeMax2 += 30;

        }
    }
}
