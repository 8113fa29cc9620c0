/*
 * Tests what loading leaves behind: the recipe the mod base adds, the names and type ids given to
 * content, the hook objects each projectile gets, and that the example keeps going after bad
 * lines.
 */
using System.Collections.Generic;
using System.IO;
using TAPI;
using Terraria;
using Thelastwar.Example;
using Thelastwar.Projectiles;
using Xunit;

namespace Thelastwar.Tests
{
	public class LoadTests : ModTest
	{
		[Fact]
		public void MbaseAddsTheMagicMirrorRecipeOnLoad()
		{
			Assert.Contains("recipe: Vanilla:50 x1 from Vanilla:109 x1, Vanilla:117 x12, Vanilla:170 x30, Vanilla:9 x20 at tile 18", Run("recipes"));
		}

		[Fact]
		public void ContentIsNamedAfterItsClassOrFileWithIdsAfterTheVanillaOnes()
		{
			// Ids start at Mods' vanilla counts (651 projectiles, 340 tiles, 141 buffs), while
			// Molotov Fire keeps the 326 that Mods registers when it starts up.
			Assert.InRange(ProjDef.byName["Thelastwar:Projectile_19"].type, 651, 2000);
			Assert.InRange(ProjDef.byName["Thelastwar:StarMinion"].type, 651, 2000);
			Assert.InRange(TileDef.byName["Thelastwar:an ying kuang"], 340, 400);
			Assert.InRange(BuffDef.byName["SelriRix:Chaos"], 141, 200);
			Assert.Equal(326, ProjDef.byName["Vanilla:Molotov Fire"].type);
			// MProjectile is a global class, so it runs on every projectile and gets no definition
			// of its own.
			Assert.False(ProjDef.byName.ContainsKey("Thelastwar:MProjectile"));
			// Names are looked up with the dictionary's case-sensitive default comparer, so the
			// lower-case firea is unknown even though Firea exists.
			Assert.Throws<KeyNotFoundException>(() => Projectile.NewProjectile(0f, 0f, 0f, 0f, "Thelastwar:firea", 1, 0f));
		}

		[Fact]
		public void EachProjectileHasItsOwnHooksAndTheGlobalOnes()
		{
			Projectile b = Main.projectile[Projectile.NewProjectile(0f, 0f, 0f, 0f, "Thelastwar:Projectile_22", 1, 0f, 0)];
			Projectile c = Main.projectile[Projectile.NewProjectile(0f, 0f, 0f, 0f, "Thelastwar:Projectile_22", 1, 0f, 0)];
			Assert.IsType<Projectile_22>(b.modProjectiles[0]);
			Assert.IsType<MProjectile>(b.modProjectiles[1]);
			// Mods.Instances creates new hook objects on every call and binds each one to its own
			// projectile.
			Assert.NotSame(b.modProjectiles[0], c.modProjectiles[0]);
			Assert.Same(c, c.modProjectiles[0].projectile);
		}

		[Fact]
		public void TheExampleRunsEachLineAndGoesOnAfterABadOne()
		{
			StringWriter output = new StringWriter();
			new Game(output).Run(new StringReader("player\nfly away\nuse Nothing\nequip Aresblade\ntick\nnpc 1 50 x 100\nshow\n"));
			string text = output.ToString();
			Assert.Contains("loaded Thelastwar (The Last War): 83 items, 121 projectiles, 5 NPCs, 6 buffs, 2 tiles", text);
			Assert.Contains("> fly away\nerror: unknown command fly", text);
			Assert.Contains("'Thelastwar:Nothing' was not present", text);
			Assert.Contains("damage melee 1.45", text);
			// The npc line has x where a number goes, so it adds no NPC and show lists none.
			Assert.DoesNotContain("npc #", text);
		}
	}
}
