/*
 * Keeps a constant light of 1.3 on the projectile. On every fifth tick it also adds light at its
 * center and spawns a blue dust and a red dust.
 */
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class Projectile_9 : ModProjectile
    {
        public override void AI()
        {
            projectile.light = 1.3f;

            Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
            // timeLeft counts down by one per tick, so this holds once in five ticks.
            if (projectile.timeLeft % 5 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Blue, 1.2f);
                int dust_1 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Red, 1.2f);
            }
        }
    }
}
