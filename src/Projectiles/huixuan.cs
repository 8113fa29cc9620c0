/*
 * Gives a projectile strong light and a pulsing scale. When it dies, it emits a ring of yuan
 * projectiles from its centre.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles  //projectile的namespace
{
    public class huixuan : ModProjectile
    {

        //projectile的AI
        public override void AI()
        {
            projectile.light = 10f;
            // Remainders 31 to 59 grow the scale by 0.01 per tick for 29 ticks, and 0 to 30 shrink
            // it for 31 ticks, a net drop of 0.02 every 60 ticks.
            if (projectile.timeLeft % 60 > 30)
            {
                projectile.scale = projectile.scale + 0.01f;
            }
            else
            {
                projectile.scale = projectile.scale - 0.01f;
            }
        }

        //Spawns a ring of projectiles when killed
        public override void PostKill()
        {
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Vector2 position = projectile.position + new Vector2(projectile.width / 2, projectile.height / 2);
            Barrage.Polygon(position, 10, "Thelastwar:yuan", 5000, 0f, 4f, 0f);
        }
    }
}
