/*
 * On use sets pickSpeed to 0.3; each swing spawns one gravity-free dust of type 112, alpha 112,
 * over the hitbox.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class yiyujian : ModItem
    {
        /// <summary>
        /// Assigns rather than adds, overwriting whatever pickSpeed held before the call.
        /// </summary>
        public override bool? UseItem(Player player)
        {
            player.pickSpeed = 0.3f;
			return false;
        }
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            
         
                // Sideways speed is a fifth of velocity.X plus 3 toward the facing side.
                Terraria.Dust dust = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 112, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 112, Color.White, 1.8f)];
                dust.noGravity = true;

        }
    }
}
