// Stand-in for tAPI's loader: reads a mod folder (ModInfo.json, definition files) and the mod's compiled
// assembly, gives every piece of content a type id after the vanilla ones, and makes the mod's hook classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Terraria;
using Terraria.ID;

namespace TAPI
{
	public class ContentDef
	{
		public int type;
		public string name;
		public Type modType;
		// The content's definition file, where it has one.
		public JsonElement values;
	}

	public class ProjDef : ContentDef
	{
		public static readonly Dictionary<string, ProjDef> byName = new Dictionary<string, ProjDef>();
	}

	public static class BuffDef
	{
		public static readonly Dictionary<string, int> byName = new Dictionary<string, int>();
	}

	public static class TileDef
	{
		public static readonly Dictionary<string, ushort> byName = new Dictionary<string, ushort>();
	}

	public static class Mods
	{
		public const int Items = 0, Projectiles = 1, NPCs = 2, Buffs = 3, Tiles = 4;
		public static readonly string[] kinds = { "Items", "Projectiles", "NPCs", "Buffs", "Tiles" };
		// Terraria 1.2.4's own counts of items, projectiles, NPCs, buffs and tiles: mod ids come after them.
		static readonly int[] next = { 2749, 651, 379, 141, 340 };
		static readonly Dictionary<string, ContentDef>[] byName = kinds.Select(k => new Dictionary<string, ContentDef>()).ToArray();
		static readonly Dictionary<int, ContentDef>[] byType = kinds.Select(k => new Dictionary<int, ContentDef>()).ToArray();
		static readonly List<Type>[] globals = kinds.Select(k => new List<Type>()).ToArray();
		static readonly Dictionary<int, ModBuff> buffs = new Dictionary<int, ModBuff>();
		static readonly List<Type> players = new List<Type>();
		public static readonly List<Mod> mods = new List<Mod>();
		public static readonly List<ModWorld> worlds = new List<ModWorld>();

		static Mods()
		{
			Register(Projectiles, Def(Projectiles, "Vanilla:Molotov Fire", null), ProjectileID.MolotovFire);
		}

		public static int Count(Mod mod, int kind)
		{
			return byName[kind].Keys.Count(name => name.StartsWith(mod.InternalName + ":"));
		}

		// The type id of a name; a name that no mod defines throws KeyNotFoundException, as in tAPI.
		public static int Type(int kind, string name)
		{
			return byName[kind][name].type;
		}

		public static string Name(int kind, int type)
		{
			ContentDef def;
			return byType[kind].TryGetValue(type, out def) ? def.name : "Vanilla:" + type;
		}

		// A value from the content's definition file, or the plain one where the file doesn't give it.
		public static T Value<T>(int kind, int type, string key, T plain)
		{
			ContentDef def;
			JsonElement value;
			return byType[kind].TryGetValue(type, out def) && def.values.ValueKind == JsonValueKind.Object && def.values.TryGetProperty(key, out value) ? value.Deserialize<T>() : plain;
		}

		public static ModBuff Buff(int type)
		{
			ModBuff buff;
			return buffs.TryGetValue(type, out buff) ? buff : null;
		}

		// A fresh instance of the content's own class, then of each global class of its kind, bound to the entity.
		public static List<T> Instances<T>(int kind, int type, Action<T> bind)
		{
			List<Type> classes = new List<Type>();
			ContentDef def;
			if (byType[kind].TryGetValue(type, out def) && def.modType != null)
				classes.Add(def.modType);
			classes.AddRange(globals[kind]);
			return Make(classes, bind);
		}

		public static List<ModPlayer> PlayerHooks(Player player)
		{
			return Make<ModPlayer>(players, m => m.player = player);
		}

		static List<T> Make<T>(IEnumerable<Type> classes, Action<T> bind)
		{
			List<T> made = classes.Select(c => (T)Activator.CreateInstance(c)).ToList();
			made.ForEach(bind);
			return made;
		}

		public static Mod Load(string folder, Assembly assembly)
		{
			JsonElement info = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "ModInfo.json"))).RootElement;
			Mod mod = new Mod();
			mod.InternalName = info.GetProperty("internalName").GetString();
			mod.displayName = info.GetProperty("displayName").GetString();
			List<Tuple<int, ContentDef>> content = new List<Tuple<int, ContentDef>>();
			Type[] classes = assembly == null ? new Type[0] : assembly.GetTypes().Where(t => !t.IsAbstract).ToArray();
			Type[] bases = { typeof(ModItem), typeof(ModProjectile), typeof(ModNPC), typeof(ModBuff) };
			foreach (Type t in classes)
			{
				int kind = Array.FindIndex(bases, b => t.IsSubclassOf(b));
				if (kind < 0)
					continue;
				if (t.IsDefined(typeof(GlobalModAttribute), false))
					globals[kind].Add(t);
				else
					content.Add(Tuple.Create(kind, Def(kind, mod.InternalName + ":" + t.Name, t)));
			}
			for (int kind = 0; kind < kinds.Length; kind++)
			{
				string dir = Path.Combine(folder, kinds[kind]);
				if (!Directory.Exists(dir))
					continue;
				foreach (string file in Directory.GetFiles(dir, "*.json"))
				{
					// named like a class's content, the file is that content's definition; else it is content of its own
					string name = mod.InternalName + ":" + Path.GetFileNameWithoutExtension(file);
					Tuple<int, ContentDef> own = content.Find(c => c.Item1 == kind && c.Item2.name == name) ?? Tuple.Create(kind, Def(kind, name, null));
					own.Item2.values = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
					if (own.Item2.modType == null)
						content.Add(own);
				}
			}
			foreach (Tuple<int, ContentDef> c in content.OrderBy(c => c.Item1).ThenBy(c => c.Item2.name, StringComparer.Ordinal))
				Register(c.Item1, c.Item2, next[c.Item1]++);
			players.AddRange(classes.Where(t => t.IsSubclassOf(typeof(ModPlayer))));
			Type baseType = classes.FirstOrDefault(t => t.IsSubclassOf(typeof(ModBase)));
			mod.modBase = baseType == null ? new ModBase() : (ModBase)Activator.CreateInstance(baseType);
			mod.modBase.mod = mod;
			foreach (Type t in classes.Where(t => t.IsSubclassOf(typeof(ModWorld))))
			{
				ModWorld world = (ModWorld)Activator.CreateInstance(t);
				world.modBase = mod.modBase;
				worlds.Add(world);
			}
			mods.Add(mod);
			Main.projectileTexture = new Microsoft.Xna.Framework.Graphics.Texture2D[next[Projectiles]];
			mod.modBase.OnLoad();
			return mod;
		}

		static ContentDef Def(int kind, string name, Type modType)
		{
			ContentDef def = kind == Projectiles ? new ProjDef() : new ContentDef();
			def.name = name;
			def.modType = modType;
			return def;
		}

		static void Register(int kind, ContentDef def, int type)
		{
			def.type = type;
			byName[kind][def.name] = def;
			byType[kind][type] = def;
			if (kind == Projectiles)
				ProjDef.byName[def.name] = (ProjDef)def;
			if (kind == Buffs)
			{
				BuffDef.byName[def.name] = type;
				buffs[type] = def.modType == null ? null : (ModBuff)Activator.CreateInstance(def.modType);
			}
			if (kind == Tiles)
				TileDef.byName[def.name] = (ushort)type;
		}
	}
}
