/*
 * Each tick keeps projectile.light at 1 and drops one green-tinted dust of type 5, scale 1.2,
 * moving at a tenth of the velocity.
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
    public class Projectile_30 : ModProjectile
    {
    	public override void AI()
    	{
    		projectile.light = 1f;
    		int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, 5, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f,1, Color.Green, 1.2f);
    	}
    }
}
