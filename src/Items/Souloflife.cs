/*
 * Each update of the item sets gravity to 1 and maxVelocity to 0, adds yellow-green light and
 * spawns three dust particles. Only the first particle gets special motion.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Items
{
	public class Souloflife : ModItem
	{
		public override void MidUpdate(ref float gravity, ref float maxVelocity)
		{
			gravity = 1f;
            maxVelocity = 0f;
            Lighting.AddLight(item.position, Color.YellowGreen);
			int dust0 = Dust.NewDust(item.position, item.width, item.height, 74, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101, Color.YellowGreen, 0.7f);
			int dust1 = Dust.NewDust(item.position, item.width, item.height, 75, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101, Color.YellowGreen, 0.7f);
			int dust2 = Dust.NewDust(item.position, item.width, item.height, 107, item.velocity.X * 0.1f, item.velocity.Y * 0.1f, 101, Color.YellowGreen, 0.7f);
			// The first dust always rises: a vertical speed of 0.5 or -0.5 becomes -1.5, since
			// negative Y points up on screen. It also ignores gravity.
			Main.dust[dust0].velocity.Y = Math.Abs(Main.dust[dust0].velocity.Y)*-3;
			Main.dust[dust0].noGravity = true;
        }
	}
}
