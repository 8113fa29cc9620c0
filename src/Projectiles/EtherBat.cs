/*
 * A player-steered projectile: while ai[0] is 1, the owning client pulls it toward the cursor each
 * tick, and releasing the mouse button ends guidance and may fling it away from the player. A
 * guided hit on an NPC freezes it and sets timeLeft to 181. That starts a closing phase that fires
 * EtherArrow shots and draws ring dust inward. PostKill bursts dust outward.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework;
using System;

namespace Thelastwar.Projectiles
{
	public class EtherBat : ModProjectile
	{
		public override void AI()
		{
			projectile.light = 3f;
			projectile.rotation += 0.1f;
			Main.PlaySound(2, (int)projectile.position.X, (int)projectile.position.Y, 10);
			
			Vector2 one = projectile.position + new Vector2(projectile.width, projectile.height) / 2f;
			int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 217, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 0, Color.White, 1.5f);
			int num2 = Dust.NewDust(projectile.position, projectile.width, projectile.height, 211, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 0, Color.White, 1.5f);
			Main.dust[num].noGravity = (Main.dust[num2].noGravity = true);
			
			// This check runs before the steering block, so on the tick the button is released
			// ai[0] is already 0 and steering is skipped.
			if (!Main.mouseLeft && projectile.ai[0] == 1f && projectile.owner == Main.myPlayer)
			{
				projectile.ai[0] = 0f;
				// A release while timeLeft is still 5970 or more drops guidance without the
				// launch.
				if (projectile.timeLeft < 5970)
				{
					Vector2 one2 = Main.player[projectile.owner].position + new Vector2(Main.player[projectile.owner].width, Main.player[projectile.owner].height) / 2f;
					// The angle runs from the player's centre to the projectile, so the speed-20
					// launch points away from the player.
					float rad = (float)Math.Atan2(one.Y - one2.Y, one.X - one2.X);
					Vector2 vec = new Vector2((float)Math.Cos(rad), (float)Math.Sin(rad));
					projectile.velocity = vec * 20f;
				}
			}
			
			if (projectile.ai[0] == 1f && projectile.owner == Main.myPlayer)
			{
				Vector2 two = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
				float rad = (float)Math.Atan2(two.Y - one.Y, two.X - one.X);
				Vector2 vec = new Vector2((float)Math.Cos(rad), (float)Math.Sin(rad));
				// When Calculation.JDistance with 20 returns true, the speed is
				// Calculation.CDistance of the two points; otherwise it is a fixed 21.
				if (Calculation.JDistance(one, two, 20))
				{
					projectile.velocity = vec * Calculation.CDistance(one, two);
				}
				else
				{
					projectile.velocity = vec * 21f;
				}
			}
			
			if (projectile.timeLeft < 181)
			{
				// The timeLeft values 180, 135, 90, 45 and 0 pass this test.
				if (projectile.timeLeft % 45 < 1)
				{
					NPC arrowTarget = Calculation.SearchRecentlyNPC(one, 600);
					if (arrowTarget != null && projectile.owner == Main.myPlayer)
					{
						Vector2 arrow = arrowTarget.position + new Vector2(arrowTarget.width, arrowTarget.height) / 2f;
						float rad = (float)Math.Atan2(arrow.Y - one.Y, arrow.X - one.X);
						Vector2 vec = new Vector2((float)Math.Cos(rad), (float)Math.Sin(rad));
						// The arrow gets a third of the damage by integer division, so 50 becomes
						// 16. It flies at speed 12.
						Projectile.NewProjectile(one.X, one.Y, vec.X * 12f, vec.Y * 12f, "SelriRix:EtherArrow", projectile.damage / 3, 3f, Main.myPlayer, 0f, 0f);
					}
				}
				// On one tick in three by game time, a random one of 24 ring points at radius 100
				// gets a dust moving at 3.1 toward the centre.
				if ((int)(Main.time % 3.0) < 1)
				{
					Vector2[] posArr = Calculation.CRingPosition(one, 24, 100f, 0f);
					Vector2 ringPos = posArr[Main.rand.Next(0, 24)];
					int ringDust = Dust.NewDust(ringPos, projectile.width, projectile.height, 56, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.5f);
					float rad = (float)Math.Atan2(one.Y - ringPos.Y, one.X - ringPos.X);
					Vector2 vec = new Vector2((float)Math.Cos(rad), (float)Math.Sin(rad));
					Main.dust[ringDust].velocity = vec * 3.1f;
				}
			}
		}
		
		public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
		{
			// Only a hit during guidance triggers this, and only while timeLeft is still above
			// 181; zeroing velocity parks the projectile where it hit.
			if (projectile.timeLeft > 181 && projectile.ai[0] == 1f)
			{
				projectile.timeLeft = 181;
				projectile.ai[0] = 0f;
				projectile.velocity *= 0f;
			}
		}
		
		public override void PostKill()
		{
			Collision.HitTiles(projectile.position, projectile.velocity, projectile.width, projectile.height);
			Main.PlaySound(0, (int)projectile.position.X, (int)projectile.position.Y, 1);
			for (int i = 0; i < 36; i++)
			{
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, 75, projectile.velocity.X * 0.5f, projectile.velocity.Y * 0.5f, 100, Color.White, 1.6f);
				float angle = MathHelper.ToRadians(Main.rand.Next(360));
				Main.dust[num].velocity = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 20f;
			}
		}
	}
}
