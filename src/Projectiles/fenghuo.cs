/*
 * Counts its own ticks in PostAI. After 420 ticks, the projectile drops straight down, speeding up
 * over time, while it rains more projectiles.
 */
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class fenghuo : ModProjectile
    {
        /// <summary>
        /// Counts PostAI calls and rises by 1 each tick.
        /// </summary>
        private float timer = 0f;
        public override void PostAI()
        {
            projectile.light = 2f;
            timer++;

            // After tick 420, downward speed grows by 2 per tick and sideways motion stops.
            if (timer > 420f)
            {
                projectile.velocity.Y += 2f;
                projectile.velocity.X = 0f;
            }
            // For 3 of every 10 ticks it passes through tiles; timer 421 gives remainder 1 (no
            // collision), and 423 gives 3 (collision on).
            if (timer > 420f && timer % 10f < 3f)
            {
                projectile.tileCollide = false;
            }
            else
            {
                projectile.tileCollide = true;
            }
            // Because timer holds whole numbers, this fires every third tick, owner-only, dropping
            // type 137 at speed 20 with damage 20.
            if (timer > 420f && timer % 3f < 1f && projectile.owner == Main.myPlayer)
            {
                Projectile.NewProjectile(projectile.position.X + 5f, projectile.position.Y, 0f, 20f, 137, 20, 10f, Main.myPlayer, 0f, 0f);

            }
        }
    }
}
