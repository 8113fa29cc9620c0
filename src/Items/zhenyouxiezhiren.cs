/*
 * PreShoot cancels the default shot and fires fifteen projectiles of the item's type instead. It
 * draws five random velocities and uses each one for three identical projectiles, all with owner
 * index 0.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Thelastwar.Items
{
	public class zhenyouxiezhiren : ModItem
	{
        public override bool PreShoot(Player player, Vector2 position, Vector2 velocity, int projType, int damage, float knockback)
        {
            int numberProjectiles = 5;
            int spread = 250;
            float spreadMult = 0.0125f;
            for (int i = 0; i < numberProjectiles; i++)
            {
                // Next(-250, 251) times 0.0125 shifts each velocity component by -3.125 to 3.125.
                float speedX = velocity.X + Main.rand.Next(-spread, spread + 1) * spreadMult;
                float speedY = velocity.Y + Main.rand.Next(-spread, spread + 1) * spreadMult;
                Projectile.NewProjectile(position.X, position.Y, speedX, speedY, projType, damage, knockback, 0);
                Projectile.NewProjectile(position.X, position.Y, speedX, speedY, projType, damage, knockback, 0);
                Projectile.NewProjectile(position.X, position.Y, speedX, speedY, projType, damage, knockback, 0);
            }
            return false;
        }
    }
}
