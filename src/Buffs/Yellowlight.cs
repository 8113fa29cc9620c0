/*
 * Buff hook: each hit the buffed player deals gives the NPC Blueicespirit for 6000 ticks.
 */
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;

namespace Thelastwar.Buffs
{
    public class Yellowlight : ModBuff
    {
        public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult)
        {
            npc.AddBuff("Thelastwar:Blueicespirit", 6000, true);
        }
    }
}
