/*
 * On the first frame where the target's scaled maximum life exceeds this NPC's own, AI resizes the
 * NPC's life and damage once. It then fires at the target every 120 ticks and turns nearby
 * friendly type 227 projectiles back as hostile ones. CanSpawn counts nearby town NPCs but returns
 * false on every path.
 */
using System;
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Thelastwar
{
	public class e_mo_zhi_yan:ModNPC
	{
		/// <summary>
		/// Cleared after the one-time resize. While the life check fails, the resize is retried
		/// every frame.
		/// </summary>
		private bool unscaled=true;
		private int projType=1;
        public override void AI()
        {
            npc.TargetClosest(true);
            // Target's maximum life times this NPC's scale. tg is the target's position offset by
            // this NPC's half size.
            var getLife = (int)(Main.player[npc.target].statLifeMax * npc.scale);
            var tg = Main.player[npc.target].position + new Vector2(npc.width / 2, npc.height / 2);
            var sg = npc.position + new Vector2(npc.width / 2, npc.height / 2);
            //转移至玩家方向
            var rotation = (float)Math.Atan2(tg.Y - sg.Y, tg.X - sg.X);
            if (unscaled)
            {
                if (getLife > npc.lifeMax)
                {
                    if (Main.hardMode)
                    {
                        projType = 257;
                        // Example: statLifeMax 400 at scale 1 gives 400/1.4+80 = 365 here, or
                        // 400/2+64 = 264 below. Damage becomes a tenth of that, 36 or 26.
                        npc.life = (int)(getLife / 1.4 + 80);
                    }
                    else
                    {
                        npc.life = (int)(getLife / 2) + 64;
                    }
                    npc.lifeMax = npc.life;
                    npc.damage = npc.lifeMax / 10;
                    unscaled = !unscaled;
                }
            }
            // Fires only on ticks where the truncated Main.time is a multiple of 120.
            if ((int)Main.time % 120 < 1)
            {
                if (Main.hardMode)
                {
                    // The first three entries returned by Barrage.Sector are used as indexes into
                    // Main.projectile, and those projectiles are enlarged to scale 1.3.
                    var i = Barrage.Sector(sg, tg,13, "Thelastwar:Projectile_54", npc.damage, 7, 3, 10);
                    //扇形散射束，指向玩家没稍微扩大
                    for(int nu=0;nu<3;nu++)
                    {
                        Main.projectile[i[nu]].scale = 1.3f;
                    }
                }
                else
                {
                    // Three Projectile_55 along the aim at speeds 10, 12 and 8.
                    Projectile.NewProjectile(npc.Centre.X,npc.Centre.Y, (float)Math.Cos(rotation) * 10, (float)Math.Sin(rotation) * 10,"Thelastwar:Projectile_55", npc.damage, 3, 255);
					Projectile.NewProjectile(npc.Centre.X,npc.Centre.Y, (float)Math.Cos(rotation) * 12, (float)Math.Sin(rotation) * 12,"Thelastwar:Projectile_55", npc.damage, 3, 255);
					Projectile.NewProjectile(npc.Centre.X,npc.Centre.Y, (float)Math.Cos(rotation) * 8, (float)Math.Sin(rotation) * 8,"Thelastwar:Projectile_55", npc.damage, 3, 255);

                }
            }
            foreach(var p in Main.projectile)
			{
				// A reversed projectile is no longer friendly, so it matches this test at most
				// once.
				if(p.friendly&&!p.hostile&&p.type==227)
				{
					Vector2 pTgCenter = p.position + new Vector2(p.width, p.height) / 2;
					if(Calculation.JDistance(sg,pTgCenter,100))
					{
						// Sends the projectile back the way it came and makes it deal this NPC's
						// damage.
						p.velocity=-p.velocity;
						p.friendly=false;
						p.hostile=true;
						p.damage=npc.damage;
					}
					
				}
			}
        }
        public override bool CanSpawn(int x, int y, int type, Player spawnedOn)
        {
            int num = 0;
			if (!Main.bloodMoon) {
				for (int i = 0; i < 200; i++) {
					if (Main.npc[i].active && Main.npc[i].townNPC && Vector2.Distance(Main.player[Main.myPlayer].position,Main.npc[i].position) < 1500) {
						num++;
					}
				}
			}
            if (num == 1 && Main.rand.Next(3) == 0)
            {
                return false;
            }
            if (num == 2 && Main.rand.Next(2) == 0)
            {
                return false;
            }
            if (num == 3 && Main.rand.Next(3) <= 1)
            {
                return false;
            }
            if (num >= 4)
            {
                return false;
            }
			return false;
        }
	}
}
