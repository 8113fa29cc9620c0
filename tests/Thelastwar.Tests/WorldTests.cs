using System;
using System.Linq;
using TAPI;
using Terraria;
using Xunit;

namespace Thelastwar.Tests
{
	public class WorldTests : ModTest
	{
		static int[] Where(string tile, int axis)
		{
			ushort type = TileDef.byName["Thelastwar:" + tile];
			// Scans every tile and returns the x (axis 0) or y of each tile of this type.
			return Enumerable.Range(0, Main.maxTilesX).SelectMany(x => Enumerable.Range(0, Main.maxTilesY).Where(y => Main.tile[x, y].active && Main.tile[x, y].type == type).Select(y => axis == 0 ? x : y)).ToArray();
		}

		[Fact]
		public void LvshiOreLiesOnlyInGenOresBandAndNoOtherNameFreezes()
		{
			Run("world plain 1000 1200");
			// veins start in x 200..799, y 900..999 and wander at most 5 tiles with a reach of 2
			Assert.NotEmpty(Where("LvshiOre", 1));
			// 193 is 200 - 7 and 806 is 799 + 7: a wander of 5 plus a reach of 2.
			Assert.All(Where("LvshiOre", 0), x => Assert.InRange(x, 193, 806));
			Assert.All(Where("LvshiOre", 1), y => Assert.InRange(y, 893, 1006));
			Assert.False(Main.hardMode);
			Assert.Empty(Where("an ying kuang", 1));
		}

		[Fact]
		public void AWorldNamedKingIsFrozenOverInHardMode()
		{
			// on seed 1 a vanilla vein once reached the world's last column, where the 2x2 block of GenOres overflowed
			Main.rand = new Random(1);
			WorldGen.genRand = new Random(1);
			Run("world x/king 1000 1200");
			Assert.True(Main.hardMode);
			Assert.Equal(147, Main.tile[500, 360].type);
			Assert.NotEmpty(Where("an ying kuang", 1));
			// The ore lies only at or below 48% of the height, 576 rows on this 1200-row map.
			Assert.All(Where("an ying kuang", 1), y => Assert.True(y >= 1200 * 0.48));
		}

		[Fact]
		public void AWorldTooSmallForGenOresIsHandedToErrorHandling()
		{
			// The error list is static, so it is cleared to count only this world's errors.
			ErrorHandling.errors.Clear();
			string text = Run("world tiny 300 600", "player");
			// Generation fails with the error recorded rather than thrown, so the next command
			// still runs.
			Assert.IsType<ArgumentOutOfRangeException>(Assert.Single(ErrorHandling.errors));
			Assert.Contains("world tiny: 300 x 600", text);
			Assert.Contains("new player", text);
		}
	}
}
