/*
 * Adds white light at the projectile's center after every AI update.
 */
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class huanghuo : ModProjectile
    {
        public override void PostAI()
        {
            Lighting.AddLight(projectile.Centre, 0.95f, 0.95f, 0.95f);
        }
    }
}
