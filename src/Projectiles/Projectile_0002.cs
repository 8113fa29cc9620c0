/*
 * A projectile that updates only every fifth tick of timeLeft. On those ticks it adds light, drops
 * one blue dust particle and steers toward an NPC found by Calculation.SearchRecentlyNPC. On the
 * four ticks in between, its velocity is left unchanged, so it turns in steps.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar.Projectiles
{
	public class Projectile_0002 : ModProjectile
	{
		/// <summary>
		/// These fields are static, so one value is shared by every instance of this class.
		/// </summary>
		private static float storedAngle;
		private static float storedX;
		private static float storedY;
			public override void AI(){
	
	Vector2 center = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
	
	// With timeLeft counting down, ticks 600, 595 and 590 pass this test.
	if(projectile.timeLeft % 5 == 0){
				Lighting.AddLight(projectile.Centre, .95f, .95f, .95f);
				int dust = Dust.NewDust(projectile.position, projectile.width, projectile.height, 187, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.Blue, 2.4f);
				
				Vector2 ownCenter = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;

			NPC target;
			target = Calculation.SearchRecentlyNPC(center,600);
			if(target != null){
				Vector2 targetCenter = target.position + new Vector2(target.width, target.height) / 2f;
				float angle = (float)(Math.Atan2(targetCenter.Y - center.Y, targetCenter.X - center.X));
            // The new velocity is a speed of 7 straight at the target's center. If there is no
            // target, the current velocity is kept.
            Vector2 vel = new Vector2((float)(Math.Cos(angle)*7f), (float)(Math.Sin(angle)*7f));
				projectile.velocity = vel;
			}
			
	}
			}
	}
}
