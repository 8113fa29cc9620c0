/*
 * When used, the item sets the player's pickSpeed to 0.3. While swinging, each effect call sprays
 * one gravity-free dust particle across the swing rectangle.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;
namespace Thelastwar.Items
{
	public class Diamondhoe : ModItem
	{
        public override bool? UseItem(Player player)
		{
			player.pickSpeed=0.3f;
			return false;
		}
		public override void UseItemEffects(Player player, Rectangle rectangle)
	  	{
	    	// Horizontal dust speed is a fifth of the player's horizontal speed plus 3 toward the
	    	// facing side, so standing still facing left passes -3.
	    	int dust = Dust.NewDust(new Vector2(rectangle.X, rectangle.Y), rectangle.Width, rectangle.Height, 156, player.velocity.X * 0.2F + player.direction * 3, player.velocity.Y * 0.2F, 112, Color.White, 1.8F);
          	Main.dust[dust].noGravity = true;
        }
	}
	
}
