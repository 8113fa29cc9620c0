using Microsoft.Xna.Framework;
using System;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class Projectile_88 : ModProjectile
    {
        public override void AI()
        {
            base.projectile.light = 3f;

            projectile.velocity.X += Main.rand.Next(-5, 6);

            projectile.velocity.Y -= Main.rand.Next(-5, 6);

            Vector2 center = base.projectile.position + new Vector2((float)base.projectile.width, (float)base.projectile.height) / 2f;
            base.projectile.rotation = (float)Math.Atan2((double)this.projectile.velocity.Y, (double)this.projectile.velocity.X) + 1.57f;
            for (int i = 0; i < 10; i++)
            {
                float x = base.projectile.position.X - base.projectile.velocity.X / 10f * (float)i;
                float y = base.projectile.position.Y - base.projectile.velocity.Y / 10f * (float)i;
                int num6 = Dust.NewDust(new Vector2(x, y), 1, 1, 89, 0f, 0f, 100, default(Color), 1f);
                Main.dust[num6].alpha = base.projectile.alpha;
                Main.dust[num6].position.X = x;
                Main.dust[num6].position.Y = y;
                Main.dust[num6].velocity *= 0f;
                Main.dust[num6].noGravity = true;
            }
        }
    }
}
