/*
 * Sets the projectile's light to 3 after every AI update.
 */
using Microsoft.Xna.Framework;
using Terraria;
using TAPI;

namespace Thelastwar.Projectiles
{
    public class qinghuo : ModProjectile
    {
        public override void PostAI()
        {
            projectile.light = 3f;
        }
    }
}
