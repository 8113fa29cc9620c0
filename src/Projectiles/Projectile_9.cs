using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class Projectile_9 : ModProjectile
    {
        public override void AI()
        {
            base.projectile.light = 1.3f;

            Vector2 center = base.projectile.position + new Vector2((float)base.projectile.width, (float)base.projectile.height) / 2f;
            if (projectile.timeLeft % 5 == 0)
            {
                Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
                int dust = Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, 187, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 100, Color.Blue, 1.2f);
                int dust_1 = Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, 187, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 100, Color.Red, 1.2f);
            }
        }
    }
}
