/*
 * While equipped, raises maximum mana by 35 points and melee speed by 45%.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Magesrod : ModItem
    {
        public override void Effects(Player player)
        {
            player.statManaMax2 += 35;
            player.meleeSpeed += 0.45f;
        }
    }
}
