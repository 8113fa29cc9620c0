/*
 * A stationary projectile that, when it dies, fires a dust4 projectile from where its owner stood
 * back toward its own position. On the first AI tick it records the owner's center in oc. After
 * that, AI lights it, adds green dust every other tick and clears its velocity. PostKill plays
 * tile-hit effects and sounds and, if oc was set, launches the dust4 at reduced damage.
 */
using System;
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
    public class dust42 : ModProjectile
    {
        /// <summary>
        /// oc starts as the zero vector and point is never assigned, so comparing the two tells
        /// whether the owner's position has been captured yet.
        /// </summary>
        private Vector2 oc = default(Vector2);
        Vector2 point = default(Vector2);
        public override void AI()
        {
            // Only true before the first capture; after that, oc keeps the owner's center from the
            // first tick, even if the owner moves.
            if (oc == point)
            {
                Vector2 projectileCenter2 = Main.player[projectile.owner].position + new Vector2(Main.player[projectile.owner].width, Main.player[projectile.owner].height) / 2;
                oc = projectileCenter2;
            }

            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;//让射弹方向朝向其速度方向
            // Every even timeLeft, so on alternate ticks, it adds light and six green particles at
            // alpha 100 and scale 2.
            if (projectile.timeLeft % 2 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 60, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 61, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int dust3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 62, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int dust4 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 63, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int dust5 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 64, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int dust6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 65, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
            }

            // The clear comes after the rotation is set, so on each tick the rotation reads the
            // velocity the projectile held before it was cleared.
            projectile.velocity *= 0;//射弹不会移动
        }

        public override void PostKill()//杀死射弹时进行
        {
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);

            //在发射者所在位置生成小射弹
            if (oc != point)
            {
                Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
                // The heading runs from the saved owner position to this projectile's center; with
                // oc at (100, 100) and the center at (100, 200) the angle is π/2, so v is (0, 1),
                // a unit vector.
                float rotat = (float)Math.Atan2(center.Y - oc.Y, center.X - oc.X);
                Vector2 v = new Vector2((float)(Math.Cos(rotat)), (float)(Math.Sin(rotat)));
                // Only the owning client creates the projectile, so other clients running this
                // code don't add copies. Damage is integer-divided by 6 before scaling by
                // magicDamage: 100 / 6 = 16, and with magicDamage 1.2 that is 19.2, cast down to
                // 19.
                if (projectile.owner == Main.myPlayer)
                    Projectile.NewProjectile(oc.X, oc.Y, v.X * 1, v.Y * 1, "Thelastwar:dust4", (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 300, Main.myPlayer, 0f, 0f);
                // This sound plays at oc on every client, whether or not the owner check above
                // passed.
                Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
            }
        }
    }
}
