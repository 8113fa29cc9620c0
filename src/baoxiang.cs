/*
 * AI emits dust 206 on about half of the frames. CanSpawn thins out spawns near town NPCs, then
 * allows them only on the surface in snow with no town NPCs counted around the player. HitEffect
 * sprays dust on every hit, and more on death.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Thelastwar
{
	public class baoxiang:ModNPC
	{
        public override void AI()
        {
            if (Main.rand.Next(2) == 0) {
                int num = Dust.NewDust(npc.position, npc.width, npc.height, 206, npc.velocity.X * 0.1f, npc.velocity.Y * 0.1f, 100, Color.White, 1.5f);
                Main.dust[num].noGravity = true;
            }
        }
        public override bool CanSpawn(int x, int y, int type, Player spawnedOn)
        {
            // Counts active town NPCs within 1500 units of the local player. During a blood moon
            // the count stays 0, so no town-based rejection applies.
            int num = 0;
			if (!Main.bloodMoon) {
				for (int i = 0; i < 200; i++) {
					if (Main.npc[i].active && Main.npc[i].townNPC && Vector2.Distance(Main.player[Main.myPlayer].position,Main.npc[i].position) < 1500) {
						num++;
					}
				}
			}
            // Rejection odds grow with that count: 1 in 3 for one, 1 in 2 for two, 2 in 3 for
            // three, and always for four or more.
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
            // The night and day checks differ only in Main.dayTime, so exactly one of them can
            // pass, each with a 1 in 4 chance.
            if (MNPC.oSurface && Main.player[Main.myPlayer].townNPCs < 1f && Main.player[Main.myPlayer].zoneSnow && !Main.dayTime && Main.rand.Next(4) == 0)
            {
                //雪地生成条件（夜晚四分之一）
                return true;
            }
            if (MNPC.oSurface && Main.player[Main.myPlayer].townNPCs < 1f && Main.player[Main.myPlayer].zoneSnow && Main.dayTime && Main.rand.Next(4) == 0)
            {
                //雪地生成条件（白天四分之一）
                return true;
            }
            return false;
        }
        public override void HitEffect(int hitDirection, double damage, bool isDead)
        {
            // Gives 5 dust on a normal hit and 20 on death. On death the even-indexed dust is
            // scale 2 and ignores gravity.
            for (int i = 0; i < (isDead ? 20 : 5); i ++)
            {
                int num = Dust.NewDust(npc.position, npc.width, npc.height, 206, npc.velocity.X * 0.2f, npc.velocity.Y * 0.2f, 100, Color.White, (isDead && i % 2 == 0) ? 2f : 1f);
                if (isDead && i % 2 == 0)
                    Main.dust[num].noGravity = true;
            }
        }
	}
}
