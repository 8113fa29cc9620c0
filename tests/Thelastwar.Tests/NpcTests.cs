/*
 * Tests the mod's NPCs through the example's commands: summoning items by time of day, the boss's
 * attacks at different life levels, mini-bosses scaled to the player whose firing depends on hard
 * mode, a fixed firing period, and the conditions under which baoxiang may spawn. Spawned counts
 * entries in Projectile.newProjectiles, and Yes reads the count out of spawncheck's text.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Xunit;

namespace Thelastwar.Tests
{
	public class NpcTests : ModTest
	{
		static bool Present(string name)
		{
			return Main.npc.Any(n => n.active && n.name == "Thelastwar:" + name);
		}

		[Fact]
		public void SummoningItemsCallAtNightAndRefuseByDay()
		{
			string night = Run("time night", "use zhaohuan");
			Assert.True(Present("baoxiang"));
			Assert.Contains("text: The Endgame Trio has been summoned!", night);
			Run("use zhaohuan2", "tick");
			Assert.Equal(700000, Main.npc.Single(n => n.active && n.name == "Thelastwar:xuyinglianjingshizhihun").life);
			string day = Run("time day", "use zhaohuan3");
			Assert.False(Present("pa_la_ding"));
			Assert.Contains("text: wangshangzaizhaohuanba!", day);
			Run("use Firestone");
			Assert.True(Present("Firepeople"));
		}

		[Fact]
		public void TheBossAttacksHarderAsItsLifeFalls()
		{
			// The session starts with empty slots, so the boss lands in slot 0; its life is then
			// set directly to cross each threshold.
			Run("npc xuyinglianjingshizhihun 0 -400 640000", "tick");
			Assert.Equal(30, Spawned("Vanilla:132"));
			Assert.Equal(0, Spawned("Projectile_46"));
			Main.npc[0].life = 540000;
			Run("tick");
			Assert.Equal(24, Spawned("Projectile_46"));
			Assert.NotEqual(-1, Player.HasBuff("SelriRix:Chaos"));
			float y = Player.position.Y;
			Main.npc[0].life = 90000;
			Run("tick");
			Assert.True(Player.position.Y >= y + 200f);
		}

		[Fact]
		public void MiniBossesScaleToThePlayerAndFanTheirShotsInHardMode()
		{
			Run("npc pa_la_ding 300 0 50", "tick");
			Assert.Equal(114, Main.npc[0].lifeMax);
			Assert.Equal(11, Main.npc[0].damage);
			Main.npc[0].active = false;
			Main.hardMode = true;
			// Main.Update raises time before the NPCs update, so 119 makes the tick's NPCs see
			// 120; it is set again before the second spawn for the same reason.
			Main.time = 119;
			Run("npc e_mo_zhi_yan -300 0 50", "tick");
			NPC boss = Main.npc.Single(n => n.active);
			Assert.Equal(151, boss.lifeMax);
			Projectile[] fan = Live("Projectile_54").ToArray();
			Assert.Equal(3, fan.Length);
			Assert.All(fan, p => Assert.True(p.hostile && p.scale == 1.3f && p.damage == 15));
			// The aim runs from the boss's centre to the player's position shifted by half the
			// boss's size, scaled to a speed of 7.
			Vector2 aim = Vector2.Normalize(Player.position + new Vector2(boss.width, boss.height) / 2f - boss.Center) * 7f;
			Assert.Contains(fan, p => Vector2.Distance(p.velocity, aim) < 0.01f);
			// Projectile 227 flies toward the boss at 5 per tick; after one tick it must be
			// hostile rather than friendly and moving at -5.
			int mirror = Projectile.NewProjectile(boss.Center.X + 50f, boss.Center.Y, 5f, 0f, 227, 10, 0f, 0);
			Run("tick");
			Assert.True(Main.projectile[mirror].hostile && !Main.projectile[mirror].friendly);
			Assert.Equal(-5f, Main.projectile[mirror].velocity.X);
			boss.active = false;
			Main.hardMode = false;
			Main.time = 119;
			// The two NPCs stand above and below the player, and all shots of each kind must move
			// the same vertical way.
			Run("npc e_mo_zhi_yan 0 -300 50", "npc pa_la_ding 0 300 50", "tick");
			Assert.Equal(3, Spawned("Projectile_55"));
			Assert.All(Projectile.newProjectiles.Where(p => p.name == "Thelastwar:Projectile_55"), p => Assert.True(p.velocity.Y > 0f));
			Assert.Equal(6, Spawned("Projectile_54"));
			Assert.All(Projectile.newProjectiles.Where(p => p.name == "Thelastwar:Projectile_54"), p => Assert.True(p.velocity.Y < 0f));
		}

		[Fact]
		public void FirepeopleFiresEvery90Ticks()
		{
			// Eighty-eight ticks plus one more spawn nothing; the 90th tick brings two Firea and
			// one fire.
			Run("npc Firepeople 300 0 500", "tick 88");
			Run("tick");
			Assert.Empty(Projectile.newProjectiles);
			Run("tick");
			Assert.Equal(2, Spawned("Firea"));
			Assert.Equal(1, Spawned("fire"));
		}

		[Fact]
		public void BaoxiangSpawnsOnlyInSnowAboveTheSurfaceAwayFromTownNPCs()
		{
			Assert.Equal(0, Yes(Run("spawncheck baoxiang 200")));
			Assert.InRange(Yes(Run("spawncheck baoxiang 200 snow")), 20, 80);
			// Tiles are 16 pixels, so this puts the player 100 pixels below the surface row.
			Player.position.Y = (float)Main.worldSurface * 16f + 100f;
			Assert.Equal(0, Yes(Run("spawncheck baoxiang 200 snow")));
			Run("player", "npc 22 0 0");
			Assert.Equal(0, Yes(Run("spawncheck baoxiang 200 snow")));
		}
	}
}
