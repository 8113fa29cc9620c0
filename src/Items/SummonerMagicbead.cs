/*
 * Raises the wearer's maximum mana by 65 points while the item is equipped.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class SummonerMagicbead : ModItem
    {
        public override void Effects(Player player)
        {
            player.statManaMax2 += 65;
        }
    }
}
