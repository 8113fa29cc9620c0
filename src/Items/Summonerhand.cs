/*
 * Adds 80% to the wearer's minion damage while the item is equipped.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Summonerhand : ModItem
    {
        public override void Effects(Player player)
        {
            player.minionDamage += 0.8f;
        }
    }
}
