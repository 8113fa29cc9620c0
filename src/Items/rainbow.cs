/*
 * Dropped item that cycles its light through nine colours, red through magenta. It does this with
 * a per-instance index that advances on game-time ticks, and it pins gravity and max fall speed
 * like the soul items.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Items
{
    public class rainbow : ModItem
    {
        public override void MidUpdate(ref float gravity, ref float maxVelocity)
        {
            // The index advances only on updates where the truncated game time leaves remainder 1
            // mod 20, for example at time 1, 21 and 41.
            if ((int)Main.time % 20 == 1)
            {
                colour++;
            }
            // Wraps back to red after magenta, so colour stays in the range 0 to 8.
            if (colour == 9)
            {
                colour = 0;
            }
            gravity = 1f;
            maxVelocity = 0;
            // Each index value matches exactly one of the nine branches below.
            if (colour == 0)
            {
                Lighting.AddLight(item.position, Color.Red);
            }
            if (colour == 1)
            {
                Lighting.AddLight(item.position, Color.Orange);
            }
            if (colour == 2)
            {
                Lighting.AddLight(item.position, Color.Yellow);
            }
            if (colour == 3)
            {
                Lighting.AddLight(item.position, Color.YellowGreen);
            }
            if (colour == 4)
            {
                Lighting.AddLight(item.position, Color.Green);
            }
            if (colour == 5)
            {
                Lighting.AddLight(item.position, Color.DarkTurquoise);
            }
            if (colour == 6)
            {
                Lighting.AddLight(item.position, Color.Blue);
            }
            if (colour == 7)
            {
                Lighting.AddLight(item.position, Color.Purple);
            }
            if (colour == 8)
            {
                Lighting.AddLight(item.position, Color.Magenta);
            }
        }
        /// <summary>
        /// Held per item instance, so separate dropped rainbows can show different colours.
        /// </summary>
        private int colour = 0;
    }
}
