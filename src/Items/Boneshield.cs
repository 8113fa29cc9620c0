/*
 * Lowers the wearer's movement speed by 3% while the item is equipped.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Boneshield : ModItem
    {
        public override void Effects(Player player)
        {
            player.moveSpeed -= 0.03f;
        }
    }
}
