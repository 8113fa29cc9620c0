/*
 * Gives off two dust types, 27 and 111, on even timeLeft ticks unless Main.netMode is 2.
 * StatusPlayer separately gives the player at a given index buffs 44, 46, 47 and 70, each for 120
 * ticks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Terraria;
using Microsoft.Xna.Framework.Graphics;
using TAPI;
using TAPI.UIKit;
using Thelastwar;

namespace Thelastwar.Projectiles
{   
    public class Projectile_46 : ModProjectile
    {
    	public override void AI()
        {
            // Both blocks test the same condition, so when it holds, each tick spawns one dust of
            // each type.
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
            {
                int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 27, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
            }
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
            {
                int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 111, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
            }
        }

        /// <summary>
        /// i indexes Main.player, so it must be a valid player slot.
        /// </summary>
        public void StatusPlayer(int i)
        {
            Main.player[i].AddBuff(44, 120, true);
            Main.player[i].AddBuff(46, 120, true);
            Main.player[i].AddBuff(47, 120, true);
            Main.player[i].AddBuff(70, 120, true);
        }
    }
}
