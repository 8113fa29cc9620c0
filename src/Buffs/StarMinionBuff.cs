/*
 * Minion buff: each update it checks whether the player owns an active StarMinion projectile. If
 * so, it sets the MPlayer ModMinion flag and keeps refilling the buff's timer; otherwise it
 * removes the buff.
 */
using Terraria;
using TAPI;

namespace Thelastwar.Buffs
{
    public class StarMinionBuff : ModBuff
    {
        public override void Start(Player player, int index)
        {
            player.buffTime[index] = 3600; // start at 60 seconds
        }
        public override void MidUpdate(Player player)
        {
            //判断星水母是否存在
            bool findMinion = false;
            // Scans all 1000 projectile slots and stops at the first active StarMinion owned by
            // this player.
            for (int i = 0; i < 1000; i++)
            {
                if (Main.projectile[i].active && Main.projectile[i].owner == player.whoAmI && Main.projectile[i].type == ProjDef.byName["Thelastwar:StarMinion"].type)
                {
                    findMinion = true;
                    break;
                }
            }
            MPlayer modPlayer = player.GetSubClass<MPlayer>();
            // This only ever sets the flag to true; nothing in this method clears it.
            if (findMinion)
            {
                modPlayer.ModMinion = true;
            }
            // If the minions exist reset the buff time, otherwise remove the buff from the player
            int buffType = BuffDef.byName["Thelastwar:StarMinionBuff"];
            int buffIndex = -1;
            // Finds the slot holding this buff, because DelBuff and buffTime need its index rather
            // than its type.
            for (int i = 0; i < player.maxBuffs; i++)
            {
                if (player.buffType[i] == buffType)
                {
                    buffIndex = i;
                    break;
                }
            }
            // Stops early when the buff is not in any slot.
            if (buffIndex < 0) return;

            if (!modPlayer.ModMinion)
            {
                player.DelBuff(buffIndex);
            }
            else
            {
                // Refilled each update, so the buff never runs out while ModMinion stays true.
                player.buffTime[buffIndex] = 18000;
            }
        }
    }
}
