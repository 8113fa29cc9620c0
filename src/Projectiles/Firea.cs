/*
 * Leaves a trail of ten fixed dusts behind the projectile each tick and points the sprite along
 * its velocity. On tile hits it uses up one penetrate and bounces until penetrate runs out.
 */
using Microsoft.Xna.Framework;
using System;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class Firea : ModProjectile
    {
        public override void AI()
        {
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
            for (int i = 0; i < 10; i++)
            {
                // Spaces ten points back along the last step; with velocity (10,0) and i = 3 the
                // point is 3 pixels behind position.
                float x = projectile.position.X - projectile.velocity.X / 10f * i;
                float y = projectile.position.Y - projectile.velocity.Y / 10f * i;
                // The 174×152 spawn box is overridden right after, since the dust is moved to
                // (x,y) and stopped.
                int num6 = Dust.NewDust(new Vector2(x, y), 174, 152, 153, 0f, 0f, 0, default(Color), 1.6f);
                Main.dust[num6].alpha = projectile.alpha;
                Main.dust[num6].position.X = x;
                Main.dust[num6].position.Y = y;
                Main.dust[num6].velocity *= 0f;
                Main.dust[num6].noGravity = true;
            }
        }
        public override bool OnTileCollide(ref Vector2 velocityChange)
        {
            // Each tile hit costs one penetrate; at zero or below it returns true instead of
            // bouncing.
            projectile.penetrate--;
            if (projectile.penetrate <= 0) return true;
            if (Main.netMode != 2)
            {
                Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y);
            }

            // A component that differs from velocityChange is replaced by its negated
            // velocityChange value. For example, velocityChange (4,-3) with velocity (0,-3)
            // becomes (-4,-3).
            if (projectile.velocity.X != velocityChange.X)
            {
                projectile.velocity.X = -velocityChange.X;
            }
            if (projectile.velocity.Y != velocityChange.Y)
            {
                projectile.velocity.Y = -velocityChange.Y;
            }
            return false;
        }
        /// <summary>
        /// Rotates vecToRot around origin by rot radians; origin (0,0), vector (1,0) and rot π/2
        /// give (0,1).
        /// </summary>
        public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
        {
            float x = (float)(Math.Cos(rot) * (vecToRot.X - origin.X) - Math.Sin(rot) * (vecToRot.Y - origin.Y) + origin.X);
            float y = (float)(Math.Sin(rot) * (vecToRot.X - origin.X) + Math.Cos(rot) * (vecToRot.Y - origin.Y) + origin.Y);
            return new Vector2(x, y);
        }
    }
}
