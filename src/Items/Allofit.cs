/*
 * When used, the item overwrites the player's pick speed and, on each swing frame, spawns a
 * gravity-free dust inside the swing rectangle.
 */
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;


namespace Thelastwar.Items
{
    public class Allofit : ModItem
    {
        public override bool? UseItem(Player player)
        {
            player.pickSpeed = 0.3f;
            return false;
        }

        public override void UseItemEffects(Player player, Rectangle rectangle)//开镐动画
        {
            // Horizontal dust speed is a fifth of the player's X velocity plus 3 toward the facing
            // side; for example, velocity.X 5 facing right gives 1 + 3 = 4.
            int dust = Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 74, player.velocity.X * 0.2f + (player.direction * 3), player.velocity.Y * 0.2f, 100, Color.White, 1.8f);
            Main.dust[dust].noGravity = true;
        }
    }
}
