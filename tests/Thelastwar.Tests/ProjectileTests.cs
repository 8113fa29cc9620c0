/*
 * xUnit tests that check the mod's projectiles by reading Terraria's shared state
 * (Main.projectile, Main.npc, Main.dust, Lighting.lights and Projectile.newProjectiles) after
 * command strings passed to Run spawn NPCs and projectiles and advance ticks. Barrage,
 * ProjectileExtension.ReturnRoute and Calculation.SearchRecentlyProject are also called directly.
 * Tests that change the static Main.myPlayer, Main.netMode or MProjectile.goldenBurn put them back
 * in a finally block, so a failed assertion cannot leak that state into later tests.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Xunit;

namespace Thelastwar.Tests
{
	public class ProjectileTests : ModTest
	{
		[Fact]
		public void SectorFansShotsAroundTheTargetLineAndPolygonRingsThemOutward()
		{
			// Going from (100,100) to (100,300) points straight down, 90 degrees with Y growing
			// downward, so a 13-degree step over three shots should give headings of 77, 90 and
			// 103.
			int[] fan = Barrage.Sector(new Vector2(100f, 100f), new Vector2(100f, 300f), 13, "Thelastwar:Projectile_54", 20, 7, 3, 10);
			Assert.Equal(3, fan.Length);
			// Atan2(Y, X) turns each velocity back into a heading, and rounding to three places
			// absorbs float error before the exact comparison.
			float[] degrees = fan.Select(i => MathHelper.ToDegrees((float)Math.Atan2(Main.projectile[i].velocity.Y, Main.projectile[i].velocity.X))).ToArray();
			Assert.Equal(new[] { 77f, 90f, 103f }, degrees.Select(d => (float)Math.Round(d, 3)));
			// Speed is checked against 6.99 rather than 7 to allow for rounding, and every shot
			// must start exactly at the first point.
			Assert.All(fan, i => Assert.True(Main.projectile[i].hostile && Main.projectile[i].velocity.Length() > 6.99f && Main.projectile[i].Center == new Vector2(100f, 100f)));
			// Unlike Sector's hostile shots, the ring is expected to be friendly and owned by the
			// local player.
			int[] ring = Barrage.Polygon(new Vector2(500f, 500f), 4, "Thelastwar:yuan", 10, 32f, 4f, 0f);
			// The expected order starts straight up and steps clockwise on screen: up, right,
			// down, left.
			Vector2[] outward = { new Vector2(0f, -1f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(-1f, 0f) };
			for (int k = 0; k < 4; k++)
			{
				Projectile p = Main.projectile[ring[k]];
				// For k = 1 the shot should sit at (532, 500), 32 units right of the centre.
				Assert.True(Vector2.Distance(p.Center, new Vector2(500f, 500f) + outward[k] * 32f) < 0.01f);
				Assert.True(Vector2.Distance(p.velocity, outward[k] * 4f) < 0.01f);
				Assert.True(p.friendly && p.owner == Main.myPlayer);
			}
		}

		[Fact]
		public void HomingProjectileTurnsTowardAnNPCAndHitsIt()
		{
			// The NPC is placed at offset 200, -200 while the shot starts moving left, so one tick
			// of homing must already give it a positive X and a negative Y velocity.
			Run("npc 1 200 -200 500", "proj Projectile_8 -8 0 20");
			Projectile p = Live("Projectile_8").Single();
			Run("tick");
			Assert.True(p.velocity.X > 0f && p.velocity.Y < 0f);
			Run("tick 60");
			// Life falls from 500 to 480, one hit of 20, and the shot is used up by it.
			Assert.Equal(480, Main.npc[0].life);
			Assert.False(p.active);
			Run("proj Projectile9 8 0 20");
			// The wait is capped at 60 ticks so the test ends even if Molotov Fire never appears.
			for (int t = 0; t < 60 && Spawned("Vanilla:Molotov Fire") == 0; t++)
				Run("tick");
			// Single fails unless newProjectiles holds exactly one entry.
			Assert.True(Vector2.Distance(Projectile.newProjectiles.Single().Center, Main.npc[0].Center) < 40f);
		}

		[Fact]
		public void SplittingProjectilesSpawnTheirChildrenOnHitAndOnKill()
		{
			// 5000 life keeps the NPC alive, so the six children come from hits and not from its
			// death.
			Run("npc 1 100 0 5000", "proj Projectile_4 8 0 60", "tick 15");
			Assert.Equal(6, Spawned("Vanilla:274"));
			Run("proj huixuan 0 0 5");
			Projectile huixuan = Live("huixuan").Single();
			// With timeLeft at 1 the next tick expires the shot, which takes the kill path that
			// spawns its 10 children.
			huixuan.timeLeft = 1;
			Run("tick");
			Assert.Equal(10, Spawned("yuan"));
			// A second, explicit Kill must not add more children, so the count stays at 10.
			huixuan.Kill();
			Assert.Equal(10, Main.projectile.Count(p => p.active && p.name == "Thelastwar:yuan"));
		}

		[Fact]
		public void FeibiaoThrowsItsOwnersShurikensAtANearbyNPC()
		{
			Run("npc 1 200 0 5000", "proj feibiao 8 0 20", "tick 10");
			Projectile[] thrown = Projectile.newProjectiles.Where(p => p.name == "Thelastwar:feibiaoa").ToArray();
			// Both thrown shurikens must belong to the local player and move right faster than 24.
			Assert.Equal(2, thrown.Length);
			Assert.All(thrown, p => Assert.True(p.owner == Main.myPlayer && p.ai[0] == 0f && p.velocity.X > 24f));
		}

		[Fact]
		public void OnAnotherPlayersGameTheOwnersProjectilesNeitherSteerNorSpawn()
		{
			// These shots are killed by hand below while player 1 is local, to check that their
			// kill code spawns nothing on a game that does not own them.
			string[] killed = { "Projectile_17", "Projectile_21", "Projectile_22", "EctoplasmArrow", "EctoplasmArrow2", "EctoplasmArrow3", "Projectile_10", "dust12", "dust22", "dust32", "dust42", "shenqi" };
			Run("npc 1 0 200 5000", "proj EtherBat 8 0 20 1 0", "proj feibiao 8 0 20", "proj feibiaoa 8 0 20", "proj Projectile_02 8 0 20", "proj fenghuo 0 0 20");
			Run(killed.Select(name => "proj " + name + " 0 -4 20").ToArray());
			Projectile bat = Live("EtherBat").Single();
			// 140 ticks is far shorter than the 436 ticks run below, so the bat's own expiry also
			// falls inside the checked window.
			bat.timeLeft = 140;
			try
			{
				// Player 0 owns every shot spawned above, so making player 1 local turns them into
				// another player's projectiles.
				Main.myPlayer = 1;
				Run("mouse 0 -300", "control mouseleft on", "tick", "control mouseleft off", "tick 10");
				foreach (string name in killed)
					Live(name).Single().Kill();
				Assert.Empty(Projectile.newProjectiles);
				// Although the mouse was held, the bat keeps its launch velocity and ai[0] stays
				// 1.
				Assert.Equal(new Vector2(8f, 0f), bat.velocity);
				Assert.Equal(1f, bat.ai[0]);
				Run("tick 425");
				Assert.Empty(Projectile.newProjectiles);
			}
			finally
			{
				Main.myPlayer = 0;
			}
		}

		[Fact]
		public void ReturnRouteTurnsEachShotAtHalfItsOwnLifeAndTheSearchFindsOnlyLiveProjectiles()
		{
			Run("proj Projectile_8 8 0 10", "proj Projectile_8 0 8 10");
			Projectile[] shots = Live("Projectile_8").ToArray();
			// shots[1] gets 100 ticks of life, so its half point, 50, is reached within the 60
			// steps below.
			shots[1].timeLeft = 100;
			for (int t = 0; t < 60; t++)
				foreach (Projectile shot in shots)
				{
					ProjectileExtension.ReturnRoute(shot);
					shot.timeLeft--;
				}
			// shots[0] keeps its velocity, while shots[1] is reversed once from (0, 8) to (0, -8)
			// and stays that way.
			Assert.Equal(new Vector2(8f, 0f), shots[0].velocity);
			Assert.Equal(new Vector2(0f, -8f), shots[1].velocity);
			int dead = Projectile.NewProjectile(300f, 300f, 0f, 0f, 1, 10, 0f, Main.myPlayer);
			int live = Projectile.NewProjectile(350f, 300f, 0f, 0f, 1, 10, 0f, Main.myPlayer);
			// The dead projectile lies exactly on the search point and the live one 50 away,
			// inside the range of 100, so only skipping inactive entries gives the live one.
			Main.projectile[dead].Kill();
			Assert.Same(Main.projectile[live], Calculation.SearchRecentlyProject(new Vector2(300f, 300f), 100));
		}

		[Fact]
		public void OnTheServerShotsStillSpeedUpAndOnAClientTheBossLeavesItsShotsToTheServer()
		{
			try
			{
				// netMode 2 is the server and 1 is a client; the finally block restores single
				// player (0).
				Main.netMode = 2;
				Run("proj jian2 8 0 10", "tick 2");
				Assert.True(Live("jian2").Single().velocity.X > 8f);
				Main.netMode = 1;
				Run("npc xuyinglianjingshizhihun 0 -400 90000", "tick");
				Assert.Empty(Projectile.newProjectiles);
				// HasBuff returns -1 when the buff is absent, so on a client the boss still
				// applies its debuff while spawning no shots.
				Assert.NotEqual(-1, Player.HasBuff("SelriRix:Chaos"));
			}
			finally
			{
				Main.netMode = 0;
			}
		}

		[Fact]
		public void AmmoHomesOnTheNearestNPCInRange()
		{
			// The NPC at offset 150 is closer than the one at -400, so an upward shot that homes
			// on the nearest must gain positive X.
			Run("npc 1 150 0 500", "npc 1 -400 0 500");
			foreach (string ammo in new[] { "ammo_5", "ammo_6" })
			{
				Run("proj " + ammo + " 0 -4 10 0 20", "tick");
				Assert.True(Live(ammo).Single().velocity.X > 0f);
			}
		}

		[Fact]
		public void FireaBouncesOffTheGroundUntilItsPenetrateRunsOut()
		{
			// Each time the falling shot lands its Y velocity flips from 8 to -8; the test pushes
			// it down again, and the third landing should use up its penetrate and remove it.
			Run("world w 1000 1200", "proj Firea 0 8 10");
			Projectile p = Live("Firea").Single();
			Run("tick 10");
			Assert.True(p.active);
			Assert.Equal(-8f, p.velocity.Y);
			p.velocity.Y = 8f;
			Run("tick 20");
			Assert.Equal(-8f, p.velocity.Y);
			p.velocity.Y = 8f;
			Run("tick 20");
			Assert.False(p.active);
		}

		[Fact]
		public void ReturnShotsComeBackFromWhereTheOwnerStood()
		{
			Run("proj EctoplasmArrow 8 0 10", "tick 10");
			// The position is taken before the player moves 500 to the left, so the returning
			// arrows must start near where the owner stood.
			Vector2 origin = Player.Center;
			Player.position.X -= 500f;
			Live("EctoplasmArrow").Single().timeLeft = 1;
			Run("tick");
			Projectile[] back = Projectile.newProjectiles.Where(p => p.name == "Thelastwar:EctoplasmArrow2").ToArray();
			Assert.Equal(2, back.Length);
			Assert.All(back, p => Assert.True(Vector2.Distance(p.Center, origin) <= p.velocity.Length() + 0.01f && p.velocity.X > 0f && Math.Abs(p.velocity.Y) < 0.01f));
		}

		[Fact]
		public void DebuffProjectilesMarkWhatTheyHitAndFireProjectilesBurn()
		{
			Run("npc 1 60 0 500", "proj fensan 8 0 10", "tick 10");
			// The comparison is on the whole buffType array, so both the order and the number of
			// entries matter.
			Assert.Equal(new[] { 24, 31, 20, 44, 69 }, Main.npc[0].buffType);
			Run("proj Projectile_20 0 -8 10", "tick");
			Projectile shot = Live("Projectile_20").Single();
			// The frame alternates 1, 0 from one tick to the next.
			Assert.Equal(1, shot.frame);
			Run("tick");
			Assert.Equal(0, shot.frame);
			// No fire appears through 14 ticks; the 15th tick gives 11 Molotov Fire at once.
			Run("proj Projectile_17 0 -4 10", "tick 14");
			Assert.Equal(0, Spawned("Vanilla:Molotov Fire"));
			Run("tick");
			Assert.Equal(11, Spawned("Vanilla:Molotov Fire"));
		}

		[Fact]
		public void EtherBatFollowsTheCursorWhileTheButtonIsHeldThenFliesOff()
		{
			Run("proj EtherBat 0 0 20 1 0", "mouse 300 0", "control mouseleft on", "tick");
			Projectile bat = Live("EtherBat").Single();
			// With the cursor 300 to the right, the bat's velocity becomes (21, 0) in the first
			// held tick.
			Assert.Equal(new Vector2(21f, 0f), bat.velocity);
			Run("mouse 0 -300", "tick");
			Assert.True(bat.velocity.Y < -20f);
			Run("tick 30", "control mouseleft off", "tick");
			Assert.Equal(0f, bat.ai[0]);
			// Releasing the button sets ai[0] to 0 and leaves a speed of 20; killing the bat then
			// throws 36 type-75 dust at that same speed.
			Assert.Equal(20f, bat.velocity.Length(), 3);
			bat.Kill();
			Assert.Equal(36, Main.dust.Count(d => d.type == 75 && Math.Abs(d.velocity.Length() - 20f) < 0.001f));
		}

		[Fact]
		public void TrailProjectilesShineAndLeaveDust()
		{
			Run("proj Projectile1 8 0 10", "proj baihuo 8 0 10");
			int dust = Dust.made;
			Run("tick");
			// Projectile1 and baihuo together make three dust in one tick.
			Assert.Equal(3, Dust.made - dust);
			Projectile shine = Live("Projectile1").Single();
			// Each light is placed at Center - velocity, one tick behind the shot, and
			// Projectile1's light is full white.
			Assert.Contains(Lighting.lights, l => l.Key == shine.Center - shine.velocity && l.Value == Vector3.One);
			Projectile baihuo = Live("baihuo").Single();
			Assert.Contains(Lighting.lights, l => l.Key == baihuo.Center - baihuo.velocity);
		}

		[Fact]
		public void SpearsFollowTheSwingAndEndWithIt()
		{
			Run("mouse 100 0", "use Sword 10 Projectile_13");
			Projectile spear = Live("Projectile_13").Single();
			Player.position.X += 50f;
			Run("tick");
			// The spear stays locked to the moved player: for example, with velocity.X of 3 and
			// ai[0] of 2, its centre is 9 to the right of the player's centre.
			Assert.Equal(Player.Center.X + spear.velocity.X * (spear.ai[0] + 1f), spear.Center.X, 3);
			Run("tick 20");
			Assert.False(spear.active);
		}

		[Fact]
		public void GoldenBurnSetsMeleeProjectilesAflameOnlyWhileOn()
		{
			try
			{
				// With goldenBurn off, a melee hit only does its 10 damage, 500 to 490; with it
				// on, the next hit also adds GoldenFire and type-169 dust.
				Run("npc 1 60 0 500", "proj Projectile_41 8 0 10");
				Live("Projectile_41").Single().melee = true;
				Run("tick 10");
				Assert.Equal(490, Main.npc[0].life);
				Assert.DoesNotContain(TAPI.BuffDef.byName["Thelastwar:GoldenFire"], Main.npc[0].buffType);
				MProjectile.goldenBurn = true;
				Run("proj Projectile_41 8 0 10");
				Live("Projectile_41").Single().melee = true;
				Run("tick 10");
				Assert.Equal(480, Main.npc[0].life);
				Assert.Contains(TAPI.BuffDef.byName["Thelastwar:GoldenFire"], Main.npc[0].buffType);
				Assert.Contains(Main.dust, d => d.type == 169);
			}
			finally
			{
				MProjectile.goldenBurn = false;
			}
		}
	}
}
