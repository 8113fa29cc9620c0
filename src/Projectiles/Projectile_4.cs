/*
 * Spawns dust of type 60 every fifth timeLeft tick. Each NPC hit fires six projectiles of type 274
 * at speed 6, each carrying a sixth of this projectile's damage.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Terraria;
using Microsoft.Xna.Framework.Graphics;
using TAPI;
using TAPI.UIKit;
using Thelastwar;

namespace Thelastwar.Projectiles
{   
    public class Projectile_4 : ModProjectile
    {
        /// <summary>
        /// Static, so every instance shares this angle and each hit continues the spread where the
        /// last left off.
        /// </summary>
        private static float k=0;
    	public override void AI()
    	{
    		if (projectile.timeLeft % 5 == 0 && Main.netMode!=2)
    		{
    			int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 60, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
    		}
    	}
        private  static float a = 0f;
        private static float b = 0f;
        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
                for (int i = 0; i < (6); i++)
                {
                    k++;
                    // Sine and cosine of the same angle keep the length at 6; k = 2 gives about
                    // (5.46, -2.50).
                    a = (float)Math.Sin(k) * 6;
                    b = (float)Math.Cos(k) * 6;
                    // Integer division drops the remainder: damage 20 gives 3 per shot.
                    Projectile.NewProjectile(projectile.position.X, projectile.position.Y, a, b, 274, projectile.damage / 6, 0, Main.myPlayer);
                }
        }
    }
}
