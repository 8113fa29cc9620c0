/*
 * Animates a projectile between frames 0 and 1, and gives any NPC it hits buff 20 for 180 ticks
 * and buff 31 for 60.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Terraria;
using Microsoft.Xna.Framework.Graphics;
using TAPI;
using TAPI.UIKit;
using Thelastwar;

namespace Thelastwar.Projectiles
{   
    public class Projectile_20 : ModProjectile
    {
    	public override void PostAI()
        {
            projectile.frameCounter++;
            // frameCounter is an integer, so it passes this test every tick; frame 1 then becomes
            // 2 and is wrapped back to 0 below.
            if (projectile.frameCounter > 0.9)
            {
                projectile.frame++;

                projectile.frameCounter = 0;
            }
            if(projectile.frame >=2)
            {
                    projectile.frame = 0;
            }
        }
        public override void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit)
        {
            npc.AddBuff(20, 180);
            npc.AddBuff(31, 60);
        }
    }
}
