/*
 * Accessory effect that adds 20% magic and melee damage, 15% move speed and cuts mana cost by 10%.
 */
using Terraria;
using TAPI;

namespace Thelastwar.Items
{
	public class Bandofreplenishment : ModItem
	{
        public override void Effects(Player player)
        {
            player.magicDamage += 0.2f;
            player.meleeDamage += 0.2f;
            player.manaCost -= 0.1f;
            player.moveSpeed += 0.15f;
        }
    }
}
