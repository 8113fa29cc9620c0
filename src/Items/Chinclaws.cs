/*
 * Sets the kbGlove knockback flag and adds 5% movement speed while the item is equipped.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Chinclaws : ModItem
    {
        public override void Effects(Player player)
        {
            player.kbGlove = true;
            player.moveSpeed += 0.05f;
        }
    }
}
