/*
 * While equipped, adds 5% magic and melee damage, cuts mana cost by 5% and adds 7% movement speed.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class magnifyingglass : ModItem
    {
        public override void Effects(Player player)
        {
            player.magicDamage += 0.05f;
             player.meleeDamage += 0.05f;
			player.manaCost -= 0.05f;
            player.moveSpeed += 0.07f;
        }
    }
}
