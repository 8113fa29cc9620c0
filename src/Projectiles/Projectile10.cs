/*
 * Emits a faint green sparkle from a projectile on a five-tick rhythm. Nothing here changes
 * movement, so the projectile keeps whatever velocity it was spawned with, such as the values
 * given when another projectile creates it on a hit.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
    public class Projectile10 : ModProjectile
    {
        private float a = 0;
        private float b = 0;
        private float c = 0;
        private static float j = 0;
        private static float m = 0;
        private static float n = 0;
        public override void AI()
        {
            Vector2 projectileCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
            // timeLeft counts down by one each tick, so this block runs on every fifth tick, for
            // example at 420, 415, 410, and skips the four ticks between.
            if (projectile.timeLeft % 5 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                // Two small green-tinted particles at scale 0.4, each carrying a tenth of the
                // projectile's velocity.
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
                int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);

                Vector2 projectileCenter2 = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
            }
        }
    }
}
