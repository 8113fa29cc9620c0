/*
 * Points a projectile along its velocity and sheds dust of type 6 at a hundredth of its velocity
 * on even timeLeft ticks, unless Main.netMode is 2. Any NPC it hits gets buff 24 for 600 ticks.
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
    public class Projectile_40 : ModProjectile
    {
    	public override void AI()
    	{
    		projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
    		if (projectile.timeLeft % 2 == 0 && Main.netMode!=2)
    		{
    			int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 6, projectile.velocity.X * 0.01f, projectile.velocity.Y * 0.01f, 100, Microsoft.Xna.Framework.Color.White, 0.9f);
			}
    	}
    	public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
            // Runs on every NPC this projectile hits.
            npc.AddBuff(24, 600);
        }
    }
}
