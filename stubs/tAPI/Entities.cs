// Stand-in for Terraria's entities as tAPI handed them to mods: the members the mod uses, and the plain
// update of one tick (hooks where tAPI called them, position moved by velocity, no other physics).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using TAPI;

namespace Terraria
{
	public class CodableEntity
	{
		public Vector2 position;
		public Vector2 velocity;
		public int width;
		public int height;
		public int direction = 1;
		public bool active;
		public int whoAmI;
		public int owner = 255;

		public Vector2 Center { get { return position + new Vector2(width, height) / 2f; } }
		public Vector2 Centre { get { return Center; } }
		public Rectangle Hitbox { get { return new Rectangle((int)position.X, (int)position.Y, width, height); } }
	}

	public class Projectile : CodableEntity
	{
		// Every projectile spawned since the host last cleared it, so that a run and a test can show them.
		public static readonly List<Projectile> newProjectiles = new List<Projectile>();

		public int type, damage, timeLeft, penetrate, frame, frameCounter, spriteDirection = 1, alpha;
		public float rotation, light, scale = 1f, knockBack, minionSlots;
		public float[] ai = new float[2];
		public bool friendly, hostile, tileCollide, netUpdate, melee, minion;
		public string name = "";
		public List<ModProjectile> modProjectiles = new List<ModProjectile>();

		public static int NewProjectile(float X, float Y, float SpeedX, float SpeedY, string Type, int Damage, float KnockBack, int Owner = 255, float ai0 = 0f, float ai1 = 0f)
		{
			return NewProjectile(X, Y, SpeedX, SpeedY, ProjDef.byName[Type].type, Damage, KnockBack, Owner, ai0, ai1);
		}

		public static int NewProjectile(float X, float Y, float SpeedX, float SpeedY, int Type, int Damage, float KnockBack, int Owner = 255, float ai0 = 0f, float ai1 = 0f)
		{
			int i = Array.FindIndex(Main.projectile, 0, 1000, p => !p.active);
			if (i < 0)
				return 1000;
			Projectile proj = new Projectile();
			proj.type = Type;
			proj.name = Mods.Name(Mods.Projectiles, Type);
			// Every projectile gets a 16 x 16 box here, and friendly and hostile come from the
			// owner alone (255 is hostile, any other is friendly). In Terraria, both the size and
			// the two flags come from the projectile type's defaults.
			proj.width = proj.height = 16;
			proj.position = new Vector2(X - 8f, Y - 8f);
			proj.velocity = new Vector2(SpeedX, SpeedY);
			proj.damage = Damage;
			proj.knockBack = KnockBack;
			proj.owner = Owner;
			proj.friendly = Owner != 255;
			proj.hostile = Owner == 255;
			proj.ai[0] = ai0;
			proj.ai[1] = ai1;
			proj.timeLeft = Mods.Value(Mods.Projectiles, Type, "timeLeft", 600);
			proj.penetrate = Mods.Value(Mods.Projectiles, Type, "penetrate", 1);
			proj.tileCollide = Mods.Value(Mods.Projectiles, Type, "tileCollide", true);
			proj.active = true;
			proj.whoAmI = i;
			proj.modProjectiles = Mods.Instances<ModProjectile>(Mods.Projectiles, Type, m => m.projectile = proj);
			Main.projectile[i] = proj;
			newProjectiles.Add(proj);
			return i;
		}

		public void Kill()
		{
			if (!active)
				return;
			active = false;
			foreach (ModProjectile m in modProjectiles)
				m.PostKill();
		}

		public Color GetAlpha(Color newColor)
		{
			return newColor * ((255 - alpha) / 255f);
		}

		public void Update()
		{
			foreach (ModProjectile m in modProjectiles)
				m.AI();
			foreach (ModProjectile m in modProjectiles)
				m.PostAI();
			if (!active)
				return;
			if (light > 0f)
				Lighting.AddLight(Center, light, light, light);
			if (tileCollide)
			{
				Vector2 velocityChange = velocity;
				velocity = Collision.TileCollision(position, velocity, width, height);
				if (velocity != velocityChange)
				{
					bool kill = true;
					foreach (ModProjectile m in modProjectiles)
						kill = m.OnTileCollide(ref velocityChange) && kill;
					if (kill)
					{
						Kill();
						return;
					}
				}
			}
			position += velocity;
			if (damage > 0 && friendly && HitNPCs())
				return;
			if (damage > 0 && hostile && HitPlayers())
				return;
			if (--timeLeft <= 0)
				Kill();
		}

		bool HitNPCs()
		{
			foreach (NPC npc in Main.npc)
			{
				if (!npc.active || npc.friendly || npc.dontTakeDamage || npc.immune > 0 || !Hitbox.Intersects(npc.Hitbox))
					continue;
				int hitDir = velocity.X < 0f ? -1 : 1;
				int dealt = (int)npc.StrikeNPC(damage, knockBack, hitDir);
				npc.immune = 10;
				foreach (ModProjectile m in modProjectiles)
					m.DealtNPC(npc, hitDir, dealt, knockBack, false);
				if (Spent())
					return true;
			}
			return false;
		}

		bool HitPlayers()
		{
			foreach (Player player in Main.player)
			{
				if (!player.active || player.dead || !Hitbox.Intersects(player.Hitbox))
					continue;
				player.Hurt(damage);
				if (Spent())
					return true;
			}
			return false;
		}

		// One hit counted down from penetrate (-1 never runs out); true when it killed the projectile.
		bool Spent()
		{
			if (penetrate < 0 || --penetrate > 0)
				return false;
			Kill();
			return true;
		}
	}

	public class NPC : CodableEntity
	{
		// Terraria 1.2's town NPCs (Merchant, Nurse, Arms Dealer, Dryad, Guide, ... Pirate).
		static readonly HashSet<int> townTypes = new HashSet<int> { 17, 18, 19, 20, 22, 38, 54, 107, 108, 124, 142, 160, 178, 207, 208, 209, 227, 228, 229 };

		public int type, damage, defDamage, defense, life, lifeMax, target, directionY, immune;
		public float scale = 1f;
		public float[] ai = new float[4];
		public bool friendly, dontTakeDamage, townNPC, netUpdate;
		public string name = "";
		public int[] buffType = new int[5];
		public int[] buffTime = new int[5];
		public List<ModNPC> modNPCs = new List<ModNPC>();

		public static int NewNPC(int X, int Y, int Type, int Start = 0)
		{
			int i = Array.FindIndex(Main.npc, Start, 200 - Start, n => !n.active);
			if (i < 0)
				return 200;
			NPC npc = new NPC();
			npc.type = Type;
			npc.name = Mods.Name(Mods.NPCs, Type);
			npc.width = npc.height = 32;
			npc.position = new Vector2(X - npc.width / 2, Y - npc.height);
			npc.life = npc.lifeMax = Mods.Value(Mods.NPCs, Type, "lifeMax", 100);
			npc.damage = npc.defDamage = Mods.Value(Mods.NPCs, Type, "damage", 0);
			npc.townNPC = npc.friendly = townTypes.Contains(Type);
			npc.active = true;
			npc.whoAmI = i;
			npc.modNPCs = Mods.Instances<ModNPC>(Mods.NPCs, Type, m => m.npc = npc);
			Main.npc[i] = npc;
			return i;
		}

		public static int NewNPC(Vector2 position, string type, int Start = 0)
		{
			return NewNPC((int)position.X, (int)position.Y, Mods.Type(Mods.NPCs, type), Start);
		}

		// The host's spawn rule for one kind of NPC beside a player: the town NPCs near it, then the NPC's own CanSpawn.
		public static bool CanSpawn(int Type, Player player)
		{
			player.townNPCs = 0f;
			foreach (NPC n in Main.npc)
				if (n.active && n.townNPC && Vector2.Distance(n.Center, player.Center) < 1500f)
					player.townNPCs++;
			NPC npc = new NPC();
			npc.type = Type;
			bool spawn = false;
			foreach (ModNPC m in Mods.Instances<ModNPC>(Mods.NPCs, Type, m => m.npc = npc))
				spawn |= m.CanSpawn((int)player.Center.X / 16, (int)player.Center.Y / 16, Type, player);
			return spawn;
		}

		public void TargetClosest(bool faceTarget = true)
		{
			float nearest = float.MaxValue;
			foreach (Player p in Main.player)
			{
				if (p.active && !p.dead && Vector2.Distance(p.Center, Center) < nearest)
				{
					nearest = Vector2.Distance(p.Center, Center);
					target = p.whoAmI;
				}
			}
			if (faceTarget)
			{
				direction = Main.player[target].Center.X < Center.X ? -1 : 1;
				directionY = Main.player[target].Center.Y < Center.Y ? -1 : 1;
			}
		}

		public void AddBuff(int type, int time, bool quiet = false)
		{
			int i = Array.IndexOf(buffType, type);
			if (i < 0)
				i = Array.IndexOf(buffType, 0);
			if (i < 0)
				return;
			buffType[i] = type;
			buffTime[i] = Math.Max(buffTime[i], time);
		}

		public void AddBuff(string type, int time, bool quiet = false)
		{
			AddBuff(BuffDef.byName[type], time, quiet);
		}

		// A strike, defense counted as Terraria does (half, at least 1 through); HitEffect, and inactive at 0 life.
		public double StrikeNPC(int Damage, float knockBack, int hitDirection)
		{
			if (!active)
				return 0.0;
			// knockBack is not applied here, so the NPC does not move; Terraria's StrikeNPC pushes
			// the NPC by the knockback. hitDirection only reaches HitEffect.
			double dealt = Math.Max(1, Damage - defense / 2);
			life -= (int)dealt;
			bool isDead = life <= 0;
			if (isDead)
				active = false;
			foreach (ModNPC m in modNPCs)
				m.HitEffect(hitDirection, dealt, isDead);
			return dealt;
		}

		public void Update()
		{
			foreach (ModNPC m in modNPCs)
				m.AI();
			position += velocity;
			for (int i = 0; i < buffType.Length; i++)
			{
				if (buffType[i] == 0)
					continue;
				ModBuff buff = Mods.Buff(buffType[i]);
				if (buff != null)
					buff.Effects(this, i);
				if (--buffTime[i] <= 0)
					buffType[i] = 0;
			}
			if (immune > 0)
				immune--;
		}
	}

	public class Player : CodableEntity
	{
		public int statLife = 100, statLifeMax = 100, statLifeMax2 = 100, statManaMax = 20, statManaMax2 = 20;
		public int itemAnimation, itemAnimationMax, selectedItem, maxMinions = 1, maxBuffs = 22;
		public float pickSpeed, magicDamage, meleeDamage, rangedDamage, minionDamage, arrowDamage, bulletDamage, rocketDamage;
		public float manaCost, moveSpeed, meleeSpeed, jumpSpeedBoost, townNPCs;
		public bool controlDown, controlUp, controlJump, controlLeft, controlRight, controlUseItem, releaseUseItem = true;
		public bool zoneSnow, dead, silence, pulley, noItems, frozen, noFallDmg, ignoreWater, kbGlove;
		public int[] buffType = new int[22];
		public int[] buffTime = new int[22];
		public Item[] inventory = new Item[58];
		public Item[] armor = new Item[8];
		public List<ModPlayer> modPlayers;
		// What HealEffect showed, and the ammo that shots used up: kept so that a run and a test can show them.
		public List<int> heals = new List<int>();
		public int ammoUsed;

		public Player()
		{
			width = 20;
			height = 42;
			for (int i = 0; i < inventory.Length; i++)
				inventory[i] = new Item();
			for (int i = 0; i < armor.Length; i++)
				armor[i] = new Item();
			ResetStats();
			modPlayers = Mods.PlayerHooks(this);
		}

		public T GetSubClass<T>() where T : ModPlayer
		{
			return (T)modPlayers.Find(m => m is T);
		}

		public void HealEffect(int healAmount, bool broadcast = true)
		{
			heals.Add(healAmount);
		}

		public void Hurt(int damage)
		{
			// Damage is taken in full, with no defense and no immune time. Terraria's Hurt reduces
			// it by defense and makes the player briefly immune.
			statLife -= damage;
			dead = statLife <= 0;
		}

		public void AddBuff(int type, int time, bool quiet = true)
		{
			int i = Array.IndexOf(buffType, type);
			if (i >= 0)
			{
				buffTime[i] = Math.Max(buffTime[i], time);
				return;
			}
			i = Array.IndexOf(buffType, 0);
			if (i < 0 || i >= maxBuffs)
				return;
			buffType[i] = type;
			buffTime[i] = time;
			ModBuff buff = Mods.Buff(type);
			if (buff != null)
				buff.Start(this, i);
		}

		public void AddBuff(string type, int time, bool quiet = true)
		{
			AddBuff(BuffDef.byName[type], time, quiet);
		}

		// Removes a buff and moves the ones after it down, as Terraria does.
		public void DelBuff(int index)
		{
			for (int i = index; i < buffType.Length - 1; i++)
			{
				buffType[i] = buffType[i + 1];
				buffTime[i] = buffTime[i + 1];
			}
			buffType[buffType.Length - 1] = buffTime[buffType.Length - 1] = 0;
		}

		public int HasBuff(string type)
		{
			return Array.IndexOf(buffType, BuffDef.byName[type]);
		}

		void ResetStats()
		{
			statLifeMax2 = statLifeMax;
			statManaMax2 = statManaMax;
			pickSpeed = magicDamage = meleeDamage = rangedDamage = minionDamage = arrowDamage = bulletDamage = rocketDamage = 1f;
			manaCost = moveSpeed = meleeSpeed = 1f;
			jumpSpeedBoost = 0f;
			noFallDmg = ignoreWater = kbGlove = false;
		}

		// Runs and jumps as Terraria does in its plainest form (no gravity or friction), at the moveSpeed of the last tick.
		public void Update()
		{
			velocity = new Vector2(controlLeft ? -3f * moveSpeed : controlRight ? 3f * moveSpeed : 0f, controlJump ? -5.01f : 0f);
			ResetStats();
			if (whoAmI == Main.myPlayer)
				Main.screenPosition = Center - new Vector2(960f, 540f);
			foreach (Item accessory in armor)
				foreach (ModItem m in accessory.modItems)
					m.Effects(this);
			for (int i = 0; i < maxBuffs; i++)
			{
				ModBuff buff = Mods.Buff(buffType[i]);
				if (buff != null)
				{
					buff.Effects(this, i);
					buff.MidUpdate(this);
				}
			}
			for (int i = maxBuffs - 1; i >= 0; i--)
				if (buffType[i] > 0 && --buffTime[i] <= 0)
					DelBuff(i);
			ItemCheck();
			position += velocity;
			statLife = Math.Min(statLife, statLifeMax2);
			foreach (ModPlayer m in modPlayers)
				m.PostUpdate();
		}

		// The held item: its use starts when the control is down, then each tick of the swing uses the box in front.
		void ItemCheck()
		{
			Item item = inventory[selectedItem];
			if (controlUseItem && itemAnimation == 0 && item.type > 0 && !dead)
			{
				Vector2 aim = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY) - Center;
				direction = aim.X < 0f ? -1 : 1;
				itemAnimation = itemAnimationMax = item.useAnimation;
				foreach (ModItem m in item.modItems)
					m.UseItem(this);
				if (item.shoot > 0)
					Shoot(item, aim == Vector2.Zero ? new Vector2(direction, 0f) : Vector2.Normalize(aim));
			}
			if (itemAnimation == 0)
				return;
			Rectangle swing = new Rectangle(direction == 1 ? (int)position.X + width : (int)position.X - 48, (int)position.Y + height / 2 - 24, 48, 48);
			foreach (ModItem m in item.modItems)
				m.UseItemEffects(this, swing);
			if (item.damage > 0)
				foreach (NPC npc in Main.npc)
					if (npc.active && !npc.friendly && !npc.dontTakeDamage && npc.immune == 0 && swing.Intersects(npc.Hitbox))
						MeleeHit(item, npc);
			itemAnimation--;
		}

		void Shoot(Item item, Vector2 aim)
		{
			Vector2 velocity = aim * item.shootSpeed;
			float knockBack = KnockBack(item);
			bool shoot = true;
			foreach (ModItem m in item.modItems)
				shoot = m.PreShoot(this, Center, velocity, item.shoot, item.damage, knockBack) && shoot;
			if (shoot)
				Projectile.NewProjectile(Center.X, Center.Y, velocity.X, velocity.Y, item.shoot, item.damage, knockBack, whoAmI);
			bool consume = true;
			foreach (ModItem m in item.modItems)
				consume = m.ConsumeAmmo(this) && consume;
			if (consume)
				ammoUsed++;
		}

		// The held item's knockback this tick: doubled while kbGlove is set.
		float KnockBack(Item item)
		{
			return kbGlove ? item.knockBack * 2f : item.knockBack;
		}

		void MeleeHit(Item item, NPC npc)
		{
			int damage = item.damage;
			float knockback = KnockBack(item), critMult = 2f;
			bool crit = false;
			foreach (ModItem m in item.modItems)
				m.DamageNPC(this, npc, direction, ref damage, ref knockback, ref crit, ref critMult);
			for (int i = 0; i < maxBuffs; i++)
			{
				ModBuff buff = Mods.Buff(buffType[i]);
				if (buff != null)
					buff.DamageNPC(this, npc, direction, ref damage, ref knockback, ref crit, ref critMult);
			}
			npc.StrikeNPC(crit ? (int)(damage * critMult) : damage, knockback, direction);
			npc.immune = itemAnimation;
		}
	}

	public class Item : CodableEntity
	{
		public int type, stack, damage, shoot, useAnimation = 20, prefix;
		public float knockBack, shootSpeed;
		public string name = "";
		public List<ModItem> modItems = new List<ModItem>();

		public Item SetDefaults(int Type, bool noMatCheck = false)
		{
			// Size and stack are fixed here and noMatCheck is ignored. Terraria sets an item's
			// size and stats from its type.
			type = Type;
			name = Mods.Name(Mods.Items, Type);
			stack = 1;
			width = height = 20;
			modItems = Mods.Instances<ModItem>(Mods.Items, Type, m => m.item = this);
			return this;
		}

		public Item SetDefaults(string name)
		{
			return SetDefaults(Mods.Type(Mods.Items, name));
		}

		public void Prefix(int pre, bool b)
		{
			// Only stores the prefix number; Terraria's Prefix also changes the item's stats by
			// it.
			prefix = pre;
		}

		public static int NewItem(int X, int Y, int Width, int Height, int Type, int Stack = 1)
		{
			int i = Array.FindIndex(Main.item, 0, 400, it => !it.active);
			if (i < 0)
				return 400;
			Item item = new Item().SetDefaults(Type);
			item.stack = Stack;
			item.position = new Vector2(X + (Width - item.width) / 2, Y + (Height - item.height) / 2);
			item.active = true;
			item.whoAmI = i;
			Main.item[i] = item;
			return i;
		}

		// An item lying in the world: MidUpdate may change its fall, then it falls and moves.
		public void UpdateItem()
		{
			float gravity = 0.1f, maxVelocity = 7f;
			foreach (ModItem m in modItems)
				m.MidUpdate(ref gravity, ref maxVelocity);
			velocity.Y = Math.Min(velocity.Y + gravity, maxVelocity);
			position += velocity;
		}
	}

	public class Dust
	{
		// How many dusts NewDust has made in all.
		public static int made;

		public Vector2 position;
		public Vector2 velocity;
		public int type, alpha;
		public float scale;
		public Color color;
		public bool noGravity, active;

		public static int NewDust(Vector2 Position, int Width, int Height, int Type, float SpeedX = 0f, float SpeedY = 0f, int Alpha = 0, Color newColor = default(Color), float Scale = 1f)
		{
			// Slots are reused in turn, even when the dust there is still active; Terraria looks
			// for an inactive dust.
			int i = made++ % Main.dust.Length;
			Dust dust = Main.dust[i];
			dust.position = Position + new Vector2(Main.rand.Next(Math.Max(Width, 1)), Main.rand.Next(Math.Max(Height, 1)));
			dust.velocity = new Vector2(SpeedX, SpeedY);
			dust.type = Type;
			dust.alpha = Alpha;
			dust.color = newColor;
			dust.scale = Scale;
			dust.noGravity = false;
			dust.active = true;
			return i;
		}
	}

	public struct Tile
	{
		public bool active;
		public ushort type;
		public byte wall;
	}
}
