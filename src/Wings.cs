/*
 * Turns an equipped item into a flight accessory: each call of Effects grants stat bonuses, emits
 * a dust cloud, fires projectile bursts and keeps a ring of type-221 projectiles around the
 * player. The fields a and b form a counter that climbs toward 50 and falls back to 0 across
 * calls. a scales the bursts fired by the movement keys and toward the cursor, and its upper range
 * turns on extra wing bursts. On calls where the integer part of Main.time is even, the method
 * scans Main.projectile for the player's type-221 projectiles, tops their number up and records
 * them in rPetals. Every call then steers those recorded projectiles toward six points around the
 * player. All of this state lives in instance fields, so it carries over from one call to the
 * next.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria;
using TAPI;
namespace Thelastwar
{
	public class Wings : ModItem
	{
		/// <summary>
		/// Phase counter for the burst patterns. It is stepped once per call at the very end of
		/// Effects, by 0.5 while below 25 and by 1 above that.
		/// </summary>
		float a = 0f;
		/// <summary>
		/// Direction of a: 0 while it climbs, 1 while it falls. It flips to 1 when a hits 50 and
		/// back to 0 when a hits 0.
		/// </summary>
		float b = 0f;
		/// <summary>
		/// Speed factor for Winga shots, recomputed as 50 - a just before each use.
		/// </summary>
		float c = 0f;
		int timer = 0;
		float r= 0f;
		float rv= 0f;
		float ra= 0.001f;
		/// <summary>
		/// Projectile references gathered by the periodic scan; slot i is steered to the i-th point
		/// of the ring. Slots keep their references from earlier scans until overwritten.
		/// </summary>
		Projectile[] rPetals = new Projectile[6];
		/// <summary>
		/// Number of matching projectiles counted in the current scan. It is reset to 0 once the
		/// scan and top-up are done.
		/// </summary>
		int rPetalNum = 0;
		/// <summary>
		/// Base angle in radians added to every ring slot; at 0, slot 0 sits straight above the
		/// player.
		/// </summary>
		float Deflection = 0f;
		
		public override void Effects(Player player)
		{
			// Terraria treats these damage fields as multipliers, so adding 1f gives +100% for
			// each damage class.
			player.magicDamage += 1f;
			player.meleeDamage += 1f;
			player.rangedDamage += 1f;
			player.minionDamage += 1f;
			player.manaCost -= 0.75f;
			player.moveSpeed += 4.75f;
			player.ignoreWater = true;
			player.noFallDmg = true;
			// Adding velocity places the centre where the player will be after this tick's
			// movement, so spawns line up with the moved player.
			Vector2 playerCenter = player.position + new Vector2(player.width, player.height) / 2f + player.velocity;
			Vector2 mousePosition = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
			float deltaY = mousePosition.Y - playerCenter.Y;
			float deltaX = mousePosition.X - playerCenter.X;
			// The direction is a unit vector from the centre toward the cursor in world
			// coordinates. If the cursor is exactly on the centre, Atan2(0,0) returns 0 and the
			// direction is (1,0).
			float angle = (float)Math.Atan2(deltaY, deltaX);
			Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
			
			// The Main.myPlayer check limits spawning to the client that owns this player.
			if (player.controlLeft && player.whoAmI == Main.myPlayer)
			{
				// These shots follow the player's velocity scaled by a, so they spawn motionless
				// on calls where a is 0.
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, player.velocity.X*a, player.velocity.Y*a, "Thelastwar:Projectile_9", 750, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, player.velocity.X*a, player.velocity.Y*a, "Thelastwar:Projectile_9", 750, 5f, player.whoAmI, 0f, 0f);
		
				// Four type-221 shots use the cursor direction and its three mirror images, each
				// scaled by a. Four more use the same pattern at a fixed speed of 2.
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a, direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a, -direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a, direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a, -direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*2f, direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*2f, -direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*2f, -direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*2f, direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f);
			}
			// Same bursts as the left key; holding both keys spawns both sets in one call.
			if (player.controlRight && player.whoAmI == Main.myPlayer)
			{
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, player.velocity.X*a, player.velocity.Y*a, "Thelastwar:Projectile_9", 750, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, player.velocity.X*a, player.velocity.Y*a, "Thelastwar:Projectile_9", 750, 5f, player.whoAmI, 0f, 0f);
		
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a, direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a, -direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a, direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a, -direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*2f, direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*2f, -direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f);
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*2f, -direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
				Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*2f, direction.Y*2f, 221, 10000, 5f, player.whoAmI, 0f, 0f);
			}
			
			// Main.rand.Next excludes its upper bound, so Next(-5, 5) yields -5 to 4. The later
			// dusts get wider ranges, pushing them farther out.
			Int32 dust16 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 72, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 0, Color.White, 1.5f);
			Int32 dust17 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 73, Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 0, Color.White, 1.5f);
			Int32 dust18 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 182, Main.rand.Next(-7, 7), Main.rand.Next(-7, 7), 0, Color.White, 1.5f);
			Int32 dust19 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 183, Main.rand.Next(-7, 7), Main.rand.Next(-7, 7), 0, Color.White, 1.5f);
			Int32 dust20 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 6, Main.rand.Next(-7, 7), Main.rand.Next(-7, 7), 0, Color.White, 1.5f);
			Int32 dust21 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 35, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 0, Color.White, 1.5f);
			Int32 dust22 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 152, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 0, Color.White, 1.5f);
			Int32 dust23 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 174, Main.rand.Next(-10, 10), Main.rand.Next(-10, 10), 0, Color.White, 1.5f);
			Int32 dust24 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 142, Main.rand.Next(-13, 13), Main.rand.Next(-13, 13), 0, Color.White, 1.5f);
			Int32 dust25 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 152, Main.rand.Next(-13, 13), Main.rand.Next(-13, 13), 0, Color.White, 1.5f);
			Int32 dust26 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 153, Main.rand.Next(-13, 13), Main.rand.Next(-13, 13), 0, Color.White, 1.5f);
			Int32 dust27 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 102, Main.rand.Next(-16, 16), Main.rand.Next(-16, 16), 0, Color.White, 1.5f);
			Int32 dust28 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 74, Main.rand.Next(-16, 16), Main.rand.Next(-16, 16), 0, Color.White, 1.5f);
			Int32 dust29 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 75, Main.rand.Next(-16, 16), Main.rand.Next(-16, 16), 0, Color.White, 1.5f);
			Int32 dust30 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 140, Main.rand.Next(-19, 19), Main.rand.Next(-19, 19), 0, Color.White, 1.5f);
			Int32 dust31 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 107, Main.rand.Next(-19, 19), Main.rand.Next(-19, 19), 0, Color.White, 1.5f);
			Int32 dust32 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 80, Main.rand.Next(-19, 19), Main.rand.Next(-19, 19), 0, Color.White, 1.5f);
			Int32 dust33 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 181, Main.rand.Next(-22, 22), Main.rand.Next(-22, 22), 0, Color.White, 1.5f);
			Int32 dust34 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 156, Main.rand.Next(-22, 22), Main.rand.Next(-22, 22), 0, Color.White, 1.5f);
			Int32 dust35 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 56, Main.rand.Next(-22, 22), Main.rand.Next(-22, 22), 0, Color.White, 1.5f);
			Int32 dust36 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 111, Main.rand.Next(-25, 25), Main.rand.Next(-25, 25), 0, Color.White, 1.5f);
			Int32 dust37 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 135, Main.rand.Next(-25, 25), Main.rand.Next(-25, 25), 0, Color.White, 1.5f);
			Int32 dust38 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 137, Main.rand.Next(-25, 25), Main.rand.Next(-25, 25), 0, Color.White, 1.5f);
			Int32 dust39 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 139, Main.rand.Next(-28, 28), Main.rand.Next(-28, 28), 0, Color.White, 1.5f);
			Int32 dust40 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 98, Main.rand.Next(-28, 28), Main.rand.Next(-28, 28), 0, Color.White, 1.5f);
			Int32 dust41 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 100, Main.rand.Next(-28, 28), Main.rand.Next(-28, 28), 0, Color.White, 1.5f);
			Int32 dust42 = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 65, Main.rand.Next(-30, 30), Main.rand.Next(-30, 30), 0, Color.White, 1.5f);
			
			// Only the first two dusts are made gravity-free and stopped, so they hang in place
			// over the player while the others scatter.
			Main.dust[dust16].noGravity = Main.dust[dust17].noGravity = true;
			Main.dust[dust16].velocity *= 0f;
			Main.dust[dust17].velocity *= 0f;

			// Casting truncates Main.time, so this block runs only when its integer part is even.
			if ((int)Main.time % 2 < 1 && player.whoAmI == Main.myPlayer)
			{		
				foreach (Projectile overprj in Main.projectile)
				{
					// Each owned, active, friendly type-221 projectile counts here, including
					// those fired by the key and wing bursts.
					if(overprj.type==221 && overprj.friendly && overprj.active && overprj.owner == player.whoAmI)
					{
						rPetalNum++;
						// The first match goes to slot 1 and the sixth to slot 0. A seventh match
						// wraps round and overwrites slot 1.
						rPetals[rPetalNum%6] = overprj;
					}
				}
			
			
				// All four branches spawn 6 - rPetalNum fresh type-221 projectiles: 0 found gives
				// 6, 3 found gives 3, and 4 or more gives none. The new ones join rPetals only on
				// a later scan.
				if(rPetalNum < 1)
					{
						for ( int i=0 ; i < 6-rPetalNum ; i++ )
						{
							int rPetal = Projectile.NewProjectile(playerCenter.X, playerCenter.Y, 0f, 0f, 221, 10000, 5f, Main.myPlayer, 0f, 0f);
							// The long timeLeft keeps these ring projectiles alive far longer than
							// the burst shots.
							Main.projectile[rPetal].timeLeft = 60000;
						}
					}						
				else if(rPetalNum < 2)
					{
						for ( int i=0 ; i < 6-rPetalNum ; i++ )
						{
							int rPetal = Projectile.NewProjectile(playerCenter.X, playerCenter.Y, 0f, 0f, 221, 10000, 5f, Main.myPlayer, 0f, 0f);
							Main.projectile[rPetal].timeLeft = 60000;
						}
					}
				else if(rPetalNum < 3)
					{
						for ( int i=0 ; i < 6-rPetalNum ; i++ )
						{
							int rPetal = Projectile.NewProjectile(playerCenter.X, playerCenter.Y, 0f, 0f, 221, 10000, 5f, Main.myPlayer, 0f, 0f);
							Main.projectile[rPetal].timeLeft = 60000;
						}
					}
						
				else if(rPetalNum < 4)
					{
						for ( int i=0 ; i < 6-rPetalNum ; i++ )
						{
							int rPetal = Projectile.NewProjectile(playerCenter.X, playerCenter.Y, 0f, 0f, 221, 10000, 5f, Main.myPlayer, 0f, 0f);
							Main.projectile[rPetal].timeLeft = 60000;
						}
					}
						// Resetting here makes the next scan count from zero and refill the slots
						// from slot 1.
						rPetalNum = 0;	
				
			}
			
			for ( int i=0 ; i < 6 ; i++ )
			{
				if(rPetals[i] != null && rPetals[i].type == 221)
				{
					// The slots are spaced π/3 apart, which is 60 degrees, so the six targets form
					// an even hexagon.
					float rDeflection = Deflection + i * (MathHelper.Pi/3f);
					// Screen Y grows downward, so (sin, -cos) starts straight up and turns
					// clockwise. Slot 1 targets centre + (86.6, -50) at radius 100.
					Vector2 place = playerCenter + new Vector2((float)Math.Sin(rDeflection), -(float)Math.Cos(rDeflection)) * 100f;
					Vector2 petalCenter = rPetals[i].position + new Vector2(rPetals[i].width, rPetals[i].height) / 2f;
					float num = (float)Math.Atan2(place.Y - petalCenter.Y, place.X - petalCenter.X);
					// The velocity is reset to a unit vector toward the target every call, so each
					// projectile closes in at 1 pixel per tick.
					rPetals[i].velocity = new Vector2((float)Math.Cos(num), (float)Math.Sin(num));
				}	
			}
			
			
			
	// 비행 조작
			if (player.controlUp && player.velocity.Y > -20  &&  player.velocity.Y < 0f)
			{
				// This applies only while already rising (velocity.Y below 0) and faster than -20.
				// For example, -5 becomes -6, then -6.6; -19 can overshoot to -22.
				player.velocity.Y -= 1f;
				player.velocity.Y *= 1.1f;
			}
			if (player.controlDown && player.controlJump)
			{
				// The down block below also runs, so down+jump nets a rise of 0.4 pixels per call
				// with no vertical velocity, which acts as a slow hover.
				player.velocity.Y = 0f;
				player.position.Y -= 1.4f;
			}
			if (player.controlDown )
			{
				// Holding down alone drops the player 1 pixel per call on top of normal physics.
				player.position.Y += 1f;
			}
			
			// This fires on every call while a is above 20: one Wing projectile stays in place and
			// four Wingb shots go out in the cursor-mirror pattern at speed 10a.
			if(a > 20 && player.whoAmI == Main.myPlayer)
			{
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*0, direction.Y*0, "Thelastwar:Wing", 50000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a*10, -direction.Y*a*10, "Thelastwar:Wingb", 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a*10, direction.Y*a*10, "Thelastwar:Wingb", 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a*10, direction.Y*a*10, "Thelastwar:Wingb", 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a*10, -direction.Y*a*10, "Thelastwar:Wingb", 10000, 5f, player.whoAmI, 0f, 0f);

					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a, -direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f); 
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a, direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a, -direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, -direction.X*a, direction.Y*a, 221, 10000, 5f, player.whoAmI, 0f, 0f);
			}
			// Within this range a only takes whole values, so a%5 is exact. Winga fires on every
			// call, and EtherBat only when a%5 is 0, 1 or 3.
			if(a > 25 && a <= 50)
			{
					if(a%5 ==0 )
					{
					// The Winga speed falls as a grows: a = 26 gives 24, and a = 49 gives 1.
					c = 50f-a;
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*c, direction.Y*c, "Thelastwar:Winga", 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a*10, direction.Y*a*10, "Thelastwar:EtherBat", 10000, 5f, player.whoAmI, 0f, 0f);
					}
					if(a%5 ==1 )
					{
					c = 50f-a;
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*c, direction.Y*c, "Thelastwar:Winga", 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a*10, direction.Y*a*10, "Thelastwar:EtherBat", 10000, 5f, player.whoAmI, 0f, 0f);
					}
					if(a%5 ==2 )
					{
					c = 50f-a;
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*c, direction.Y*c, "Thelastwar:Winga", 10000, 5f, player.whoAmI, 0f, 0f);
					}
					if(a%5 ==3 )
					{
					c = 50f-a;
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*c, direction.Y*c, "Thelastwar:Winga", 10000, 5f, player.whoAmI, 0f, 0f);
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*a*10, direction.Y*a*10, "Thelastwar:EtherBat", 10000, 5f, player.whoAmI, 0f, 0f);
					}
					if(a%5 ==4 )
					{
					c = 50f-a;
					Projectile.NewProjectile(playerCenter.X, playerCenter.Y, direction.X*c, direction.Y*c, "Thelastwar:Winga", 10000, 5f, player.whoAmI, 0f, 0f);
					}
			}
			
			// The step order lets a pass through thresholds within one call. 24.5 becomes 25 here
			// and then 26 on the next line, and on the way down 26 drops to 24.5.
			if(a < 25 && b == 0)
			a = a + 0.5f;
			if(a >= 25 &&  a < 50 && b == 0)
			a = a + 1f;
			// Once a reaches 50, b becomes 1 and the next line drops a back to 49 in the same
			// call, so no call starts with a at 50.
			if(a == 50)
			b = 1;
			if(a > 25 &&  a <= 50 && b == 1)
			a = a - 1f;
			// A falling a of 0.5 reaches 0 here, and b then resets, so the next call starts the
			// climb again from 0.
			if(a > 0 &&  a <= 25 && b == 1)
			a = a - 0.5f;
			if(a == 0)
			b = 0;
			}
	}
}
