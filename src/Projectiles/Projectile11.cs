/*
 * Steers a projectile toward a target and bursts into four more projectiles when it hits an NPC.
 * Every fifth tick AI adds light and green dust, asks Calculation.SearchRecentlyNPC for a target
 * near the projectile's center, and if one comes back, points the velocity straight at it. On a
 * hit, DealtNPC spawns four "Thelastwar:Projectile10" projectiles above the hit position, their
 * velocities taken from a static angle counter that all instances of this class share.
 */
using System;
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
    public class Projectile11 : ModProjectile
    {
        private float a = 0;
        private float b = 0;
        private float c = 0;
        public Vector2 position = default(Vector2);
        public Vector2 lastPosition = default(Vector2);
        public Vector2 velocity = default(Vector2);
        public Vector2 lastVelocity = default(Vector2);
        private static float j = 0;
        private static float m = 0;
        private static float n = 0;
        public override void AI()
        {
            Vector2 projectileCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
            // Steering and effects only run when timeLeft is a multiple of 5; between those ticks
            // the projectile flies straight on its last velocity.
            if (projectile.timeLeft % 5 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
                int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);

                Vector2 projectileCenter2 = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
                // The search may return null, in which case the velocity is left untouched and the
                // projectile keeps its current course.
                NPC target = Calculation.SearchRecentlyNPC(projectileCenter2, 600);
                if (target != null)//只有在最近敌怪不是null的情况下运行
                {
                    Vector2 center = target.position + new Vector2(target.width, target.height) / 2;
                    // Atan2 of the offset from the projectile to the target gives the heading;
                    // with the target 30 to the right and 40 below, the angle is about 0.927 rad,
                    // cos 0.6 and sin 0.8, so the velocity becomes (4.2, 5.6), a speed of exactly
                    // 7.
                    float rotat = (float)Math.Atan2(center.Y - projectileCenter2.Y, center.X - projectileCenter2.X);
                    Vector2 v = new Vector2((float)(Math.Cos(rotat)) * 7, (float)(Math.Sin(rotat)) * 7);
                    projectile.velocity = v;
                }//导弹导航
            }
        }

        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
            for (int i = 0; i < 4; i++)
            {
                // j is static, so the angle keeps counting across hits and instances; the first
                // four spawns ever use angles 1 to 4, and angle 1 gives a velocity of about (5.05,
                // 3.24).
                j++;
                m = (float)(Math.Sin(j)) * 6;
                n = (float)(Math.Cos(j)) * 6;
                // The X offset comes from Main.rand.Next(-60, 60), which yields -60 to 59, and Y
                // sits 50 above the hit projectile's top edge; sin and cos of the same angle keep
                // each spawned speed at 6.
                Projectile.NewProjectile(projectile.position.X + Main.rand.Next(-60, 60), projectile.position.Y - 50, m, n, "Thelastwar:Projectile10", projectile.damage, 420, Main.myPlayer, 0f, 0f);
            }
        }
    }
}
