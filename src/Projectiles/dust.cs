/*
 * Trails green dust while alive and, each time it hits an NPC, fans out five more projectiles of
 * this same class plus five "shenqi" projectiles. The fan direction comes from a counter in static
 * fields. That counter is shared by every live instance of this class and keeps advancing from hit
 * to hit instead of restarting.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class dust : ModProjectile
	{
        /// <summary>
        /// Angle counter in radians, raised by one for each spawned pair and never reset.
        /// </summary>
        static float j = 0;
        /// <summary>
        /// m and n hold the horizontal and vertical speed of the latest pair, always on a circle of
        /// radius 6.
        /// </summary>
        static float m = 0;
        static float n = 0;
        public override void AI()
        {
            Vector2 Centre = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
            
            // True when timeLeft is a multiple of 5 (300, 295, 290, …), so one burst every fifth
            // tick.
            if ((projectile.timeLeft % 5) == 0)
            {
                // netMode 2 is a dedicated server, which skips the purely visual dust.
                if (Main.netMode != 2)
                {
                    // Each dust drifts at a tenth of the projectile's velocity.
                    int Dust404 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 60, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int Dust405 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 61, projectile.velocity.X  * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int Dust101 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 62, projectile.velocity.X * 0.1f, projectile.velocity.Y  * 0.1f, 100, Color.Green, 2f);
                    int Dust102 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 63, projectile.velocity.X * 0.1f, projectile.velocity.Y  * 0.1f, 100, Color.Green, 2f);
                    int Dust103 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 64, projectile.velocity.X * 0.1f, projectile.velocity.Y  * 0.1f, 100, Color.Green, 2f);
                    int Dust104 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 65, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                }
            }
        }
        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
            {
                for(int i = 0;i < 5;i++)
                {
                    // Example: with j at 0 it becomes 1, so m = 6·sin 1 ≈ 5.05 and n = 6·cos 1 ≈
                    // 3.24. Each step turns the direction one radian, so five spawns span about
                    // five radians rather than an even circle.
                    j++;
                    m = (float)Math.Sin(j)*6f;
                    n = (float)Math.Cos(j)*6f;
                    // Spawns at the top-left position rather than the centre. The new dust runs
                    // this same DealtNPC when it hits.
                    Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:dust", projectile.damage , 100f, Main.myPlayer, 0f, 0f);
                    Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:shenqi", projectile.damage , 750f, Main.myPlayer, 0f, 0f);
                }
            }
        }
	}
}
