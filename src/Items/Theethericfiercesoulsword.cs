/*
 * Replaces the weapon's single shot with seven volleys fired from one spawn point. Each volley
 * draws a single random offset, adds it to the base velocity, then fires copies at three to seven
 * times that velocity, so shots in a volley share a direction but differ in speed. Returning false
 * keeps the default shot from being added.
 */
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Items
{
    public class Theethericfiercesoulsword : ModItem
    {
        public override bool PreShoot(Player player, Vector2 position, Vector2 velocity, int projType, int damage, float knockback)
        {
            const int volleys = 7;
            const int spread = 170;
            float spreadScale = 0.01f;
            // Seven volleys of seven calls each make 49 projectiles per use.
            for (int i = 0; i < volleys; i++)
            {
                // Next(-170, 230) returns -170 to 229, which times 0.01 adds -1.70 to 2.29 to X,
                // so the spread leans positive.
                float velocityX = velocity.X + Main.rand.Next(-spread, spread + 60) * spreadScale;
                // Y uses an upper bound of 235, so its offset reaches 2.34.
                float velocityY = velocity.Y + Main.rand.Next(-spread, spread + 65) * spreadScale;
                Projectile.NewProjectile(position.X, position.Y, velocityX * 3, velocityY * 3, projType, damage, knockback, player.whoAmI);
                Projectile.NewProjectile(position.X, position.Y, velocityX * 4, velocityY * 4, projType, damage, knockback, player.whoAmI);
                Projectile.NewProjectile(position.X, position.Y, velocityX * 5, velocityY * 5, projType, damage, knockback, player.whoAmI);
                // The three calls at multiplier 5 are identical, so those three projectiles start
                // on the same path.
                Projectile.NewProjectile(position.X, position.Y, velocityX * 5, velocityY * 5, projType, damage, knockback, player.whoAmI);
                Projectile.NewProjectile(position.X, position.Y, velocityX * 5, velocityY * 5, projType, damage, knockback, player.whoAmI);
                // The last two shots of each volley use the fixed type 132 instead of projType.
                Projectile.NewProjectile(position.X, position.Y, velocityX * 6, velocityY * 6, 132, damage, knockback, player.whoAmI);
                Projectile.NewProjectile(position.X, position.Y, velocityX * 7, velocityY * 7, 132, damage, knockback, player.whoAmI);
            }
            return false;
        }
    }
}
