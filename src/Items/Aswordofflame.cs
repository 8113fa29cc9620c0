/*
 * Each swing frame spawns one gravity-free dust inside the hitbox, pushed toward the facing side,
 * at a random scale.
 */
using TAPI;
using Microsoft.Xna.Framework;
using Terraria;

namespace Thelastwar.Items
{
    public class Aswordofflame : ModItem
    {
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            // Main.rand.Next(6) yields 0 to 5, so the scale ranges from 1.1 to 1.6 in steps of
            // 0.1.
            int dust = Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 62, player.velocity.X * 0.2f + (player.direction * 3), player.velocity.Y * 0.2f, 100, Color.White, 1.1f + Main.rand.Next(6) * 0.1f);
            Main.dust[dust].noGravity = true;
        }
    }
}
