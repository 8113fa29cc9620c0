/*
 * Spins a projectile 0.3 radians per tick and turns tile collision on once its hitbox is clear of
 * solid tiles, giving off dust of type 57 only after that. On death it plays a sound and scatters
 * ten dust puffs in random directions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Terraria;
using Microsoft.Xna.Framework.Graphics;
using TAPI;
using TAPI.UIKit;
using Thelastwar;

namespace Thelastwar.Projectiles
{   
    public class Projectile_42 : ModProjectile
    {
    	public override void AI()
        {
            // Collision is switched on here but never off, so after the projectile first clears
            // solid tiles, it collides for the rest of its life.
            if (!Collision.SolidCollision(projectile.position, projectile.width, projectile.height))
                projectile.tileCollide = true;
            if (projectile.tileCollide)
            {
                int dustIndex = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 57, 0f, 0f, 100, Color.White, 1f);
                Main.dust[dustIndex].noGravity = true;
            }
            projectile.rotation += 0.3f;
        }
        public override void PostKill()
        {
            Main.PlaySound(2, (int)projectile.position.X, (int)projectile.position.Y, 10);
            
            for (int i = 0; i < 10; i++)
            {
                // Main.rand.Next(-50, 51) yields -50 to 50; divided by 5 each axis is -10 to 10 in
                // steps of 0.2.
                int dustIndex = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y), projectile.width, projectile.height, 57, Main.rand.Next(-50, 51) / 5f, Main.rand.Next(-50, 51) / 5f, 100, Color.White, 1f);
                Main.dust[dustIndex].noGravity = true;
            }
        }
    }
}
