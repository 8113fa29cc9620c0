/*
 * Runs a homing projectile that, every fifth tick, lights its surroundings, throws out a burst of
 * green dust and re-aims at speed 7 at an NPC returned by a search. On each NPC hit it launches
 * twelve named mod projectiles along each of five directions, including huixuan, which bursts
 * again on death. The directions come from a static angle counter shared by every shenqi instance.
 * When it dies, it strikes the tiles it touched and plays a sound, and the owning client spawns
 * one shenqid with a random offset and velocity at half damage.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles  //projectile的namespace
{

    public class shenqi : ModProjectile
    {

        float a = 0f;

        float b = 0f;

        float c = 0f;

        //projectile的AI
        public override void AI()
        {
            //the center coordinates of the projectile

            Vector2 projCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2;

            // Everything below, dust and homing alike, runs only when timeLeft is a multiple of 5,
            // so the projectile flies straight between re-aims. With timeLeft 300, that happens at
            // ticks 300, 295, 290 and so on.
            if (projectile.timeLeft % 5 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                // Twenty-eight dust follow, four each of seven types, all tinted green at scale
                // 0.4 with alpha 1 and drifting at a tenth of the projectile's velocity.
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);//生成一个粉尘
                int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust4 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust5 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust7 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust8 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust9 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust10 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust11 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust12 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust13 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust14 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust15 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust16 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust17 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust18 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust19 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust20 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust21 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust22 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust23 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust24 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust25 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust26 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust27 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                int dust28 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * .10f, projectile.velocity.Y * .10f, 1, Color.Green, 0.4f);
                //the center coordinates of the projectile

                Vector2 position = projectile.position + new Vector2(projectile.width, projectile.height) / 2;

                // A null result means there is no target, and velocity is left as it was, so the
                // projectile keeps its last heading.
                NPC npc = Calculation.SearchRecentlyNPC(projCenter, 600);

                if (npc != null)
                {

                    Vector2 target = npc.position + new Vector2(npc.width, npc.height) / 2;

                    // Gives the angle from this centre to the NPC's centre. Y grows downward on
                    // screen, so a target straight below gives π/2.
                    float rot = (float)Math.Atan2(target.Y - projCenter.Y, target.X - projCenter.X);


                    // Rebuilds velocity as a length-7 vector along that angle, replacing both
                    // direction and speed. A target straight right gives (7, 0), and one straight
                    // below gives (0, 7).
                    Vector2 rt = new Vector2((float)(Math.Cos(rot) * 7f), (float)(Math.Sin(rot) * 7f));

                    projectile.velocity = rt;

                }
            }
        }

        /// <summary>
        /// These are static, so every shenqi shares one angle counter. It is never reset, and each
        /// hit continues from where the last one stopped.
        /// </summary>
        static float j = 0;
        static float m = 0;
        static float n = 0;
        /// <summary>
        /// Runs once per NPC hit and ignores its parameters. All launch state comes from the static
        /// counter and this projectile's position and damage.
        /// </summary>
        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {

            // Five passes, with j rising by 1 each time, give five directions of length 6. Twelve
            // projectiles launch along each direction, sixty per hit, and Projectile_19 is
            // launched four times per pass.
            for (int i = 0; i < 5; i++)
            {
                j = j + 1;
                m = (float)Math.Sin(j) * 6;
                n = (float)Math.Cos(j) * 6;
                // Each spawns at the top-left corner, owned by the local player, carrying this
                // projectile's full damage with knockback 250.
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_18", projectile.damage, 250f, Main.myPlayer, 0f, 0f);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_4", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
                // shenqia alone gets knockback 2500 instead of 250.
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:shenqia", projectile.damage, 2500f, Main.myPlayer, 0f, 0f);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:feibiao2", projectile.damage, 250f, Main.myPlayer, 0f, 0f);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:feibiaoa", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:paopao", projectile.damage, 250f, Main.myPlayer, 0f, 0f);   //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:genzong", projectile.damage, 250f, Main.myPlayer, 0f, 0f);   //中配弹幕
                // huixuan pulses in size and releases its own ring of yuan projectiles when it
                // dies, so each hit chains into further bursts.
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:huixuan", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);  //中配弹幕
            }

        }

        public override void PostKill()
        {
            // The tile impact and the sound run wherever PostKill runs, before the owner check
            // below.
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);

            // Only the owning client spawns the follow-up, so other clients do not each add a
            // copy. Main.rand.Next excludes its upper bound, so the offset is -25 to 24 and each
            // velocity component is -45 to 44. Damage halves by integer division, so 25 becomes
            // 12.
            if (projectile.owner == Main.myPlayer)
                Projectile.NewProjectile(projectile.position.X + Main.rand.Next(-25, 25), projectile.position.Y + Main.rand.Next(-25, 25), Main.rand.Next(-45, 45), Main.rand.Next(-45, 45), "Thelastwar:shenqid", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
        }
    }
}
