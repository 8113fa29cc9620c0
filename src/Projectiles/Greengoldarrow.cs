/*
 * Adds a glowing trail to a projectile: each AI call sets its light and scatters three dust
 * particles of different types across its hitbox.
 */
using Terraria;
using Terraria.ID;
using TAPI;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
    public class Greengoldarrow : ModProjectile
    {
        public override void AI()
        {
            projectile.light = 1;
            // The dust velocity is the projectile's velocity times 0.1, so particles lag behind
            // and fade in place; alpha 1, white tint and scale 1.2 are the same for all three.
            int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * .1f, projectile.velocity.Y * .1f, 1, Color.White, 1.2f);
            int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 160, projectile.velocity.X * .1f, projectile.velocity.Y * .1f, 1, Color.White, 1.2f);
            int dust3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * .1f, projectile.velocity.Y * .1f, 1, Color.White, 1.2f);

            Vector2 projectileCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2;
        }
    }
}
