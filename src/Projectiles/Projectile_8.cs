using Microsoft.Xna.Framework;
using System;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class Projectile_8 : ModProjectile
    {

        public override void AI()
        {
            base.projectile.light = 3f;

            base.projectile.rotation = (float)Math.Atan2((double)this.projectile.velocity.Y, (double)this.projectile.velocity.X) + 1.57f;

            int i = Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, 129, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 201, Color.White, 1.2f);

            Main.dust[i].noGravity = true;
            Vector2 center = base.projectile.position + new Vector2((float)base.projectile.width, (float)base.projectile.height) / 2f;
            NPC closestNPC = Calculation.SearchRecentlyNPC(center, 600);
            if (closestNPC != null)
            {
                Vector2 distanceToNPC = closestNPC.position + new Vector2((float)closestNPC.width, (float)closestNPC.height) / 2f;
                float angle = (float)Math.Atan2((double)(distanceToNPC.Y - center.Y), (double)(distanceToNPC.X - center.X));
                Vector2 speed = new Vector2((float)Math.Cos((double)angle) * 7, (float)Math.Sin((double)angle) * 7);
                base.projectile.velocity = speed;
            }
        }

        public override bool OnTileCollide(ref Vector2 velocityChange)
        {
            if (projectile.penetrate <= 0) return true;
            if (Main.netMode != 2)
            {
                Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y);
            }

            if (projectile.velocity.X != velocityChange.X)
            {
                projectile.velocity.X = -velocityChange.X;
            }
            if (projectile.velocity.Y != velocityChange.Y)
            {
                projectile.velocity.Y = -velocityChange.Y;
            }
            return false;
        }
        public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
        {
            float x = (float)(Math.Cos(rot) * (vecToRot.X - origin.X) - Math.Sin(rot) * (vecToRot.Y - origin.Y) + origin.X);
            float y = (float)(Math.Sin(rot) * (vecToRot.X - origin.X) + Math.Cos(rot) * (vecToRot.Y - origin.Y) + origin.Y);
            return new Vector2(x, y);
        }
        public override void PostKill()
        {
            Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
            Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y);
            for (int i = 0; i < 20; i++)
            {
                int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 184, projectile.velocity.X * 15, projectile.velocity.Y * 15, 10, Color.White, 10);
            }
        }
    }
}
