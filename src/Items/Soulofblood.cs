/*
 * While the item lies in the world, it gives off white light and each update spawns two small
 * yellow-green dusts drifting at a tenth of its velocity.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Items
{
    public class Soulofblood : ModItem
    {
        public override void MidUpdate(ref float gravity, ref float maxVelocity)
        {
            // Both ref values go back to the caller, overriding the gravity and fall-speed cap for
            // this update.
            gravity = 1f;
            maxVelocity = 0;
            Lighting.AddLight(item.position, Color.White);
            int firstDust = Dust.NewDust(item.position, item.width, item.height, 183, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101, Color.YellowGreen, 0.7f);
            int secondDust = Dust.NewDust(item.position, item.width, item.height, 182, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101, Color.YellowGreen, 0.7f);
        }
    }
}
