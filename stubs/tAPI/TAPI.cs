// Stand-in for tAPI, the mod loader that was itself a modified Terraria and can't be had.
// The base classes whose hooks the mod overrides, with tAPI's defaults; the host calls them from Main.Update.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria;

namespace TAPI
{
	public class Mod
	{
		public string InternalName;
		public string displayName;
		public ModBase modBase;
	}

	public class ModBase
	{
		public Mod mod;

		public virtual void OnLoad() { }
	}

	// Marks a class whose hooks run for every entity of its kind; it is not content.
	[AttributeUsage(AttributeTargets.Class)]
	public class GlobalModAttribute : Attribute { }

	public class ModItem
	{
		public Item item;

		public virtual bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback) { return true; }
		public virtual bool? UseItem(Player player) { return null; }
		public virtual void UseItemEffects(Player player, Rectangle rectangle) { }
		public virtual void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) { }
		public virtual void Effects(Player player) { }
		public virtual void MidUpdate(ref float gravity, ref float maxVelocity) { }
		public virtual bool ConsumeAmmo(Player p) { return true; }
	}

	public class ModProjectile
	{
		public Projectile projectile;

		public virtual void AI() { }
		public virtual void PostAI() { }
		public virtual void PostKill() { }
		public virtual void DealtNPC(NPC npc, int hitDir, int dmgDealt, float knockback, bool crit) { }
		public virtual bool OnTileCollide(ref Vector2 velocityChange) { return true; }
		public virtual bool PreDraw(SpriteBatch sb) { return true; }
	}

	public class ModNPC
	{
		public NPC npc;

		public virtual void AI() { }
		public virtual bool CanSpawn(int x, int y, int type, Player spawnedOn) { return false; }
		public virtual void HitEffect(int hitDirection, double damage, bool isDead) { }
	}

	public class ModBuff
	{
		public virtual void Start(Player player, int index) { }
		public virtual void Effects(Player player, int index) { }
		public virtual void Effects(NPC npc, int index) { }
		public virtual void MidUpdate(Player player) { }
		public virtual void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) { }
	}

	public class ModPlayer
	{
		public Player player;

		public virtual void PostUpdate() { }
		public virtual void OnInventoryReset(bool mediumcoreRespawn) { }
	}

	public class ModNet { }

	public class ModWorld
	{
		public ModBase modBase;

		public virtual void WorldGenModifyTaskList(List<WorldGenTask> list) { }
	}

	public abstract class WorldGenTask
	{
		public string name;

		protected WorldGenTask(string name)
		{
			this.name = name;
		}

		public abstract void Generate();
	}

	public static class ErrorHandling
	{
		public static readonly List<Exception> errors = new List<Exception>();

		public static void Handle(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine("error: " + e.Message);
		}
	}
}

namespace TAPI.UIKit
{
	// tAPI's interface kit: the mod's files import the namespace and use nothing from it.
	public static class UIKit { }
}
