/*
 * During daytime, using the item spawns the named NPC at the player's position and plays a sound,
 * and a coloured chat message reports the outcome for day or night.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Firestone : ModItem
    {
        public override bool? UseItem(Player P)
        {
            if (Main.dayTime)
            {
                NPC.NewNPC(new Vector2(P.position.X, P.position.Y - 0), "Thelastwar:Firepeople", 0);
                Main.PlaySound(15, (int)P.position.X, (int)P.position.Y, 0);//播放声音
            }
            // At night nothing is spawned and only this message appears, yet the method still
            // returns true.
            if (!Main.dayTime) Main.NewText("Flame Put out！", 175, 75, 255, false);
            if (Main.dayTime) Main.NewText("Feeling combustion of the death！", 255, 51, 0, false);
            return true;
        }
    }
}
