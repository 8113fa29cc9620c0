/*
 * Each update, the dropped item's gravity is set to 1 and its max fall velocity to zero, and it
 * gives off white light.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Items
{
	public class SoulOfb : ModItem
	{
        public override void MidUpdate(ref float gravity, ref float maxVelocity)
        {
            gravity = 1f;
            maxVelocity = 0;
            Lighting.AddLight(item.position, Color.White);
        }
    }
}
