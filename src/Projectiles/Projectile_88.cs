/*
 * Makes a projectile wander randomly. Each tick a random whole number from -5 to 5 is added to X
 * velocity and subtracted from Y velocity, and the changes build up over time. The projectile also
 * faces its velocity and leaves a ten-point dust trail.
 */
using Microsoft.Xna.Framework;
using System;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class Projectile_88 : ModProjectile
    {
        public override void AI()
        {
            projectile.light = 3f;

            // Next(-5, 6) excludes 6, so each axis shifts by -5 to 5 per tick.
            projectile.velocity.X += Main.rand.Next(-5, 6);

            projectile.velocity.Y -= Main.rand.Next(-5, 6);

            Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
            for (int i = 0; i < 10; i++)
            {
                // Trail points step back along the current velocity in tenths.
                float x = projectile.position.X - projectile.velocity.X / 10f * i;
                float y = projectile.position.Y - projectile.velocity.Y / 10f * i;
                // The dust is spawned in a 1×1 box, then pinned to (x,y), stopped and made
                // gravity-free.
                int num6 = Dust.NewDust(new Vector2(x, y), 1, 1, 89, 0f, 0f, 100, default(Color), 1f);
                Main.dust[num6].alpha = projectile.alpha;
                Main.dust[num6].position.X = x;
                Main.dust[num6].position.Y = y;
                Main.dust[num6].velocity *= 0f;
                Main.dust[num6].noGravity = true;
            }
        }
    }
}
