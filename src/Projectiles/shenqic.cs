/*
 * Gives the same five-color dust trail as shenqib and the same rotating burst on each NPC hit.
 * Here every round holds six projectiles and none of them is shenqic, so a hit spawns a fixed 36
 * projectiles and no further copies of this class.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;
using Microsoft.Xna.Framework.Graphics;

namespace Thelastwar.Projectiles
{
    public class shenqic : ModProjectile
    {
		/// <summary>
		/// The angle in radians is static to shenqic, so all its instances share it. Each hit adds
		/// six to it, so directions drift from hit to hit.
		/// </summary>
		static float j = 0f;
		static float m = 0f;
		static float n = 0f;
        public override void AI()
        {
            Vector2 value = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
            // Dust appears only on ticks where timeLeft is a multiple of five, and never on a
            // dedicated server (netMode 2).
            if (projectile.timeLeft % 5 == 0 && Main.netMode != 2)
            {
                int num47 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Blue, 2.4f);
                int num48 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Red, 2.5f);
				int num49 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 95, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Purple, 1.6f);
                int num50 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 87, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 2.4f);
                int num51 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 254, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Green, 1.6f);
			}
        }
				
				public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
				{
					
					// Sine and cosine of one angle, scaled by 6, give a speed of 6 in any
					// direction. For example, j = 3 gives about (0.85, -5.94), nearly straight up,
					// since positive Y points down on screen.
					for (int i = 0; i < 6; i++)
					{
					j+=1.0f;
					m = (float)Math.Sin(j)*6;
					n = (float)Math.Cos(j)*6;
					
					// All six spawn at the top-left corner of the hitbox with full damage,
					// knockback 250 and Main.myPlayer as owner. Projectile_19 fills four of the
					// six slots.
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_18", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_4", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
					
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);
					Projectile.NewProjectile(projectile.position.X, projectile.position.Y, m, n, "Thelastwar:Projectile_19", projectile.damage, 250f, Main.myPlayer, 0f, 0f);	
					}

				}
    }
}
