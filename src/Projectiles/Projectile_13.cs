/*
 * Drives a thrust projectile pinned to its owner. Each tick AI sprays cycling dust, then AISpear
 * pushes it out from the owner's centre and pulls it back in step with the owner's item animation.
 * PreDraw swaps the default drawing for DrawProjectileSpear, which places and tints the sprite
 * with RotateVector and GetLightColor. The thrust distance lives in ai[0] between ticks.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria;
using TAPI;
namespace SelriRix.Projectiles
{
	public class Projectile_13 : ModProjectile
	{
		/// <summary>
		/// Steps 110, 111, … 114 and then wraps to 110, advancing once per dust spawned.
		/// </summary>
		private int dustType = 110;

		public override void AI()
		{
			// Dust is only visual, so the dedicated server (netMode 2) skips it.
			if (projectile.timeLeft % 2 == 0 && Main.netMode != 2)
			{
				int num = Dust.NewDust(projectile.position, projectile.width, projectile.height, dustType, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 100, Color.White, 1.6f);
				dustType++;
				if (dustType > 114)
				{
					dustType = 110;
				}
			}
			Player player = Main.player[projectile.owner];
			// Thrust starts at 3, grows by 6 per tick and shrinks by 6.8 per tick late in the
			// animation.
			AISpear(projectile, ref projectile.ai, player.Center, player.direction, player.itemAnimation, player.itemAnimationMax, 3f, 6f, 6.8f, false);
			if (projectile.direction == 1)
			{
				projectile.rotation -= MathHelper.PiOver2;
			}
		}

		public override bool PreDraw(SpriteBatch sb)
		{
			DrawProjectileSpear(sb, Main.projectileTexture[projectile.type], projectile, null, 0f, 0f);
			// Returning false keeps the default draw from also running.
			return false;
		}

		public static void AISpear(Projectile p, ref float[] ai, Vector2 center, int ownerDirection, int itemAnimation, int itemAnimationMax, float initialSpeed = 3f, float moveOutward = 1.4f, float moveInward = 1.6f, bool overrideKill = false)
		{
			p.direction = ownerDirection;
			p.position.X = center.X - p.width * 0.5f;
			p.position.Y = center.Y - p.height * 0.5f;
			// A zero ai[0] marks a fresh projectile; netUpdate asks for the new state to be
			// synced.
			if (ai[0] == 0f)
			{
				ai[0] = initialSpeed;
				p.netUpdate = true;
			}
			// With itemAnimationMax 30 the threshold is 9.9, so values of 10 and above extend the
			// thrust and values of 9 and below retract it.
			if (itemAnimation < itemAnimationMax * 0.33f)
			{
				ai[0] -= moveInward;
			}
			else
			{
				ai[0] += moveOutward;
			}
			// Velocity sets the direction and reach per unit: velocity (2,0) with ai[0] 9 puts the
			// centre 18 px right of the owner.
			p.position += p.velocity * ai[0];
			if (!overrideKill && Main.player[p.owner].itemAnimation == 0)
			{
				p.Kill();
			}
			p.rotation = (float)Math.Atan2(p.velocity.Y, p.velocity.X) + 2.355f;
			if (p.spriteDirection == -1)
			{
				p.rotation -= 1.57f;
			}
		}

		public static void DrawProjectileSpear(SpriteBatch sb, Texture2D texture, Projectile p, Color? overrideColor = default, float offsetX = 0f, float offsetY = 0f)
		{
			offsetX += -texture.Width * 0.5f;
			Color alpha = ((!overrideColor.HasValue) ? p.GetAlpha(GetLightColor(Main.player[p.owner].Center)) : overrideColor.Value);
			Vector2 origin = new Vector2(texture.Width * 0.5f, texture.Height * 0.5f);
			// The offset is rotated about the centre by rotation minus the 2.355 added in AISpear.
			// With texture width 40 and zero offsets, offsetX becomes -20, so direction 1 gives
			// (0,-20) before rotating.
			Vector2 vecToRot = RotateVector(p.Center, p.Center + new Vector2(p.direction == -1 ? offsetX : offsetY, p.direction == 1 ? offsetX : offsetY), p.rotation - 2.355f) - p.Center;
			sb.Draw(texture, p.Center - Main.screenPosition + vecToRot, new Rectangle(0, 0, texture.Width, texture.Height), alpha, p.rotation, origin, p.scale, p.direction == -1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0f);
		}

		public static Vector2 RotateVector(Vector2 origin, Vector2 vecToRot, float rot)
		{
			// Standard 2D rotation about origin: origin (0,0), point (1,0) and rot π/2 give about
			// (0,1).
			float num = (float)(Math.Cos(rot) * (vecToRot.X - origin.X) - Math.Sin(rot) * (vecToRot.Y - origin.Y) + origin.X);
			float num2 = (float)(Math.Sin(rot) * (vecToRot.X - origin.X) + Math.Cos(rot) * (vecToRot.Y - origin.Y) + origin.Y);
			return new Vector2(num, num2);
		}

		public static Color GetLightColor(Vector2 position)
		{
			// Dividing by 16 turns world pixels into tile coordinates for the lighting lookup.
			return Lighting.GetColor((int)(position.X / 16f), (int)(position.Y / 16f));
		}
	}
}
