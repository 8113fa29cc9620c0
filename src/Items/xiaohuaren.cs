/*
 * Each time this item damages an NPC, that NPC receives buff type 20 for 180 ticks.
 */
using Terraria;
using TAPI;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Thelastwar.Items
{
	public class xiaohuaren : ModItem
	{
        public override void DamageNPC(Player owner,NPC npc,int hitDir,ref int damage,ref float knockback,ref bool crit,ref float critMult)
        {
            npc.AddBuff(20,180,true);
        }
    }
}
