/*
 * Points a projectile along its flight path. On even timeLeft ticks outside the server, it lights
 * its centre white and emits one dust each of three types.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles  //projectile的namespace
{
    public class hudun : ModProjectile
    {

        //projectile的AI
        public override void AI()
        {
            // Atan2 gives the heading of the velocity in radians, and adding 1.57, about π/2,
            // turns the sprite a further quarter turn. Zero velocity yields a rotation of 1.57.
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)//双数帧（双数tick），非服务端中：
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 15, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 100, Color.White, 1.5f);//生成一个粉尘
            }
            // Uses the same condition as the block above, so all three blocks run on a qualifying
            // tick: light is added three times and three dust appear.
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)//双数帧（双数tick），非服务端中：
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 29, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 100, Color.White, 1.5f); //生成一个粉尘
            }
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)//双数帧（双数tick），非服务端中：
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 45, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 100, Color.White, 1.5f);//生成一个粉尘
            }
        }
    }
}
