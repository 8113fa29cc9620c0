/*
 * Emits one small dust of type 74 every tick, at scale 0.5 and default colour, two pixels below
 * the hitbox and at a fifth of the velocity.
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
    public class Projectile_39 : ModProjectile
    {
    	public override void AI()
    	{
    		int dustIndex = Dust.NewDust(new Vector2(projectile.position.X, projectile.position.Y + 2f), projectile.width, projectile.height, 74, projectile.velocity.X * 0.2f, projectile.velocity.Y * 0.2f, 100, default(Color), 0.5f);

    	}     	
    }
}
