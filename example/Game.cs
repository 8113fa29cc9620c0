// The host's part of starting the mod, as tAPI's game did it: loads stubs/SelriRix and stubs/ThoriumMod, then
// src/ (its folder and its compiled assembly), makes one player standing on the surface, and runs commands, one
// a line, printing what each one changed. Names without a colon mean "Thelastwar:".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Example
{
	/// <summary>
	/// Each command goes through Execute, which snapshots the world, runs Command and prints only
	/// the differences. The mods and Main are static, so every Game in a process shares them, and
	/// each new Game resets the world and the player.
	/// </summary>
	public class Game
	{
		readonly TextWriter output;

		public Game(TextWriter output)
		{
			this.output = output;
			// Mods.mods is static, so the mods load only for the first Game in a process and later
			// ones reuse them. The two stub folders are loaded with a null assembly, and src with
			// the assembly that holds MPlayer.
			if (Mods.mods.Count == 0)
			{
				string root = FindRoot();
				Mods.Load(Path.Combine(root, "stubs", "SelriRix"), null);
				Mods.Load(Path.Combine(root, "stubs", "ThoriumMod"), null);
				Mods.Load(Path.Combine(root, "src"), typeof(MPlayer).Assembly);
			}
			// NewPlayer places the player from Main.maxTilesX and Main.worldSurface, so the world
			// is cleared first.
			Main.ClearWorld();
			NewPlayer();
		}

		/// <summary>
		/// Reads the slot at Main.myPlayer on each use, so after NewPlayer replaces it, every later
		/// command sees the new character.
		/// </summary>
		public static Player Player { get { return Main.player[Main.myPlayer]; } }

		static string FindRoot()
		{
			// Walks up from the working directory and then from the application's base directory,
			// and returns the first folder that holds src/ModInfo.json. Run from
			// root/example/bin/Debug, that is root, three parents up.
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
					if (File.Exists(Path.Combine(dir.FullName, "src", "ModInfo.json")))
						return dir.FullName;
			throw new DirectoryNotFoundException("no src/ModInfo.json above " + Directory.GetCurrentDirectory());
		}

		public void Run(TextReader input)
		{
			foreach (Mod mod in Mods.mods)
				output.WriteLine("loaded {0} ({6}): {1} items, {2} projectiles, {3} NPCs, {4} buffs, {5} tiles", mod.InternalName,
					Mods.Count(mod, Mods.Items), Mods.Count(mod, Mods.Projectiles), Mods.Count(mod, Mods.NPCs), Mods.Count(mod, Mods.Buffs), Mods.Count(mod, Mods.Tiles), mod.displayName);
			string line;
			// Reads to the end of input. Each line is echoed with "> " before Execute prints its
			// changes, so the output pairs every command with its effects.
			while ((line = input.ReadLine()) != null)
			{
				output.WriteLine("> " + line);
				Execute(line);
			}
		}

		public void Execute(string line)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines, and lines whose first word starts with #, return before anything is
			// reset or printed.
			if (w.Length == 0 || w[0].StartsWith("#"))
				return;
			// These lists collect entries during a command and are emptied first, so only this
			// command's entries are shown. Dust.made and ammoUsed keep growing, so they are
			// snapshotted and the difference is printed instead.
			Projectile.newProjectiles.Clear();
			Main.sounds.Clear();
			Main.texts.Clear();
			Player.heals.Clear();
			int dust = Dust.made, ammo = Player.ammoUsed;
			double time = Main.time;
			// State is compared as formatted text, so a change shows only if it alters the
			// printout. For example, moveSpeed going from 1 to 1.001 prints "1" both times under
			// 0.## and is not reported.
			string stats = Stats(Player), buffs = Buffs(Player.buffType, Player.buffTime), at = Place(Player);
			// Keyed by the NPC or Item object itself, so a slot filled with a new object is
			// reported even when its line reads the same as before.
			Dictionary<object, string> before = Things().ToDictionary(t => t.Key, t => t.Value);
			try
			{
				Command(w);
			}
			catch (Exception e)
			{
				// A failing command prints only its message, and changes it made before throwing
				// are not reported. A missing argument, such as in "hit 0", ends here as an index
				// error.
				output.WriteLine("error: " + e.Message);
				return;
			}
			// newProjectiles also holds the projectiles spawned during any ticks the command ran.
			if (Projectile.newProjectiles.Count > 0)
				output.WriteLine("projectiles: {0} new ({1}), {2} live", Projectile.newProjectiles.Count, Counted(Projectile.newProjectiles.Select(p => p.name)), Main.projectile.Count(p => p.active));
			// Only new or changed lines print. NPCs and items that went inactive drop out of
			// Things, so they are not listed here.
			foreach (KeyValuePair<object, string> thing in Things())
				if (!before.ContainsKey(thing.Key) || before[thing.Key] != thing.Value)
					output.WriteLine(thing.Value);
			// NPCs that were active before the command and are inactive now are reported dead. An
			// NPC that was spawned and died within the same command was never in the snapshot, so
			// it gets no line.
			foreach (NPC npc in before.Keys.OfType<NPC>().Where(n => !n.active))
				output.WriteLine("npc #{0} {1}: dead", npc.whoAmI, npc.name);
			if (Stats(Player) != stats)
				output.WriteLine("player: " + Stats(Player));
			if (Buffs(Player.buffType, Player.buffTime) != buffs)
				output.WriteLine("buffs: " + Buffs(Player.buffType, Player.buffTime));
			if (Place(Player) != at)
				output.WriteLine("player at " + Place(Player));
			if (Player.heals.Count > 0)
				output.WriteLine("heals: " + string.Join(", ", Player.heals));
			if (Player.ammoUsed != ammo)
				output.WriteLine("ammo used: " + (Player.ammoUsed - ammo));
			if (Dust.made != dust)
				output.WriteLine("dust: {0} made", Dust.made - dust);
			// Lighting.lights is not cleared here, so lights are listed only when game time moved
			// during the command.
			if (Main.time != time && Lighting.lights.Count > 0)
				output.WriteLine("lights: {0} ({1})", Lighting.lights.Count, Counted(Lighting.lights.Select(l => new Color(l.Value).ToString())));
			if (Main.sounds.Count > 0)
				output.WriteLine("sounds: " + Counted(Main.sounds));
			foreach (string text in Main.texts)
				output.WriteLine("text: " + text);
		}

		/// <summary>
		/// w[0] picks the command and the arguments are read by position. A missing argument
		/// throws, and Execute reports it.
		/// </summary>
		void Command(string[] w)
		{
			switch (w[0])
			{
				case "recipes":
					foreach (Recipe r in Main.recipe)
						output.WriteLine("recipe: {0} from {1} at tile {2}", ItemText(r.createItem), string.Join(", ", r.requiredItem.Select(ItemText)), string.Join(", ", r.requiredTile));
					break;
				case "world":
					// Width and height are read only when both are given. "world w 500" has three
					// words, so it makes a 1000 x 1200 world and ignores 500.
					WorldGen.GenerateWorld(w[1], w.Length > 3 ? int.Parse(w[2]) : 1000, w.Length > 3 ? int.Parse(w[3]) : 1200);
					// Moves the player onto the new world's surface.
					Stand(Player);
					output.WriteLine("world {0}: {1} x {2}, surface at row {3}, hard mode {4}", Main.worldName, Main.maxTilesX, Main.maxTilesY, (int)Main.worldSurface, Main.hardMode ? "on" : "off");
					// Counts every active tile by name, most common first.
					output.WriteLine("tiles: " + Counted(Tiles().Select(t => Mods.Name(Mods.Tiles, t))));
					break;
				case "player":
					NewPlayer();
					output.WriteLine("new player: life {0}/{1}, mana {2}, inventory: {3}", Player.statLife, Player.statLifeMax, Player.statManaMax,
						string.Join(", ", Player.inventory.Select((item, slot) => item.type > 0 ? slot + " " + ItemText(item) : null).Where(s => s != null)));
					break;
				case "time":
					// Any word other than day or night throws, and Execute prints the usage text.
					Main.dayTime = w[1] == "day" ? true : w[1] == "night" ? false : throw new ArgumentException("time day|night");
					break;
				case "mouse":
					// Player.Update sets screenPosition to Center minus (960, 540) before
					// ItemCheck aims from screenPosition plus the mouse. These arguments are
					// therefore offsets from the player's center: "mouse 100 -50" aims right and
					// up.
					Main.mouseX = 960 + int.Parse(w[1]);
					Main.mouseY = 540 + int.Parse(w[2]);
					break;
				case "control":
					// Any word other than on turns the control off.
					Control(w[1], w[2] == "on");
					break;
				case "npc":
					// The forms are npc name, npc name life, npc name dx dy, and npc name dx dy
					// life. The offset needs both dx and dy and defaults to 40 px to the right.
					// Life is the last word when there are three words, or five or more, so "npc
					// Foo 10 0" sets an offset and keeps the default life.
					Vector2 offset = w.Length > 3 ? new Vector2(Number(w[2]), Number(w[3])) : new Vector2(40f, 0f);
					int? life = w.Length == 3 || w.Length > 4 ? int.Parse(w[w.Length - 1]) : (int?)null;
					NPC npc = Main.npc[NPC.NewNPC(0, 0, Find(Mods.NPCs, w[1]))];
					// The NPC is spawned at 0,0 and then moved so that its center sits at the
					// player's center plus the offset.
					npc.position = Player.Center + offset - new Vector2(npc.width, npc.height) / 2f;
					if (life.HasValue)
						npc.life = npc.lifeMax = life.Value;
					break;
				case "equip":
					// Takes the first empty slot among 3 to 7. When all five are full, FindIndex
					// gives -1 and Max turns it into 3, so slot 3 is overwritten.
					int slot = Math.Max(Array.FindIndex(Player.armor, 3, 5, a => a.type == 0), 3);
					Player.armor[slot] = new Item().SetDefaults(Find(Mods.Items, w[1]));
					output.WriteLine("accessory slot {0}: {1}", slot, Player.armor[slot].name);
					break;
				case "use":
					Use(w);
					break;
				case "drop":
					// Dropped 32 px ahead of the player's center in the facing direction, level
					// with the player's top.
					Item.NewItem((int)Player.Center.X + Player.direction * 32, (int)Player.position.Y, 0, 0, Find(Mods.Items, w[1]));
					break;
				case "proj":
					// The form is proj name [vx vy [damage [ai0 ai1]]]. Velocity defaults to (8,
					// 0), and damage and the two ai values are read only when the velocity is
					// given. The owner is this player.
					Projectile.NewProjectile(Player.Center.X, Player.Center.Y, w.Length > 3 ? Number(w[2]) : 8f, w.Length > 3 ? Number(w[3]) : 0f, Find(Mods.Projectiles, w[1]),
						w.Length > 4 ? int.Parse(w[4]) : 10, 0f, Main.myPlayer, w.Length > 6 ? Number(w[5]) : 0f, w.Length > 6 ? Number(w[6]) : 0f);
					break;
				case "buff":
					// Lasts 600 ticks unless a time is given.
					Player.AddBuff(Find(Mods.Buffs, w[1]), w.Length > 2 ? int.Parse(w[2]) : 600, true);
					break;
				case "npcbuff":
					// npcbuff takes an index into Main.npc, not a name.
					Main.npc[int.Parse(w[1])].AddBuff(Find(Mods.Buffs, w[2]), w.Length > 3 ? int.Parse(w[3]) : 600);
					break;
				case "hit":
					Main.npc[int.Parse(w[1])].StrikeNPC(int.Parse(w[2]), 0f, Player.direction);
					break;
				case "spawncheck":
					// The first word after the name that is not snow gives the number of tries, or
					// 100 if there is none. A snow word anywhere sets zoneSnow, which stays set
					// afterwards. CanSpawn is asked that many times, and the count of true answers
					// is printed.
					int type = Find(Mods.NPCs, w[1]), tries = w.Skip(2).Where(a => a != "snow").Select(int.Parse).DefaultIfEmpty(100).First();
					Player.zoneSnow = w.Contains("snow");
					int yes = Enumerable.Range(0, tries).Count(i => NPC.CanSpawn(type, Player));
					output.WriteLine("spawncheck {0}: yes {1} of {2}", Mods.Name(Mods.NPCs, type), yes, tries);
					break;
				case "tick":
					// tick n runs n updates, one by default; zero or less runs none.
					for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0; i--)
						Main.Update();
					break;
				case "anger":
					AngerS.Anger = Number(w[1]);
					break;
				case "show":
					Show();
					break;
				default:
					throw new ArgumentException("unknown command " + w[0]);
			}
		}

		// Holds the item and uses it once: a swing still going ends first, then the use starts in one tick.
		void Use(string[] w)
		{
			while (Player.itemAnimation > 0)
				Main.Update();
			int type = Find(Mods.Items, w[1]);
			Item item = Player.inventory[Player.selectedItem];
			// The held item is kept when it already has this type; otherwise the selected slot
			// gets a new one.
			if (item.type != type)
				item = Player.inventory[Player.selectedItem] = new Item().SetDefaults(type);
			// Damage and shoot are set on every use and default to 0. A plain "use name" therefore
			// deals no swing damage and shoots nothing, even if an earlier use set them.
			// shootSpeed is always 10.
			item.damage = w.Length > 2 ? int.Parse(w[2]) : 0;
			item.shoot = w.Length > 3 ? Find(Mods.Projectiles, w[3]) : 0;
			item.shootSpeed = 10f;
			// The control is held for exactly one Update, so a single use starts. Releasing it
			// lets the next Use begin a new swing after the loop above waits out the current one.
			Player.controlUseItem = true;
			Main.Update();
			Player.controlUseItem = false;
		}

		void Control(string name, bool on)
		{
			switch (name)
			{
				case "up": Player.controlUp = on; break;
				case "down": Player.controlDown = on; break;
				case "left": Player.controlLeft = on; break;
				case "right": Player.controlRight = on; break;
				case "jump": Player.controlJump = on; break;
				case "mouseleft": Main.mouseLeft = on; break;
				default: throw new ArgumentException("control up|down|left|right|jump|mouseleft on|off");
			}
		}

		// A new character: OnInventoryReset of the mod's players, standing on the surface.
		static void NewPlayer()
		{
			Player player = new Player();
			player.active = true;
			player.whoAmI = Main.myPlayer;
			Main.player[Main.myPlayer] = player;
			// The hooks run after the player is stored in Main.player, so the slot at
			// Main.myPlayer already holds this player while they run.
			foreach (ModPlayer m in player.modPlayers)
				m.OnInventoryReset(false);
			// Life and mana are filled after the hooks, so any maximum they changed is taken into
			// account.
			player.statLife = player.statLifeMax;
			player.statManaMax2 = player.statManaMax;
			Stand(player);
		}

		static void Stand(Player player)
		{
			// Centers the player on the world's width with its feet on the surface row. A
			// 1000-tile-wide world with the surface at row 300 puts it at (7990, 4758).
			player.position = new Vector2(Main.maxTilesX * 8f - player.width / 2, (float)Main.worldSurface * 16f - player.height);
			player.velocity = Vector2.Zero;
		}

		static int Find(int kind, string name)
		{
			int id;
			// A number is taken as the id itself, without checking that such an id exists.
			return int.TryParse(name, out id) ? id : Mods.Type(kind, name.Contains(":") ? name : "Thelastwar:" + name);
		}

		static float Number(string text)
		{
			// Uses the invariant culture, so "1.5" parses the same on any locale.
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		static IEnumerable<ushort> Tiles()
		{
			foreach (Tile tile in Main.tile)
				if (tile.active)
					yield return tile.type;
		}

		// The NPCs and world items, each with a line of its state.
		static IEnumerable<KeyValuePair<object, string>> Things()
		{
			// NPCs come before items. The buffs part is added only when Buffs returns text.
			foreach (NPC npc in Main.npc.Where(n => n.active))
				yield return new KeyValuePair<object, string>(npc, string.Format("npc #{0} {1}: life {2}/{3}, damage {4}, at {5}{6}", npc.whoAmI, npc.name, npc.life, npc.lifeMax, npc.damage, Place(npc),
					Buffs(npc.buffType, npc.buffTime) == "" ? "" : ", buffs " + Buffs(npc.buffType, npc.buffTime)));
			foreach (Item item in Main.item.Where(i => i.active))
				yield return new KeyValuePair<object, string>(item, string.Format("item #{0} {1} at {2}", item.whoAmI, item.name, Place(item)));
		}

		static string Stats(Player p)
		{
			// Uses the invariant culture and at most two decimals, so the text is the same on any
			// locale and tiny float differences do not count as a change.
			return string.Format(CultureInfo.InvariantCulture,
				"life {0}/{1} (max {2}), mana {3}, damage melee {4:0.##} magic {5:0.##} ranged {6:0.##} minion {7:0.##} arrow {8:0.##} bullet {9:0.##} rocket {10:0.##}, " +
				"speed move {11:0.##} melee {12:0.##} pick {13:0.##}, mana cost {14:0.##}, jump boost {15:0.##}{16}{17}{18}",
				p.statLife, p.statLifeMax2, p.statLifeMax, p.statManaMax2, p.meleeDamage, p.magicDamage, p.rangedDamage, p.minionDamage, p.arrowDamage, p.bulletDamage, p.rocketDamage,
				p.moveSpeed, p.meleeSpeed, p.pickSpeed, p.manaCost, p.jumpSpeedBoost, p.noFallDmg ? ", no fall damage" : "", p.ignoreWater ? ", ignores water" : "", p.dead ? ", dead" : "");
		}

		static string Buffs(int[] types, int[] times)
		{
			// Slots with type 0 are skipped, so a player or NPC with no buffs gives an empty
			// string.
			return string.Join(", ", types.Select((t, i) => t > 0 ? Mods.Name(Mods.Buffs, t) + " " + times[i] : null).Where(s => s != null));
		}

		static string Place(CodableEntity e)
		{
			// Rounded to one decimal, so a very small move can leave the place text unchanged.
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", e.position.X, e.position.Y);
		}

		static string ItemText(Item item)
		{
			return item.name + " x" + item.stack;
		}

		static string Counted(IEnumerable<string> names)
		{
			// Groups equal names and orders them by count, with ties keeping first-seen order: a,
			// b, a gives "a x2, b x1".
			return string.Join(", ", names.GroupBy(n => n).OrderByDescending(g => g.Count()).Select(g => g.Key + " x" + g.Count()));
		}

		void Show()
		{
			// Prints everything, whether or not it changed; only the first ten live projectiles
			// get their own line.
			output.WriteLine("time {0} ({1}), hard mode {2}", Main.time, Main.dayTime ? "day" : "night", Main.hardMode ? "on" : "off");
			output.WriteLine("player at {0}: {1}", Place(Player), Stats(Player));
			output.WriteLine("buffs: " + Buffs(Player.buffType, Player.buffTime));
			output.WriteLine("accessories: " + string.Join(", ", Player.armor.Where(a => a.type > 0).Select(a => a.name)));
			foreach (KeyValuePair<object, string> thing in Things())
				output.WriteLine(thing.Value);
			output.WriteLine("projectiles: {0} live ({1})", Main.projectile.Count(p => p.active), Counted(Main.projectile.Where(p => p.active).Select(p => p.name)));
			foreach (Projectile p in Main.projectile.Where(p => p.active).Take(10))
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "projectile #{0} {1} at {2} moving ({3:0.#}, {4:0.#})", p.whoAmI, p.name, Place(p), p.velocity.X, p.velocity.Y));
			output.WriteLine("dust: {0} made", Dust.made);
		}
	}
}
