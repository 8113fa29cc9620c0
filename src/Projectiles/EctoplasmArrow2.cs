/*
 * Works like EctoplasmArrow. The projectile captures the owner's center once in AI, faces its
 * velocity, and sheds light and ten dusts on every other tick. On death it fires a smaller volley
 * of two "Thelastwar:EctoplasmArrow3" projectiles. They start at the recorded origin and aim
 * through the death point at speeds 5 and 9. point stays at (0,0) and marks oc as unset, so no
 * volley follows unless AI ran first.
 */
using Microsoft.Xna.Framework;
using System;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class EctoplasmArrow2 : ModProjectile
    {
        /// <summary>
        /// Owner center recorded on the first AI tick and read again in PostKill.
        /// </summary>
        private Vector2 oc = new Vector2();
        /// <summary>
        /// Never assigned; compared with oc to tell whether the origin was captured.
        /// </summary>
        private Vector2 point = new Vector2();
        public override void AI()
        {

            // Runs only while oc is still (0,0), so the owner's position is taken once.
            if (oc == point)
            {
                Vector2 center = Main.player[projectile.owner].position + new Vector2(Main.player[projectile.owner].width, Main.player[projectile.owner].height) / 2f;
                oc = center;
            }
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
            // Every second tick as timeLeft counts down.
            if (projectile.timeLeft % 2 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Blue, 2.4f);
                int dust_1 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Red, 2.5f);
                int dust_2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 95, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Purple, 1.6f);
                int dust_3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 87, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 2.4f);
                int dust_4 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 254, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 1.6f);
                int dust_5 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 59, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2.0f);
                int dust_6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 10, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2.0f);
                int dust_7 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 20, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2.0f);
                int dust_02 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 30, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2.0f);
                int dust_03 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
                // Only the first dust is made gravity-free; the other nine keep their default
                // setting.
                Main.dust[dust].noGravity = true;
            }
        }
        public override void PostKill()
        {
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y);
            // No origin means no volley.
            if (oc != point)
            {
                Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
                // Points from the origin toward where this projectile died, giving a unit-length
                // direction in speed.
                float angle = (float)Math.Atan2(center.Y - oc.Y, center.X - oc.X);
                Vector2 speed = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
                // Owner-only spawn at five times the unit direction with 150 knockback; damage is
                // damage/6 in integer math, then scaled by magicDamage and truncated.
                if (projectile.owner == Main.myPlayer)
                    Projectile.NewProjectile(oc.X, oc.Y, speed.X * 5f, speed.Y * 5f, "Thelastwar:EctoplasmArrow3", (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 150f, Main.myPlayer);
                Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
                // Second, faster copy at nine times the unit direction with 300 knockback.
                if (projectile.owner == Main.myPlayer)
                    Projectile.NewProjectile(oc.X, oc.Y, speed.X * 9f, speed.Y * 9f, "Thelastwar:EctoplasmArrow3", (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 300f, Main.myPlayer);
                Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
            }
        }
    }
}
