/*
 * Aims a projectile along its velocity. On each tick whose timeLeft is even, it adds white light
 * at its centre three times and spawns one puff each of dust types 15, 29 and 45 at a tenth of its
 * velocity, but not when Main.netMode is 2.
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
    public class Projectile_18 : ModProjectile
    {
    	public override void AI()
    	{
            // Atan2 gives the heading in radians, and adding 1.57 turns the sprite a quarter turn;
            // velocity (0, 5) gives 1.57 + 1.57, about 3.14.
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
    		// An even timeLeft halves the rate, so a projectile with 60 ticks left emits on 30 of
    		// them.
    		if (projectile.timeLeft % 2 == 0 && Main.netMode!=2)
    		{
    			Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
    			int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 15, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
    		}
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 29, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
            }
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 45, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
            }
        }
    }
}
