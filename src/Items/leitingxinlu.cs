/*
 * PreShoot stores the shot's damage in m and cancels the normal shot. UseItemEffects then drops
 * projectile type 9 from 1000 units above the cursor, at a third of that damage, on ticks where
 * the truncated Main.time is even.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Thelastwar.Items
{
	public class leitingxinlu : ModItem
	{
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
		{
            m=Damage;
            return false;
        }
		public override void UseItemEffects(Player player, Rectangle rectangle)
		{
            Vector2 mouse=Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
			if ((int)Main.time % 2 < 1)
			{
				Projectile.NewProjectile(mouse.X + Main.rand.Next(-10, 11), mouse.Y - 1000, Main.rand.Next(-1, 2), 30, 9, m / 3, 7, Main.myPlayer);
			}
		}
        /// <summary>
        /// Stays 0 until PreShoot first runs. Integer division by 3 then turns, for example, 31
        /// into 10.
        /// </summary>
        private int m=0;
    }
}
