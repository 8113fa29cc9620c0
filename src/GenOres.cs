/*
 * Adds world-generation work for the mod: Generate places a number of ore veins that grows with
 * world width, each one put by LvshiOre at a random deep spot. Then, only when the world name's
 * suffix is "king", it runs CreateFrozenWorld. That method walks every tile column by column,
 * rewrites tile and wall types through a fixed chain of checks, and then switches the world into
 * hard mode. Any exception is handed to ErrorHandling.Handle, which skips whatever generation
 * steps were still left.
 */
using TAPI;
using Terraria;

namespace Thelastwar
{
    public class GenOres : WorldGenTask
    {
        private readonly ModBase modBase;
        /// <summary>
        /// The base task is keyed by the mod's InternalName, and the ModBase reference is kept in
        /// the readonly field.
        /// </summary>
        public GenOres(ModBase modBase) : base(modBase.mod.InternalName)
        {
            this.modBase = modBase;
        }


        public override void Generate()
        {
            try
            {
                // Integer division truncates, so for example a 4200-wide world gets 100 + 420 =
                // 520 veins.
                int num = 100 + Main.maxTilesX / 10;                              //计算矿石生成个数为 地图宽度除10+100
                string worldSuffix = Calculation.GetWorldSuffix(Main.worldName);   //获取世界后缀

                for (int k = 0; k < num; k++)                                       //循环进行矿石生成写入地图块
                {
                    LvshiOre();
                }

                // This is an exact, case-sensitive string comparison, so only the suffix "king"
                // triggers the whole-world conversion, and it runs after all veins are placed.
                if (worldSuffix == "king")                                          //如果世界名后缀为king
                {
                    CreateFrozenWorld();                                            //流石化世界
                }
            }
            catch (System.Exception except)
            {
                ErrorHandling.Handle(except);
            }
        }
        public void LvshiOre()
        {
            //调整生成矿石的范围
            int minX = 200;
            int maxX = Main.maxTilesX - 200;
            // For a 1200-tall world, minY is 900 and maxY is 1000, so veins start in the bottom
            // quarter but stay 200 tiles clear of the floor and the side edges.
            int minY = (int)(Main.maxTilesY * 0.75f);
            int maxY = Main.maxTilesY - 200;

            // Next treats its upper bound as exclusive, so oreX falls in 200..maxTilesX-201 and
            // oreY in minY..maxY-1.
            int oreX = WorldGen.genRand.Next(minX, maxX);                                           //生成矿石X轴坐标
            int oreY = WorldGen.genRand.Next(minY, maxY);                                           //生成矿石Y轴坐标
            int sizeMin = 4;                                                                        //调整生成矿石的大小 _ 范围最小值
            int sizeMax = 5;                                                                        //调整生成矿石的大小 _ 范围最大值
            int stepMin = 3;                                                                        //步长最小值
            int stepMax = 6;                                                                        //步长最大值
            // The +1 makes the maxima inclusive: size is 4 or 5 and step is 3 to 6.
            int oreSize = WorldGen.genRand.Next(sizeMin, sizeMax + 1);                              //获取大小随机数
            int oreStep = WorldGen.genRand.Next(stepMin, stepMax + 1);                              //获取步长随机数
            // The tile type is looked up by name once per vein.
            WorldGen.OreRunner(oreX, oreY, oreSize, oreStep, TileDef.byName["Thelastwar:LvshiOre"]);   //根据传参生成对应的矿石
        }

        /// <summary>
        ///  改变世界中地格生成
        /// </summary>
        public void CreateFrozenWorld()
        {
            // Each tile runs through all the following checks in order, in one pass. The outer
            // loop is over x and the inner loop is over y.
            for (int x = 0; x < Main.maxTilesX; x++)
            {
                for (int y = 0; y < Main.maxTilesY; y++)
                {

                    // These are separate ifs, not else-ifs, so a tile rewritten by one rule is
                    // tested again by every later rule against its new type.
                    if (Main.tile[x, y].type == 0 || Main.tile[x, y].type == 2 || Main.tile[x, y].type == 23 || Main.tile[x, y].type == 199)
                    {
                        Main.tile[x, y].type = 147;
                    }
                    // Main.rand.Next(0x1f) returns 0..30, so each matching tile converts with a
                    // 30-in-31 chance.
                    if ((Main.tile[x, y].type == 1 || Main.tile[x, y].type == 25 || Main.tile[x, y].type == 203) && Main.rand.Next(0x1f) != 1)
                    {
                        Main.tile[x, y].type = 0x79;
                    }
                    if (Main.tile[x, y].type == 0 || Main.tile[x, y].type == 0x6d || Main.tile[x, y].type == 0x6f || Main.tile[x, y].type == 110)
                    {
                        Main.tile[x, y].type = 0x3a;
                    }
                    // A type 1 tile that survived the earlier roll gets a second 30-in-31 roll
                    // here, so about 1 in 961 keeps type 1.
                    if ((Main.tile[x, y].type == 1 || Main.tile[x, y].type == 0x20 || Main.tile[x, y].type == 0x10) && Main.rand.Next(0x1f) != 0x11)
                    {
                        Main.tile[x, y].type = 4;
                    }
                    if ((Main.tile[x, y].type >= 6 && Main.tile[x, y].type <= 9) || (Main.tile[x, y].type >= 0x3f && Main.tile[x, y].type <= 0x44) ||
                        (Main.tile[x, y].type >= 0xa6 && Main.tile[x, y].type <= 0xa9))
                    {
                        // Only tiles at or beyond 48% of the map height qualify. Each one has a
                        // 1-in-31 chance of starting a 2x2 patch of the named tile.
                        if (y >= Main.maxTilesY * 0.48)
                        {
                            if (Main.rand.Next(0x1f) == 1)
                            {
                                // The patch also writes the tiles to the right and below. The scan
                                // reaches those later, so they still pass through the remaining
                                // rules.
                                Main.tile[x, y].type = TileDef.byName["Thelastwar:an ying kuang"];
                                Main.tile[x + 1, y].type = TileDef.byName["Thelastwar:an ying kuang"];
                                Main.tile[x, y + 1].type = TileDef.byName["Thelastwar:an ying kuang"];
                                Main.tile[x + 1, y + 1].type = TileDef.byName["Thelastwar:an ying kuang"];
                            }
                        }
                    }
                    if (Main.tile[x, y].type == 0x35 || Main.tile[x, y].type == 0x70 || Main.tile[x, y].type == 0xea)
                    {
                        Main.tile[x, y].type = 0x74;
                    }

                    if (Main.tile[x, y].type == 0x3b || Main.tile[x, y].type == 60 || Main.tile[x, y].type == 70)
                    {
                        // Every matching tile first gets type 0xc0 with wall 60. The depth bands
                        // below then switch it to type 0xbf with wall 0x4e, with a chance that
                        // rises with depth. For a 1200-tall map, y 120..239 converts 1 in 6, y
                        // 240..419 converts 1 in 5, and y 960 and below always converts. Tiles
                        // above 10% of the height keep 0xc0.
                        Main.tile[x, y].type = 0xc0;
                        Main.tile[x, y].wall = 60;
                        if (y >= Main.maxTilesY * 0.1 && y < Main.maxTilesY * 0.2)
                        {
                            if (Main.rand.Next(6) == 1)
                            {
                                Main.tile[x, y].type = 0xbf;
                                Main.tile[x, y].wall = 0x4e;
                            }
                        }
                        if (y >= Main.maxTilesY * 0.2 && y < Main.maxTilesY * 0.35)
                        {
                            if (Main.rand.Next(5) == 1)
                            {
                                Main.tile[x, y].type = 0xbf;
                                Main.tile[x, y].wall = 0x4e;
                            }
                        }
                        if (y >= Main.maxTilesY * 0.35 && y < Main.maxTilesY * 0.5)
                        {
                            if (Main.rand.Next(4) == 1)
                            {
                                Main.tile[x, y].type = 0xbf;
                                Main.tile[x, y].wall = 0x4e;
                            }
                        }
                        if (y >= Main.maxTilesY * 0.5 && y < Main.maxTilesY * 0.65)
                        {
                            if (Main.rand.Next(3) == 1)
                            {
                                Main.tile[x, y].type = 0xbf;
                                Main.tile[x, y].wall = 0x4e;
                            }
                        }
                        if (y >= Main.maxTilesY * 0.65 && y < Main.maxTilesY * 0.8)
                        {
                            if (Main.rand.Next(2) == 1)
                            {
                                Main.tile[x, y].type = 0xbf;
                                Main.tile[x, y].wall = 0x4e;
                            }
                        }
                        if (y >= Main.maxTilesY * 0.8)
                        {
                            Main.tile[x, y].type = 0xbf;
                            Main.tile[x, y].wall = 0x4e;
                        }
                    }
                    if (Main.tile[x, y].type == 40)
                    {
                        Main.tile[x, y].type = 0xa2;
                    }
                    if (Main.tile[x, y].type == 0x29)
                    {
                        Main.tile[x, y].type = 0x79;
                    }
                    if (Main.tile[x, y].type == 0x2b)
                    {
                        Main.tile[x, y].type = 0x94;
                    }
                    if (Main.tile[x, y].type == 0x2c)
                    {
                        Main.tile[x, y].type = 0xce;
                    }
                    // Wall rules use the same chained-if style. They run after the tile-type
                    // rules, so a wall set above, such as 60 or 0x4e, is not affected by these two
                    // checks.
                    if (Main.tile[x, y].wall == 2 || Main.tile[x, y].wall == 15 || Main.tile[x, y].wall == 59)
                    {
                        Main.tile[x, y].wall = 40;
                    }
                    if (Main.tile[x, y].wall == 3 || Main.tile[x, y].wall == 83)
                    {
                        Main.tile[x, y].wall = 0x47;
                    }
                }
            }
            // Hard mode is switched on only after the full scan finishes. It happens only on
            // worlds that took the "king" path.
            Main.hardMode = true;
        }
    }
}
