/*
 * Raises the wearer's melee damage by 45%, melee speed by 37% and movement speed by 17% while
 * equipped.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Aresblade : ModItem
    {
        public override void Effects(Player player)
        {
            player.meleeDamage += 0.45f;
			player.meleeSpeed += 0.37f;
			player.moveSpeed += 0.17f;
        }
    }
}
