/*
 * Holds its position, glows and releases green dust, having stored the owner's centre on its first
 * AI tick. On death it launches a slow "Thelastwar:dust3" from that stored point toward its final
 * position. The stored point in oc links AI to PostKill. Without at least one AI tick where the
 * owner's centre was not the zero vector, no follow-up is fired.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class dust32 : ModProjectile
	{
        /// <summary>
        /// Stored owner centre. The zero vector means it has not been stored yet.
        /// </summary>
        private Vector2 oc=new Vector2();
        /// <summary>
        /// Never changed from zero. It is used only as the unset value for comparing oc.
        /// </summary>
        private Vector2 point = new Vector2();

        public override void AI()
        {
            if (oc == point)
            {
                Vector2 Centre = Main.player[projectile.owner].position + new Vector2(Main.player[projectile.owner].width, Main.player[projectile.owner].height) / 2f;
                oc = Centre; 
            }
            // On the first tick this uses the spawn velocity. From then on velocity is zero, so
            // Math.Atan2(0, 0) = 0 and rotation stays 1.57.
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
            // A burst on each even timeLeft, every other tick, with no server check.
            if ((projectile.timeLeft % 2) == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int Dust404 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 60, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int Dust405 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 61, projectile.velocity.X  * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
                int Dust101 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 62, projectile.velocity.X * 0.1f, projectile.velocity.Y  * 0.1f, 100, Color.Green, 2f);
                int Dust102 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 63, projectile.velocity.X * 0.1f, projectile.velocity.Y  * 0.1f, 100, Color.Green, 2f);
                int Dust103 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 64, projectile.velocity.X * 0.1f, projectile.velocity.Y  * 0.1f, 100, Color.Green, 2f);
                int Dust104 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 65, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 2f);
            }
            // Velocity is cleared each tick, so the projectile does not travel under its own
            // speed.
            projectile.velocity *= 0f;
        }

        public override void PostKill()
        {
            // Velocity is already zero here, so the tile effect uses a still projectile.
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Terraria.Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
            if ((oc != point))
            {
                Vector2 Centre2 = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
                // Points from the stored owner centre to this projectile's centre. Identical
                // points yield 0, which means +X.
                float angle = (float)Math.Atan2(Centre2.Y - oc.Y, Centre2.X - oc.X);
                Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)); ;
                // Restricted to the owner's client, so only one follow-up is created.
                if (projectile.owner == Main.myPlayer)
                    Projectile.NewProjectile(oc.X, oc.Y, direction.X * 1f, direction.Y * 1f, "Thelastwar:dust3", (int)(projectile.damage / 6 * Main.player[projectile.owner].magicDamage), 300f, Main.myPlayer, 0f, 0f);
                // Sound at the stored point, played whether or not this client owns the
                // projectile.
                Terraria.Main.PlaySound(0, (int)oc.X, (int)oc.Y, 4);
            }
        }

		
	}
}
