/*
 * On use sets pickSpeed to 0.3; each swing sprays five dusts of types 135, 137, 139, 156 and 187
 * over the hitbox, all sharing alpha 112, scale 1.8 and the same launch speed.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class youyehangbing : ModItem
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
            
         
                // Sideways speed is a fifth of velocity.X plus 3 toward the facing side, and
                // vertical speed is a fifth of velocity.Y: moving right at 5 gives 4.
                Terraria.Dust dust1 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 135, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 112, Color.White, 1.8f)];
                Terraria.Dust dust2 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 137, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 112, Color.White, 1.8f)];
                Terraria.Dust dust3 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 139, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 112, Color.White, 1.8f)];
                Terraria.Dust dust4 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 156, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 112, Color.White, 1.8f)];
                Terraria.Dust dust5 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 187, player.velocity.X * 0.2f + player.direction * 3, player.velocity.Y * 0.2f, 112, Color.White, 1.8f)];
                
                
                // The first dust is set to ignore gravity so it keeps its launch speed instead of
                // dropping.
                dust1.noGravity = true;

        }
    }
}
