/*
 * A projectile that puffs large green dust every fifth tick and splits on impact. When it hits an
 * NPC, DealtNPC spawns five copies of itself plus five "Thelastwar:shenqic" projectiles from its
 * top-left corner, fanned out by a static angle counter. Because the copies are of this same
 * class, each of them can split again on its own hit.
 */
using System;
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
    public class dust4 : ModProjectile
    {
        /// <summary>
        /// These fields are static, so the angle counter j keeps advancing across every instance
        /// and every hit instead of restarting at zero.
        /// </summary>
        private static float j = 0;
        private static float m = 0;
        private static float n = 0;
        public override void AI()
        {
            Vector2 projectileCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
            if (projectile.timeLeft % 5 == 0)//每五帧产生粒子
            {
                // netMode 2 is the dedicated server, which draws nothing, so the six particles are
                // only made on clients and in single player.
                if (Main.netMode != 2)//非服务器
                {
                    //生成粒子显示
                    int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 60, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 61, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int dust3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 62, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int dust4 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 63, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int dust5 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 64, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                    int dust6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 65, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                }
            }
        }

        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
            // Each pass advances j by one and turns it into a velocity of length 6, since sin and
            // cos of one angle form a unit vector; with j at 1 the pair is about (5.05, 3.24).
            for (int x = 0; x < 5; x++)
            {
                j++;
                m = (float)(Math.Sin(j)) * 6;
                n = (float)(Math.Cos(j)) * 6;
                // Both projectiles of a pass share the same position and velocity and carry the
                // parent's full damage, so each hit releases ten projectiles in five directions.
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:dust4", projectile.damage, 100, Main.myPlayer, 0f, 0f);
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:shenqic", projectile.damage, 3500, Main.myPlayer, 0f, 0f);
            }
        }
    }
}
