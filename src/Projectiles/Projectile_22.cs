/*
 * Works like the neighbouring trail projectile. It lays ten motionless dust points back along its
 * velocity, swayed diagonally by the sine of Main.time, and on death hits tiles, plays a sound and
 * has the owner spawn Thelastwar:PiranhaBat.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Terraria;
using Microsoft.Xna.Framework.Graphics;
using TAPI;
using TAPI.UIKit;
using Thelastwar;

namespace Thelastwar.Projectiles
{   
    public class Projectile_22 : ModProjectile
    {
        int timer = 0;

        public override void AI()
        {
            ++timer;
           projectile.rotation = (float) Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 1.57f;
            for (int i = 0; i < 10; ++i) {
        // Point i sits i tenths of a velocity step behind; at velocity (0, 20) point 3 is 6 pixels
        // above. Both axes get the same sine offset within ±12.
        float x = projectile.position.X - projectile.velocity.X / 10f * i + (float) Math.Sin(Main.time / 1.57) * 12f;
        float y = projectile.position.Y - projectile.velocity.Y / 10f * i + (float) Math.Sin(Main.time / 1.57) * 12f;
        // The front five points use red-tinted dust 75 and the back five use green-tinted dust
        // 109.
        if (i < 5) {
          int dustIndex = Dust.NewDust(new Vector2(x, y), 1, 1, 75, 0.0f, 0.0f, 0, Color.Red, 1.6f);
          Main.dust[dustIndex].alpha = 100;
          Main.dust[dustIndex].position.X = x;
          Main.dust[dustIndex].position.Y = y;
          // Zeroing velocity and turning off gravity leave each dust exactly where it was placed.
          Main.dust[dustIndex].velocity *= 0.0f;
          Main.dust[dustIndex].noGravity = true;
        } else {
          int dustIndex = Dust.NewDust(new Vector2(x, y), 1, 1, 109, 0.0f, 0.0f, 0, Color.Green, 1.6f);
          Main.dust[dustIndex].alpha = 100;
          Main.dust[dustIndex].position.X = x;
          Main.dust[dustIndex].position.Y = y;
          Main.dust[dustIndex].velocity *= 0.0f;
          Main.dust[dustIndex].noGravity = true;
        }
      }
        }
        public override void PostKill()
        {
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
            // Only the owning client spawns the follow-up, which has zero velocity and zero
            // damage.
            if (projectile.owner == Main.myPlayer)
                Projectile.NewProjectile(projectile.position.X, projectile.position.Y, 0, 0, "Thelastwar:PiranhaBat", 0, 0, Main.myPlayer);
        }
    }
}
