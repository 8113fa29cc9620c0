/*
 * Gives a projectile a glowing trail. On every AI update it sets the light level to 1 and scatters
 * seven dust particles of different types over the hitbox.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class Projectile0 : ModProjectile
	{
		
			/// <summary>
			/// The game calls this on each tick, so all seven spawns repeat every tick while the
			/// projectile lives.
			/// </summary>
			public override void AI(){
			projectile.light = 1;
			
	// The seven calls differ only in dust type; each uses alpha 1, a white tint, scale 1.2 and a
	// push of a tenth of the velocity, so a velocity of (10, 0) gives (1, 0).
	int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);	
	int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 35, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);
	int dust3 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);	
	int dust4 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);
	int dust5 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 113, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);	
	int dust6 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 111, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);
	int dust7 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 181, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, new Color(255, 255, 255), 1.2f);				
	
	Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
			}
	}
}
