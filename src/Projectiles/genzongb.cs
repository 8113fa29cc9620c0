/*
 * Uses the same dust and frame loop as genzonga, but each NPC hit fans out fifteen projectiles of
 * numeric type 274. Their angles come from this class's own static counter, which is separate from
 * genzonga's.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles  //projectile的namespace
{

    public class genzongb : ModProjectile
    {
        //projectile的AI
        public override void AI()
        {
            //the center coordinates of the projectile
            Vector2 projCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2;

            // netMode 2 is the dedicated server, which draws nothing, so dust is made only on
            // clients.
            if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)//双数帧（双数tick），非服务端中：
            {
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 6, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 100, Color.White, 1.6f);//生成一个粉尘
            }

            if (projectile.frameCounter > 0.9) //帧动画
            {
                projectile.frame++;
                projectile.frameCounter = 0;

            }
            // Wraps frame 6 back to 1, so frame 0 appears only until the first wrap.
            if (!(projectile.frame < 6))
            {
                projectile.frame = 1;
            }

        }

        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {

            // Each of the three passes makes five spawns. The first has a fixed damage of 105 and
            // zero knockback, and the other four copy this projectile's damage with knockback 300.
            for (int i = 0; i < 3; i++)
            {
                // j, m and n are static and shared by every genzongb, so a second hit continues
                // from j = 4 rather than restarting at 1.
                j = j + 1;
                m = (float)Math.Sin(j) * 6;
                n = (float)Math.Cos(j) * 6;
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, 274, 105, 0, Main.myPlayer, 0, 0);
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, 274, projectile.damage, 300f, Main.myPlayer, 0, 0);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, 274, projectile.damage, 300f, Main.myPlayer, 0, 0);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, 274, projectile.damage, 300f, Main.myPlayer, 0, 0);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, 274, projectile.damage, 300f, Main.myPlayer, 0, 0);   //中配弹幕
            }

        }
        static float j = 0;
        static float m = 0;
        static float n = 0;
    }
}
