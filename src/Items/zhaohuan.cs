/*
 * At night, using the item spawns the named NPC at the player and plays a sound; chat then shows a
 * summon message at night or a refusal in daytime.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class zhaohuan : ModItem
    {
        public override bool? UseItem(Player P)
        {

            if (!Main.dayTime)
            {
                NPC.NewNPC(new Vector2(P.position.X, P.position.Y - 0), "Thelastwar:baoxiang", 0);
                Main.PlaySound(15, (int)P.position.X, (int)P.position.Y, 0);//播放声音
            }
            // The day checks are repeated, so spawning and messages cannot disagree.
            if (!Main.dayTime) Main.NewText("The Endgame Trio has been summoned!", 175, 75, 255, false);//召唤
            if (Main.dayTime) Main.NewText("The Endgame Trio cannot be summoned under the light of Day!", 255, 51, 0, false);
            // The use returns true in both cases, even when nothing was spawned.
            return true;
        }
    }
}
