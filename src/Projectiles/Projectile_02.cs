/*
 * A green-trailed projectile that keeps spawning more projectiles. Each tick it leaves two dust
 * particles. Roughly every fifth game tick, it fires a randomly placed and aimed projectile
 * registered as Thelastwar:Projectile_002.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class Projectile_02 : ModProjectile
	{
			public override void AI(){
			projectile.light = 1;
	int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green,  1.2f);
	int dust2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X*0.2f, projectile.velocity.Y*0.2f, 2, Color.Green, 1.4f);
Vector2 position = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
// The owner check limits spawning to the player who owns this projectile.
if ((int)Main.time % 5 < 1 && projectile.owner == Main.myPlayer) {


						// The offset is an integer from -150 to 150 and each velocity axis runs
						// from -18 to 18, since Next excludes its upper bound. Damage is 200 and
						// knockback is 5.
						Projectile.NewProjectile(position.X + Main.rand.Next(-150, 151),position.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Thelastwar:Projectile_002", 200, 5, Main.myPlayer, 0f, 0f);
						

}
			}
	}
}
