/*
 * Registers one crafting recipe at mod load. It also provides static helpers for percentage rolls,
 * converting a player's pixel position to tile coordinates, checking map bounds and finding a
 * player's slot index.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class Mbase : ModBase
    {
        public override void OnLoad()
        {
            // The recipe is staged in Recipe.newRecipe and committed by AddRecipe. Each stack is
            // set by index right after its Add, so the indexes must keep following the order of
            // the Add calls.
            Recipe.newRecipe.createItem.SetDefaults(50, false);
            Recipe.newRecipe.createItem.stack = 1;
            Recipe.newRecipe.requiredItem.Add(new Item().SetDefaults(109, false));//材料
            Recipe.newRecipe.requiredItem[0].stack = 1;//材料数量
            Recipe.newRecipe.requiredItem.Add(new Item().SetDefaults(117, false));
            Recipe.newRecipe.requiredItem[1].stack = 12;
            Recipe.newRecipe.requiredItem.Add(new Item().SetDefaults(170, false));
            Recipe.newRecipe.requiredItem[2].stack = 30;
            Recipe.newRecipe.requiredItem.Add(new Item().SetDefaults(9, false));
            Recipe.newRecipe.requiredItem[3].stack = 20;
            Recipe.newRecipe.requiredTile.Add(18);  //制作台
            Recipe.AddRecipe();
        }
        /// <summary>
        /// Next(100) yields 0..99, so chance 25 succeeds 25% of the time, 0 or less never succeeds,
        /// and 100 or more always succeeds.
        /// </summary>
        public static bool HitChance(int chance)
        {
            return WorldGen.genRand.Next(100) < chance;
        }
        /// <summary>
        /// The cast applies before the division by 16 pixels per tile, so X = 100.7 gives 100 / 16
        /// = 6.
        /// </summary>
        public static int GetPlayerX(Player player)  //获取玩家X坐标
        {
            return (int)player.position.X / 16;
        }
        public static int GetPlayerY(Player player) //获取玩家Y坐标
        {
            return (int)player.position.Y / 16;
        }
        public static bool OutsideMap(int x, int y) //判断地图
        {
            return (x < 0 || y < 0 || x >= Main.maxTilesX || y >= Main.maxTilesY);
        }

        /// <summary>
        /// Uses == against each slot and returns the first matching index, or -1 when no slot
        /// matches.
        /// </summary>
        public static int FindPlayerId(Player player)
        {
            for (int i = 0; i < Main.player.Length; i++)
            {
                if (Main.player[i] == player)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
