/*
 * During each swing, scatters five dusts over the item's hitbox, each drawn from its own random
 * band of dust types, all white-tinted at scale 1.3 and set to ignore gravity. The same speed
 * formula is repeated in every call, so a change to it has to be made in all five.
 */
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Items
{
    public class Lavafantasydaydestructionpick : ModItem
    {
        public override void UseItemEffects(Player player, Rectangle rectangle)
        {
            // Type comes from 0 to 50 here, since Next excludes its upper bound; the later calls
            // use 52-101, 103-152, 154-204 and 206-255. Horizontal speed is velocity.X times a
            // roll of 0-99 plus a second 0-99 roll toward the facing side: velocity.X 2, rolls 10
            // and 40, facing right, gives 60.
            Dust dust1 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, Main.rand.Next(0, 51), player.velocity.X * Main.rand.Next(0, 100) + player.direction * Main.rand.Next(0, 100), player.velocity.Y * 0.2f, 100, Color.White, 1.3f)];
            // Without gravity the dust keeps its launch speed instead of dropping.
            dust1.noGravity = true;
            Dust dust2 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, Main.rand.Next(52, 102), player.velocity.X * Main.rand.Next(0, 100) + player.direction * Main.rand.Next(0, 100), player.velocity.Y * 0.2f, 100, Color.White, 1.3f)];
            dust2.noGravity = true;
            Dust dust3 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, Main.rand.Next(103, 153), player.velocity.X * Main.rand.Next(0, 100) + player.direction * Main.rand.Next(0, 100), player.velocity.Y * 0.2f, 100, Color.White, 1.3f)];
            dust3.noGravity = true;
            Dust dust4 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, Main.rand.Next(154, 205), player.velocity.X * Main.rand.Next(0, 100) + player.direction * Main.rand.Next(0, 100), player.velocity.Y * 0.2f, 100, Color.White, 1.3f)];
            dust4.noGravity = true;
            Dust dust5 = Terraria.Main.dust[Terraria.Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, Main.rand.Next(206, 256), player.velocity.X * Main.rand.Next(0, 100) + player.direction * Main.rand.Next(0, 100), player.velocity.Y * 0.2f, 100, Color.White, 1.3f)];
            dust5.noGravity = true;
        }
    }
}
