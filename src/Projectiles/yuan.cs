/*
 * Drives a glowing projectile that sheds 28 small green dusts every tick. On ticks where its
 * second ai slot is a multiple of 5, 10 or 15, it scatters pairs of fire and fensan projectiles
 * within 150 pixels of its center. Spawning is limited to the owning client, while light and dust
 * run on every machine that updates the projectile. The three modulus checks overlap, so the
 * number of spawns in a tick depends on which of them divide ai[1].
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;
using Microsoft.Xna.Framework.Graphics;

namespace Thelastwar.Projectiles
{
    public class yuan : ModProjectile
    {
        private float valueA = 0.0f;
        private float valueB = 0.0f;
        private float valueC = 0.0f;
        public override void AI()
        {
            // Makes the projectile give off light at level 1 while it is alive.
            projectile.light= (1.0f);
			            // Seven dust types, four of each, are all tinted green at scale 0.4 and
			            // alpha 1. Unlike the shenqi classes there is no tick or server check, so
			            // all 28 spawn on every tick.
			            int num64 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num65 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num66 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num67 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 182, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num68 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num69 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num70 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num71 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 152, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num72 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num73 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num74 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num75 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 174, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num76 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num77 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num78 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num79 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 74, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num80 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num81 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num82 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num83 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num84 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num85 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num86 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num87 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 156, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num88 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num89 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num90 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
						int num91 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 98, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 1, Color.Green, 0.4f);
			
			
            // This is the center of the hitbox: position is the top-left corner, so adding half
            // the width and height gives the middle. For example, position (100, 200) with size
            // 20×20 gives (110, 210).
            Vector2 value3 = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
            if ((int)Main.time % 1 < 1)
            {
                // ai[1] is cast to int, dropping any fraction, before the test. Only the owner's
                // client spawns, so other clients in multiplayer don't create duplicate copies.
                if ((int)projectile.ai[1] % 5 == 0 && projectile.owner == Main.myPlayer)
                {
                    for (int num46 = 0; num46 < 1; num46++)
                    {
                        // Main.rand.Next has an exclusive upper bound, so positions fall up to 150
                        // pixels either way of the center and each speed component is a whole
                        // number from -18 to 18. Damage is halved with integer division (25
                        // becomes 12), and knockback is 600.
                        Projectile.NewProjectile(value3.X + Main.rand.Next(-150, 151), value3.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Vanilla:Molotov Fire", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
						// fensan gets the same spread but fresh random draws, so it usually lands
						// apart from the fire.
						Projectile.NewProjectile(value3.X + Main.rand.Next(-150, 151), value3.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Thelastwar:fensan", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
                    }
                }
                // This is checked independently of the first test. When ai[1] is 10, both this
                // block and the %5 block fire, giving four projectiles.
                if ((int)projectile.ai[1] % 10 == 0 && projectile.owner == Main.myPlayer)
                {
                    for (int num46 = 0; num46 < 1; num46++)
                    {
                        Projectile.NewProjectile(value3.X + Main.rand.Next(-150, 151), value3.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Vanilla:Molotov Fire", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
						Projectile.NewProjectile(value3.X + Main.rand.Next(-150, 151), value3.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Thelastwar:fensan", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
                    }
                }
                // At ai[1] = 0 or any multiple of 30, all three blocks fire, six projectiles in
                // one tick. At 15, the %5 and %15 blocks give four.
                if ((int)projectile.ai[1] % 15 == 0 && projectile.owner == Main.myPlayer)
                {
                    for (int num46 = 0; num46 < 1; num46++)
                    {
                        Projectile.NewProjectile(value3.X + Main.rand.Next(-150, 151), value3.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Vanilla:Molotov Fire", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
						Projectile.NewProjectile(value3.X + Main.rand.Next(-150, 151), value3.Y + Main.rand.Next(-150, 151), Main.rand.Next(-18, 19), Main.rand.Next(-18, 19), "Thelastwar:fensan", projectile.damage / 2, 600f, Main.myPlayer, 0f, 0f);
                    }
                }
            }
        }
    }
}
