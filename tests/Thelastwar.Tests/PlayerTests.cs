/*
 * Tests the mod's player hooks and items through the example's commands: a per-player tick
 * counter, worn items whose bonuses last only for the tick, wing flight and the projectiles wings
 * launch, floating souls and their lights, mining tools, melee hits, and weapons that fire several
 * projectiles or count their shots.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Xunit;

namespace Thelastwar.Tests
{
	public class PlayerTests : ModTest
	{
		[Fact]
		public void ANewCharacterGetsNoManaAndTheSwordAndCountsTicksWhileAlive()
		{
			Assert.Contains("new player: life 100/100, mana 0, inventory: 3 Thelastwar:Sword x1", Run("player"));
			MPlayer mod = Player.GetSubClass<MPlayer>();
			int tick = mod.tick;
			Run("tick 2");
			// The counter may sit near int.MaxValue, so the expected value wraps the same way
			// through unchecked; a tick while dead leaves the counter unchanged.
			Assert.Equal(unchecked(tick + 2), mod.tick);
			Player.dead = true;
			Run("tick");
			Assert.Equal(unchecked(tick + 2), mod.tick);
		}

		[Fact]
		public void AresbladeRaisesMeleeStatsOnlyWhileWorn()
		{
			Run("equip Aresblade", "tick");
			Assert.Equal(1.45f, Player.meleeDamage, 3);
			Assert.Equal(1.37f, Player.meleeSpeed, 3);
			Assert.Equal(1.17f, Player.moveSpeed, 3);
			// Emptying armor slot 3, where equip put the blade, brings melee damage back to 1 on
			// the next tick, so the bonuses are applied afresh each tick.
			Player.armor[3] = new Item();
			Run("tick");
			Assert.Equal(1f, Player.meleeDamage);
		}

		[Fact]
		public void WingsFlyWithTheControlsAndLaunchTheirSwarms()
		{
			Run("equip Wings", "control down on", "tick");
			float y = Player.position.Y;
			Run("tick");
			Assert.Equal(y + 1f, Player.position.Y);
			Run("control down off", "control jump on", "tick");
			// With jump held instead, the expected position is y + 1 - 5.01, which is 4.01 above
			// y.
			Assert.Equal(y + 1f - 5.01f, Player.position.Y, 2);
			y = Player.position.Y;
			Run("control up on", "tick");
			Assert.True(Player.position.Y < y - 5.01f);
			Run("control up off", "control jump off", "control left on", "tick");
			Assert.Equal(2, Spawned("Projectile_9"));
			Run("player", "equip Wings3", "control right on", "tick");
			Assert.Equal(2, Spawned("Projectile10"));
			Assert.All(Live("Projectile10"), p => Assert.True(Vector2.Distance(p.Center, Player.Center) < 100f));
			foreach (string wings in new[] { "Wings3", "Wings2" })
			{
				Run("player", "equip " + wings, "control right off", "control down on", "tick");
				y = Player.position.Y;
				Run("tick");
				Assert.Equal(y + 1f, Player.position.Y);
			}
			// Wings2 shows its flags after 41 ticks but launches its first Wing only on the 42nd.
			Run("control down off", "player", "equip Wings2", "tick 41");
			Assert.True(Player.noFallDmg && Player.ignoreWater);
			Assert.Equal(0, Spawned("Wing"));
			Run("tick");
			Assert.Equal(1, Spawned("Wing"));
		}

		[Fact]
		public void LifeManaAndKnockbackAccessoriesRaiseOnlyThisTicksStats()
		{
			Run("use Sword 10", "equip Aresshield", "equip Hunterquiver", "equip SummonerMagicbead", "equip Magesrod", "equip Chinclaws");
			Player.inventory[Player.selectedItem].knockBack = 4f;
			Run("tick 3", "use Sword 10 Projectile_8");
			// Life max 2 is 100 + 80 + 32 = 212 and mana max 2 is 65 + 35 = 100, while the stored
			// maxima stay at 100 and 0; the shot's knockback is double the item's 4, and the item
			// itself keeps 4.
			Assert.Equal(100 + 80 + 32, Player.statLifeMax2);
			Assert.Equal(100, Player.statLifeMax);
			Assert.Equal(65 + 35, Player.statManaMax2);
			Assert.Equal(0, Player.statManaMax);
			Assert.Equal(4f, Player.inventory[Player.selectedItem].knockBack);
			Assert.Equal(8f, Live("Projectile_8").Single().knockBack);
		}

		[Theory]
		[InlineData("Wings")]
		[InlineData("Wings3")]
		public void WingPetalsTopUpToSixAndEachHeadsForItsPlaceAroundThePlayer(string wings)
		{
			// Six petals arrive within two ticks and none in the next two; petal i moves along
			// (sin 60i°, -cos 60i°), so petal 0 heads straight up at (0, -1) and petal 1 at about
			// (0.866, -0.5).
			Run("mouse 300 0", "equip " + wings, "tick 2");
			Assert.Equal(6, Spawned("Vanilla:221"));
			Run("tick 2");
			Assert.Equal(0, Spawned("Vanilla:221"));
			Vector2[] petals = Main.projectile.Where(p => p.active && p.type == 221).Select(p => p.velocity).ToArray();
			for (int i = 0; i < 6; i++)
				Assert.Contains(petals, v => Vector2.Distance(v, new Vector2((float)Math.Sin(i * Math.PI / 3), -(float)Math.Cos(i * Math.PI / 3))) < 0.001f);
		}

		[Theory]
		[InlineData("Wings")]
		[InlineData("Wings2")]
		[InlineData("Wings3")]
		public void OnAnotherPlayersGameWingsLeaveThePetalsToTheirOwnerAndCountOnlyTheirOwn(string wings)
		{
			try
			{
				// The wearer is made while myPlayer is 1 and then ticked while it is 0, so nothing
				// may spawn over 42 ticks, which is long enough for Wings2's Wing; myPlayer is
				// static, so finally restores it.
				Main.myPlayer = 1;
				Run("player", "equip " + wings, "control left on");
				Main.myPlayer = 0;
				Run("tick 42");
				Assert.Empty(Projectile.newProjectiles);
				Main.myPlayer = 1;
				Run("control left off", "tick 2");
			}
			finally
			{
				Main.myPlayer = 0;
			}
			Run("equip " + wings, "tick 2");
			Projectile[] petals = Projectile.newProjectiles.Where(p => p.type == 221).ToArray();
			Assert.Equal(6, petals.Length);
			Assert.All(petals, p => Assert.True(p.owner == 0 && p.Center == Player.Center));
		}

		[Fact]
		public void SoulsFloatWithTheirLightWhileOtherItemsFall()
		{
			Run("drop SoulOfa", "drop Sword", "drop rainbow");
			Vector2 soul = Main.item[0].position, sword = Main.item[1].position;
			Run("tick 10");
			Assert.Equal(soul, Main.item[0].position);
			Assert.True(Main.item[1].position.Y > sword.Y);
			// Main.Update clears Lighting.lights first and updates items in slot order, so the
			// list holds only the last tick's lights, and its last entry comes from the rainbow
			// item in slot 2.
			Assert.Contains(Lighting.lights, l => l.Key == soul && l.Value == Color.Blue.ToVector3());
			Vector3 rainbow = Lighting.lights.Last().Value;
			Run("tick 20");
			Assert.NotEqual(rainbow, Lighting.lights.Last().Value);
		}

		[Fact]
		public void MiningToolsSpeedUpThePickAndShedDustAlongTheSwing()
		{
			int dust = Dust.made;
			Run("use diamondaxe");
			Assert.Equal(0.3f, Player.pickSpeed);
			// The swing sheds one dust per tick: 1 at use and 20 after 19 more ticks, when the
			// animation has ended; pickSpeed returns to 1 one tick later.
			Assert.Equal(1, Dust.made - dust);
			Assert.True(Main.dust[dust].position.X >= Player.position.X + Player.width);
			Run("tick 19");
			Assert.Equal(20, Dust.made - dust);
			Assert.Equal(0, Player.itemAnimation);
			Run("tick");
			Assert.Equal(1f, Player.pickSpeed);
		}

		[Fact]
		public void MeleeHitsBesideThePlayerDebuffOrHeal()
		{
			Run("npc 1 40 0 500", "use niuquconglin 20");
			NPC npc = Main.npc[0];
			// 500 life less the sword's 20 damage leaves 480; Rednightmare's 70 then leaves 410
			// and heals the player by 10.
			Assert.Equal(480, npc.life);
			Assert.Contains(14, npc.buffType);
			Player.statLife = 50;
			Run("use Rednightmare 70");
			Assert.Equal(410, npc.life);
			Assert.Equal(60, Player.statLife);
		}

		[Fact]
		public void RednightmareFiresFiveKindsThreeTimesAndStealsLife()
		{
			Player.statLife = 50;
			Run("mouse 0 -300", "use Rednightmare 30 Projectile_8");
			// The mouse is straight above the player, so every shot's angle must lie within 0.17
			// radians of -π/2.
			Assert.All(Projectile.newProjectiles, p => Assert.InRange(Math.Atan2(p.velocity.Y, p.velocity.X), -MathHelper.PiOver2 - 0.17, -MathHelper.PiOver2 + 0.17));
			foreach (string name in new[] { "Projectile1", "Projectile2", "Projectile_8", "Projectile3", "Projectile4" })
				Assert.Equal(3, Spawned(name));
			Assert.Equal(60, Player.statLife);
			Assert.Equal(new[] { 10 }, Player.heals);
		}

		[Fact]
		public void MultiShotWeaponsGiveTheirShotsTheWeaponsDamageAndTheirWielder()
		{
			Run("use Magicsoundharp 30 Projectile_8");
			Projectile[] notes = Projectile.newProjectiles.Where(p => p.name == "Thelastwar:Projectile86").ToArray();
			Assert.Equal(32, notes.Length);
			Assert.All(notes, p => Assert.True(p.damage == 30 && p.knockBack >= 2f && p.knockBack <= 5f));
			try
			{
				Main.myPlayer = 1;
				Run("player", "use Theethericfiercesoulsword 10 Projectile_8");
				// With myPlayer at 1, a new player uses the sword, and all 49 shots must name
				// player 1 as their owner.
				Assert.Equal(49, Projectile.newProjectiles.Count);
				Assert.All(Projectile.newProjectiles, p => Assert.Equal(1, p.owner));
			}
			finally
			{
				Main.myPlayer = 0;
			}
		}

		[Fact]
		public void HandianjiguangSavesSomeOfItsAmmo()
		{
			for (int i = 0; i < 20; i++)
				Run("use handianjiguang 10 Projectile_8");
			// Over 20 uses, some ammo must be spent and at least one use must save it.
			Assert.InRange(Player.ammoUsed, 1, 19);
		}

		[Fact]
		public void RainbowLanceCountsItsShotsToPickTheVolley()
		{
			string[] volley = { "Projectile_22", "Vanilla:79", "Vanilla:228", "Projectile_22" };
			int[] count = { 1, 3, 5, 1 };
			for (int i = 0; i < volley.Length; i++)
			{
				Run("use RainbowLance 10 Projectile_8");
				Assert.Equal(count[i], Spawned(volley[i]));
				// The lance's fourth shot wraps back to Projectile_22, and each use also spawns
				// one projectile besides the volley.
				Assert.Equal(count[i] + 1, Projectile.newProjectiles.Count);
			}
			for (int i = 0; i < 12; i++)
				Run("use hanpoliehungong 10 Projectile_8");
			foreach (string name in new[] { "Projectile_36", "Projectile_26", "Projectile_27", "ThoriumMod:TerrariumArrowPro" })
				Assert.Equal(12, Spawned(name));
			Run("use hanpoliehungong 10 Projectile_8");
			Assert.Equal(5, Spawned("Projectile_28"));
		}
	}
}
