/*
 * Aims an NPC at the closest player each tick and, when the game clock hits a multiple of 90,
 * fires three projectiles along that line; hits throw dust, more of it on death.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;

namespace Thelastwar
{
	public class Firepeople : ModNPC
	{
		
					public override void AI()
			{
   npc.TargetClosest();
   Vector2 targetCenter = Main.player[npc.target].position + new Vector2(npc.width / 2, npc.height / 2);
			Vector2 center = new Vector2(npc.position.X + (npc.width / 2), npc.position.Y + (npc.height / 2));
            float rotation = (float)Math.Atan2((targetCenter.Y - center.Y), (targetCenter.X - center.X));
						Vector2 direction = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation));
			// Passes only when the truncated clock is 0, 90, 180 and so on; direction has length
			// 1, so 5, 10 and 15 are the projectile speeds.
			if ((int)Main.time % 90 < 1)
			{
			
				Projectile.NewProjectile(center.X, center.Y, direction.X * 5, direction.Y *5, "Thelastwar:Firea", npc.damage, 3, 255, 0, 0);
				Projectile.NewProjectile(center.X, center.Y, direction.X * 10, direction.Y * 10, "Thelastwar:fire", npc.damage, 3, 255, 0, 0);
				Projectile.NewProjectile(center.X, center.Y, direction.X * 15, direction.Y * 15, "Thelastwar:Firea", npc.damage, 3, 255, 0, 0);
			}
			}
			
		public override void HitEffect(int hitDirection, double damage, bool isDead)
		{
			for (int i = 0; i < (isDead ? 20 : 5); i++)
			{
				int dust = Dust.NewDust(npc.position, npc.width, npc.height, 174, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Microsoft.Xna.Framework.Color.White, isDead && i % 2 == 0 ? 2f : 1f);
				// Death makes 20 particles; the 10 with even index get scale 2 and ignore gravity.
				if(isDead && i % 2 == 0)
					Main.dust[dust].noGravity = true;
			}
		}
	}
}
