/*
 * While the item lies in the world, each update overrides its gravity and fall cap, lights its
 * position white and spawns two dust streams.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Soulofflower : ModItem
    {
        public override void MidUpdate(ref float gravity, ref float maxVelocity)
        {
            // Both ref values are replaced rather than adjusted, so whatever the caller passed in
            // is ignored on every update.
            gravity = 1f;
            maxVelocity = 0f;
            Lighting.AddLight(item.position,Color.White);
            // Both dusts drift at a tenth of the item's own velocity, tinted yellow-green at scale
            // 0.7, and differ only in dust type.
            int g = Dust.NewDust(item.position, item.width, item.height, 72, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101,Color.YellowGreen,0.7f);
            int gr = Dust.NewDust(item.position, item.width, item.height, 73, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101,Color.YellowGreen,0.7f);
        }

    }
}
