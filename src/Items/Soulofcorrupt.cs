/*
 * On each update of the item in the world, forces gravity to 1 and maximum fall speed to 0, lights
 * it white and spawns two yellow-green dust particles trailing at a tenth of its velocity.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
namespace Thelastwar.Items
{
	public class Soulofcorrupt : ModItem
	{
		public override void MidUpdate(ref float gravity, ref float maxVelocity) {
		gravity = 1f;
		maxVelocity = 0f;
		Lighting.AddLight(item.position, Color.White);
		int num = Dust.NewDust(item.position, item.width, item.height,112, item.velocity.X * 0.1f, item.velocity.Y * 0.1f,101, Color.YellowGreen, 0.7f); 
		int num2 = Dust.NewDust(item.position, item.width, item.height,184, item.velocity.X * 0.1f, item.velocity.Y * 0.1f,101, Color.YellowGreen, 0.7f);}
	}
}
