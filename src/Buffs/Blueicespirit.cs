/*
 * Buff effect on an NPC: once its life drops below half its maximum, its contact damage is cut to
 * five percent of its default damage.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Buffs
{
    public class Blueicespirit : ModBuff
    {
        public override void Effects(NPC npc, int index)
        {
            if (npc.life < npc.lifeMax / 2)
            {
                npc.damage = (int)(npc.defDamage * 0.1f * 0.5f);
            }
        }
    }
}
