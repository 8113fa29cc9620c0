/*
 * Runs an NPC that hovers above the nearest player, spawns NPC type 87 on a timer, dashes at
 * random, and unlocks stacked projectile attacks as its life falls past set thresholds. ai[1]
 * serves as both the spawn timer compared with dragon and the dash gate, so a dash, which sets it
 * to 1, also delays the next spawn. The life check each tick picks the phase, which sets dragon
 * and decides which attack blocks run. It heals from damage beyond 1000 per 60 ticks and while its
 * target is near death.
 */
using TAPI;
using Terraria;
using System;
using Microsoft.Xna.Framework;

namespace Thelastwar
{
	public class xuyinglianjingshizhihun : ModNPC
	{
		
		/// <summary>
		/// Value ai[1] must reach before another NPC is spawned; starts at 1000, is replaced by the
		/// health phase, and keeps its last value when life rises back above 650000.
		/// </summary>
		float dragon = 1000;
		/// <summary>
		/// Tick counter used for attack timing and the long-fight debuff; wraps to 0 at 582120.
		/// </summary>
		int dy = 0;
		/// <summary>
		/// currentLife, lastLife and lifeLost measure the per-tick life change; damageTaken sums
		/// the drops between heals.
		/// </summary>
		int currentLife = 0;
		int lastLife = 0;
		int lifeLost = 0;
		int damageTaken = 0;
		/// <summary>
		/// b counts ticks since a dash set c; at 71 both are cleared.
		/// </summary>
		int b = 0;
		bool c = false;
		
		
		 public override void AI()
		 {
			
			// Phase level, recomputed from life every tick; 0 means no attack block runs.
			int a = 0;

			npc.TargetClosest(true);
			npc.netUpdate = false;
			npc.ai[1]++;

			dy++;
					// Only the server or single player spawns; the timer then restarts between
					// -339 and 20, so the next wait varies by up to 359.
					if (npc.ai[1] >= dragon && Main.netMode != 1)
					{
						
						int spawned = NPC.NewNPC((int)(npc.position.X + (npc.width / 2)), (int)(npc.position.Y + (npc.height / 2)), 87, 0);
                        npc.ai[1] = 20 - Main.rand.Next(360);
                        if (Main.netMode == 2 && spawned < 200)
						NetMessage.SendData(23, -1, -1, "", spawned);
					}

				
				// Adds 0.2, 0.3 or 0.4 times scale on top of the increment above, so the timer
				// runs faster than one per tick.
				npc.ai[1] += Main.rand.Next(2, 5) * 0.1f * npc.scale;
				if (npc.ai[1] >= 10f)
				{
					
					npc.TargetClosest(true);
				
					// A 1 in 60 chance per tick once ai[1] reaches 10: the angle points from the
					// player to the NPC, so negating it gives a dash of speed 14 toward the
					// player.
					if (Main.rand.Next(60) == 0)
						{
						c=true;
						Vector2 center = new Vector2(npc.position.X + npc.width * 0.5f, npc.position.Y + (npc.height / 2));
						float angle = (float)(Math.Atan2(center.Y - (Main.player[npc.target].position.Y + (Main.player[npc.target].height * 0.5f)), center.X - (Main.player[npc.target].position.X + (Main.player[npc.target].width * 0.5f))));
						npc.velocity.X = (float)(Math.Cos(angle) * 14) * -1f;
						npc.velocity.Y = (float)(Math.Sin(angle) * 14) * -1f;
							
							npc.ai[1] = 1f;
							npc.netUpdate = true;
						}
					
					if (c)
					{
						npc.damage = 71;
						 b++;
					}
					if (b >= 71)
					{
						 c=false;
						npc.damage = 71;
						b=0;
					}
				}


                npc.TargetClosest(true);
                    // Y grows downward, so directionY is 1 (descend) only when the player is over
                    // 150 pixels below the NPC's top; the NPC settles about 150 above.
                    if (Main.player[npc.target].position.Y - 150f > npc.position.Y)
                    {
                        npc.directionY = 1;
                    }
                    else
                    {
                        npc.directionY = -1;
                    }
   
           

                // Accelerates toward npc.direction: leftward by 0.4 per tick clamped at -2,
                // rightward by 0.1 clamped at 2; a velocity.X of 3 facing left drops to 2.6, then
                // 2.2 by the extra step.
                if (npc.direction == -1 && npc.velocity.X > -2f)
                {
                    npc.velocity.X = npc.velocity.X - 0.4f;
                    if (npc.velocity.X > 2f)
                    {
                        npc.velocity.X = npc.velocity.X - 0.40f;
                    }
                    else if (npc.velocity.X > 0f)
                    {
                        npc.velocity.X = npc.velocity.X + 0.08f;
                    }
                    if (npc.velocity.X < -2f)
                    {
                        npc.velocity.X = -2f;
                    }
                }
                else if (npc.direction == 1 && npc.velocity.X < 4f)
                {
                    npc.velocity.X = npc.velocity.X + 0.1f;
                    if (npc.velocity.X < -2f)
                    {
                        npc.velocity.X = npc.velocity.X + 0.1f;
                    }
                    else if (npc.velocity.X < 0f)
                    {
                        npc.velocity.X = npc.velocity.X - 0.08f;
                    }
                    if (npc.velocity.X > 2f)
                    {
                        npc.velocity.X = 2f;
                    }
                }
                // Vertical speed changes by 0.08 per tick toward directionY and is held within
                // ±1.5.
                if (npc.directionY == -1 && npc.velocity.Y > -1.5)
                {
                    npc.velocity.Y = npc.velocity.Y - 0.08f;
                    if (npc.velocity.Y < -1.5)
                    {
                        npc.velocity.Y = -1.5f;
                    }
                }
                else if (npc.directionY == 1 && npc.velocity.Y < 1.5)
                {
                    npc.velocity.Y = npc.velocity.Y + 0.08f;
                    if (npc.velocity.Y > 1.5)
                    {
                        npc.velocity.Y = 1.5f;
                    }

                }

                // Thresholds run from highest to lowest and each match overwrites a and dragon, so
                // the lowest one passed wins: life 450000 gives a = 3 and dragon 240, life 90000
                // gives a = 7 and dragon 1780.
                if (npc.life<650000)
                {
                    a=1;
                    dragon=360f;
                    }
                if (npc.life<550000)
                {
                      a=2;
                     dragon=300f;
                    }
                if (npc.life<480000)
                {
                     
                      a=3;
                     dragon=240f;
                    }
                    if (npc.life<400000)
                {
                      a=4;
                        dragon=720f;
                    }
                    if (npc.life<320000)
                {
                      a=5;
                        dragon=1080f;
                    }
                    if (npc.life<240000)
                {
                      a=6;
                       dragon=1420f;
                    }
                    if (npc.life<100000)
                {
                      a=7;
                       dragon=1780f;
                    }


			// Blocks are cumulative: phase a runs every block from 1 up to a. dy % 1 is 0 for any
			// int, so gates using it pass every tick.
			if(a>=1)
			{
			     if ((dy%1)<1)
			     {
			         if (Main.netMode != 1)
			         for(int i=0;i<6;i++)
			         {
			             // Falling shots sit (i-1)*120 pixels to each side and 300+(i-1)*40 above
			             // the NPC's corner, moving down at 20; i = 0 gives 120 across and 260 up.
			             Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
						  Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
						   Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 147, 0, Main.myPlayer);
			             
			         }
			     }
			     
			}
			
			if(a>=2)
			{
			     if ((dy%1)<2)
			     {
			         for(int i=0;i<6;i++)
			         {
			              // The static angle j rises by 1 radian per step, so each burst continues
			              // a spiral from where the last left off, shared by every instance of
			              // this class; the four shots per step share one velocity of length 14.5.
			              j++;
			            m = (float)(Math.Sin(j) *14.5);
                     	n = (float)(Math.Cos(j) * 14.5);
                        if (Main.netMode != 1)
                        {
                        int proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 132, 0f, Main.myPlayer, 0f, 0f);
                         proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 132, 0f, Main.myPlayer, 0f, 0f);
                          proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 132, 0f, Main.myPlayer, 0f, 0f);
                           proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 132, 0f, Main.myPlayer, 0f, 0f);
                        }
                           // The buff is applied six times per tick and, unlike the shots, also on
                           // clients.
                           Main.player[npc.target].AddBuff("SelriRix:Chaos", 5, true);
			         }
			     }
			     
			}
			
			if(a>=3)
			{
			     // Passes when dy is a multiple of 99, so this block fires once every 99 ticks,
			     // stepping j by 2 radians per shot.
			     if ((dy%1)<30&&(dy%99)<1)
			     {
			         if (Main.netMode != 1)
			         for(int i=0;i<3;i++)
			         {
			              j=j+2;
			            m = (float)(Math.Sin(j) *16.5);
                     	n = (float)(Math.Cos(j) * 16.5);
                        int proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, 329, 80, 0f, Main.myPlayer, 0f, 0f);
                         proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, 329, 80, 0f, Main.myPlayer, 0f, 0f);
                          proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, 329, 80, 0f, Main.myPlayer, 0f, 0f);
                           proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, 132, 80, 0f, Main.myPlayer, 0f, 0f);
			         }
			     }
			     
			}
			
			if(a>=4)
			{
			     if ((dy%1)<1)
			     {
			         // Each of blocks 4 to 7 adds 20 to the target's downward velocity and moves
			         // it 200 pixels down every tick, so at phase 7 that is 80 and 800 per tick.
			         Main.player[npc.target].velocity.Y=Main.player[npc.target].velocity.Y+20;
			         Main.player[npc.target].position.Y=Main.player[npc.target].position.Y+200;
			         if (Main.netMode != 1)
			         for(int i=0;i<24;i++)
			         {
			             // 24 radial shots of speed 25 per tick, each paired with two falling
			             // shots spread like the first block's.
			             j++;
			            m = (float)(Math.Sin(j) *25);
                     	n = (float)(Math.Cos(j) * 25);
                        int proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 55, 0f, Main.myPlayer, 0f, 0f);
                        
			             Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			         }
			     }
			     
			}
			
			if(a>=5)
			{
			     if ((dy%1)<1)
			     {
			         Main.player[npc.target].velocity.Y=Main.player[npc.target].velocity.Y+20;
			         Main.player[npc.target].position.Y=Main.player[npc.target].position.Y+200;
			         if (Main.netMode != 1)
			         for(int i=0;i<24;i++)
			         {
			             j++;
			            m = (float)(Math.Sin(j) *25);
                     	n = (float)(Math.Cos(j) * 25);
                        int proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 55, 0f, Main.myPlayer, 0f, 0f);
                        
			             Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 329, 132, 0, Main.myPlayer);
			         }
			     }
			     
			}
			
			if(a>=6)
			{
			     if ((dy%1)<1)
			     {
			         Main.player[npc.target].velocity.Y=Main.player[npc.target].velocity.Y+20;
			         Main.player[npc.target].position.Y=Main.player[npc.target].position.Y+200;
			         if (Main.netMode != 1)
			         for(int i=0;i<24;i++)
			         {
			             j++;
			            m = (float)(Math.Sin(j) *25);
                     	n = (float)(Math.Cos(j) * 25);
                        int proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 55, 0f, Main.myPlayer, 0f, 0f);
                        Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 329, 132, 0, Main.myPlayer);
			         }
			     }
			     
			}
			
			if(a>=7)
			{
			     if ((dy%1)<1)
			     {
			         Main.player[npc.target].velocity.Y=Main.player[npc.target].velocity.Y+20;
			         Main.player[npc.target].position.Y=Main.player[npc.target].position.Y+200;
			         if (Main.netMode != 1)
			         for(int i=0;i<24;i++)
			         {
			             j++;
			            m = (float)(Math.Sin(j) *25);
                     	n = (float)(Math.Cos(j) * 25);
                        int proj = Projectile.NewProjectile(npc.position.X, npc.position.Y , m , n, "Thelastwar:Projectile_46", 55, 0f, Main.myPlayer, 0f, 0f);
                       
			             // Phase 7 staggers the six falling columns from 100 to 350 pixels above.
			             Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 100-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 150-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
						  Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 200-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
						   Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 250-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			             Projectile.NewProjectile(npc.position.X+(i-1)*120, npc.position.Y - 300-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
						  Projectile.NewProjectile(npc.position.X-(i-1)*120, npc.position.Y - 350-(i-1)*40, 0, 20, 132, 132, 0, Main.myPlayer);
			         }
			     }
			     
			}
			
				// Heals 1300 every tick while the target has under 2 life.
				if((Main.player[npc.target].statLife<2))
				{
					npc.life=npc.life+1300;
					}
					
			  // On the first tick lastLife is 0, so lifeLost is negative and ignored, as are ticks
			  // when life rises.
			  lastLife = currentLife;
            currentLife = npc.life;
            lifeLost = lastLife - currentLife;
            if (lifeLost > 0)
            {
                damageTaken = damageTaken + lifeLost;
            }
            // Every 60 ticks damage above 1000 is restored: 1500 taken heals 500 and clears the
            // sum; at 1000 or less the sum keeps growing.
            if (((dy % 60) < 1) && damageTaken > 1000)
            {
                npc.life = npc.life + (damageTaken - 1000);
                damageTaken = 0;
            }
            // After 21600 ticks the debuff is reapplied to the target every tick until dy wraps.
            if((dy>(60*6*60)))
            {
                  Main.player[npc.target].AddBuff("SelriRix:DeathCoil", 5, true);
                }
                
                 if(dy==582120)
                 {
                 	dy=0;
				 }
			}
			
		/// <summary>
		/// Static, so the spiral angle and the velocities derived from it are shared by all
		/// instances.
		/// </summary>
		private static float j = 0f;
		private static float m = 0f;
		private static float n = 0f;
			
	}
}
