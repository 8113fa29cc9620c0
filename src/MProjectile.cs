/*
 * Projectile hooks gated by the static goldenBurn flag. While the flag is on, friendly melee
 * projectiles emit two gravity-free dust particles each AI tick and set GoldenFire on any NPC they
 * hit.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar
{
    [GlobalMod]
    public class MProjectile : ModProjectile
    {
        public override void AI()
        {
            if (goldenBurn && projectile.melee && projectile.friendly)
            {
                // Two dusts of type 169 drift at 10% of the projectile's velocity, with alpha 100
                // and scales 1.5 and 1.
                int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 169, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
                int num2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 169, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1f);
                Main.dust[num].noGravity = (Main.dust[num2].noGravity = true);
            }
        }
        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
            if (goldenBurn && projectile.melee && projectile.friendly)
            {
                // Next(5, 15) yields 5 to 14, so GoldenFire lasts 300 to 840 ticks.
                npc.AddBuff("Thelastwar:GoldenFire", 60 * Main.rand.Next(5, 15), true);
            }
        }
        /// <summary>
        /// Static, so one flag applies to every projectile at once.
        /// </summary>
        public static bool goldenBurn = false;
    }
}
