/*
 * Tests the mod's buffs through the example's commands: how the static anger value decides which
 * buffs act, a debuff landed by a melee swing, a minion buff that depends on a live minion, and
 * how expired buffs leave the buff slots packed.
 */
using TAPI;
using Terraria;
using Xunit;

namespace Thelastwar.Tests
{
	public class BuffTests : ModTest
	{
		[Fact]
		public void AngerDecidesWhetherRedfireOrGreenpoisonActs()
		{
			try
			{
				Run("buff Redfire", "buff Greenpoison", "anger 50", "tick");
				Assert.Equal(1f, Player.meleeDamage);
				Run("anger 5", "tick");
				Assert.Equal(1.05f, Player.meleeDamage, 3);
				Assert.Equal(-1, Player.HasBuff("Thelastwar:Yellowlight"));
				Run("anger 100", "tick");
				Assert.Equal(1.05f, Player.meleeDamage, 3);
				Assert.Equal(5999, Player.buffTime[Player.HasBuff("Thelastwar:Yellowlight")]);
			}
			finally
			{
				// AngerS.Anger is static and outlives each test's fresh session, so it goes back
				// to 50 even when an assert fails.
				AngerS.Anger = 50f;
			}
		}

		[Fact]
		public void YellowlightChillsWhatTheSwingHitsAndBlueicespiritWeakensIt()
		{
			Run("buff Yellowlight", "npc 1 40 0 500", "use Sword 300");
			NPC npc = Main.npc[0];
			Assert.Contains(BuffDef.byName["Thelastwar:Blueicespirit"], npc.buffType);
			// Both values are set to 100 so that the expected 5 after two ticks measures the
			// debuff against a known base.
			npc.damage = npc.defDamage = 100;
			Run("tick 2");
			Assert.Equal(5, npc.damage);
		}

		[Fact]
		public void StarMinionBuffLastsOnlyWhileAStarMinionLives()
		{
			Run("buff StarMinionBuff", "tick");
			Assert.Equal(-1, Player.HasBuff("Thelastwar:StarMinionBuff"));
			Run("player", "proj StarMinion 0 0 0", "buff StarMinionBuff");
			Assert.Equal(3600, Player.buffTime[Player.HasBuff("Thelastwar:StarMinionBuff")]);
			Run("tick");
			// After one tick the time is 17999 rather than something below 3600, so while the
			// minion lives a tick raises the buff instead of counting it down.
			Assert.Equal(17999, Player.buffTime[Player.HasBuff("Thelastwar:StarMinionBuff")]);
		}

		[Fact]
		public void BuffsRunOutAndTheOnesAfterMoveUp()
		{
			Run("buff Redfire 2", "buff Yellowlight 5", "tick");
			Assert.Equal(new[] { BuffDef.byName["Thelastwar:Redfire"], BuffDef.byName["Thelastwar:Yellowlight"] }, new[] { Player.buffType[0], Player.buffType[1] });
			Run("tick");
			Assert.Equal(BuffDef.byName["Thelastwar:Yellowlight"], Player.buffType[0]);
			// Redfire's 2 ticks run out on the second tick and Yellowlight's 5 are down to 3;
			// Yellowlight moves from slot 1 to slot 0, which leaves slot 1 at type 0.
			Assert.Equal(3, Player.buffTime[0]);
			Assert.Equal(0, Player.buffType[1]);
		}
	}
}
