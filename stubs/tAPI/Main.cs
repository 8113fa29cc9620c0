// Stand-in for Terraria's game state, world and devices (tAPI era). The renderer and devices are not rebuilt:
// PlaySound, NewText, AddLight and SendData only keep a record of what they were asked.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TAPI;

namespace Terraria
{
	public static class Main
	{
		public static int myPlayer, netMode, mouseX, mouseY, maxTilesX, maxTilesY;
		public static bool dayTime, bloodMoon, mouseLeft, hardMode;
		public static double time, worldSurface;
		public static string worldName;
		public static Random rand = new Random();
		public static Vector2 screenPosition;
		public static Player[] player;
		public static NPC[] npc;
		public static Projectile[] projectile;
		public static Dust[] dust;
		public static Item[] item;
		public static Tile[,] tile;
		public static Texture2D[] projectileTexture = new Texture2D[0];
		public static readonly List<Recipe> recipe = new List<Recipe>();
		public static readonly List<string> sounds = new List<string>();
		public static readonly List<string> texts = new List<string>();

		static Main()
		{
			ClearWorld();
		}

		// A new session: empty entity slots (1000 projectiles and 200 NPCs, one spare each as in Terraria), no tiles yet
		// in a world of the default size, day, and nothing recorded.
		public static void ClearWorld()
		{
			player = Slots(256, () => new Player());
			npc = Slots(201, () => new NPC());
			projectile = Slots(1001, () => new Projectile());
			dust = Slots(6000, () => new Dust());
			item = Slots(401, () => new Item());
			tile = null;
			worldName = "";
			maxTilesX = 1000;
			maxTilesY = 1200;
			worldSurface = 360;
			time = 0;
			dayTime = true;
			hardMode = bloodMoon = mouseLeft = false;
			mouseX = 960;
			mouseY = 540;
			sounds.Clear();
			texts.Clear();
			Projectile.newProjectiles.Clear();
			Lighting.lights.Clear();
		}

		static T[] Slots<T>(int count, Func<T> make)
		{
			return Enumerable.Range(0, count).Select(i => make()).ToArray();
		}

		public static void NewText(string text, byte R = 255, byte G = 255, byte B = 255, bool force = false)
		{
			texts.Add(text);
		}

		public static void PlaySound(int type, int x = -1, int y = -1, int Style = 1)
		{
			sounds.Add(type + "/" + Style);
		}

		// One tick: players, NPCs, projectiles, then the items lying in the world.
		public static void Update()
		{
			Lighting.lights.Clear();
			time++;
			for (int i = 0; i < 255; i++)
				if (player[i].active)
					player[i].Update();
			for (int i = 0; i < 200; i++)
				if (npc[i].active)
					npc[i].Update();
			for (int i = 0; i < 1000; i++)
				if (projectile[i].active)
					projectile[i].Update();
			for (int i = 0; i < 400; i++)
				if (item[i].active)
					item[i].UpdateItem();
		}
	}

	public class Recipe
	{
		public static Recipe newRecipe = new Recipe();

		public Item createItem = new Item();
		public List<Item> requiredItem = new List<Item>();
		public List<int> requiredTile = new List<int>();

		public static void AddRecipe()
		{
			Main.recipe.Add(newRecipe);
			newRecipe = new Recipe();
		}
	}

	public static class Lighting
	{
		// The lights asked for in the current tick.
		public static readonly List<KeyValuePair<Vector2, Vector3>> lights = new List<KeyValuePair<Vector2, Vector3>>();

		public static void AddLight(Vector2 position, float R, float G, float B)
		{
			lights.Add(new KeyValuePair<Vector2, Vector3>(position, new Vector3(R, G, B)));
		}

		public static void AddLight(Vector2 position, Color color)
		{
			AddLight(position, color.R / 255f, color.G / 255f, color.B / 255f);
		}

		public static void AddLight(int i, int j, float R, float G, float B)
		{
			AddLight(new Vector2(i * 16, j * 16), R, G, B);
		}

		public static Color GetColor(int x, int y)
		{
			Vector3 sum = Vector3.Zero;
			foreach (KeyValuePair<Vector2, Vector3> light in lights)
				if ((int)(light.Key.X / 16f) == x && (int)(light.Key.Y / 16f) == y)
					sum += light.Value;
			return new Color(Vector3.Clamp(sum, Vector3.Zero, Vector3.One));
		}
	}

	public static class Collision
	{
		// Every tile that is there is solid; with no world laid, nothing is.
		public static bool Solid(int x, int y)
		{
			return Main.tile != null && x >= 0 && y >= 0 && x < Main.tile.GetLength(0) && y < Main.tile.GetLength(1) && Main.tile[x, y].active;
		}

		public static bool SolidCollision(Vector2 Position, int Width, int Height)
		{
			for (int x = (int)Math.Floor(Position.X / 16f); x <= (int)Math.Floor((Position.X + Width - 1) / 16f); x++)
				for (int y = (int)Math.Floor(Position.Y / 16f); y <= (int)Math.Floor((Position.Y + Height - 1) / 16f); y++)
					if (Solid(x, y))
						return true;
			return false;
		}

		// The velocity left after a move against the tiles: each blocked component is zero.
		public static Vector2 TileCollision(Vector2 Position, Vector2 Velocity, int Width, int Height)
		{
			Vector2 result = Velocity;
			if (SolidCollision(Position + new Vector2(Velocity.X, 0f), Width, Height))
				result.X = 0f;
			if (SolidCollision(Position + new Vector2(result.X, Velocity.Y), Width, Height))
				result.Y = 0f;
			return result;
		}

		public static bool CanHit(Vector2 Position1, int Width1, int Height1, Vector2 Position2, int Width2, int Height2)
		{
			Vector2 from = Position1 + new Vector2(Width1, Height1) / 2f, to = Position2 + new Vector2(Width2, Height2) / 2f;
			int steps = (int)(Vector2.Distance(from, to) / 8f) + 1;
			for (int i = 1; i < steps; i++)
			{
				Vector2 point = Vector2.Lerp(from, to, i / (float)steps);
				if (Solid((int)Math.Floor(point.X / 16f), (int)Math.Floor(point.Y / 16f)))
					return false;
			}
			return true;
		}

		// Only the sight of a hit: nothing to do without a renderer.
		public static void HitTiles(Vector2 Position, Vector2 Velocity, int Width, int Height) { }
	}

	public static class NetMessage
	{
		public static readonly List<int> sent = new List<int>();

		public static void SendData(int msgType, int remoteClient = -1, int ignoreClient = -1, string text = "", int number = 0, float number2 = 0f, float number3 = 0f, float number4 = 0f, int number5 = 0)
		{
			sent.Add(msgType);
		}
	}

	public static class WorldGen
	{
		public static Random genRand = new Random();

		// A vein of ore that thins as it wanders, placed over the tiles that are there, inside the world.
		public static void OreRunner(int i, int j, double strength, int steps, ushort type)
		{
			double x = i, y = j;
			for (int step = steps; step > 0; step--)
			{
				double radius = strength * step / steps / 2;
				for (int tx = (int)(x - radius); tx <= (int)(x + radius); tx++)
					for (int ty = (int)(y - radius); ty <= (int)(y + radius); ty++)
						if (Math.Abs(tx - x) + Math.Abs(ty - y) <= radius && Collision.Solid(tx, ty))
							Main.tile[tx, ty].type = type;
				x += genRand.Next(-1, 2);
				y += genRand.Next(-1, 2);
			}
		}

		// The plain world: air above the surface, grass and dirt, stone below, a snow patch, a jungle patch, vanilla
		// ore deep down, its veins started 10 tiles inside the edges as Terraria keeps a border; then every world-gen
		// task that the mods' ModWorlds hand in.
		public static void GenerateWorld(string name, int width, int height)
		{
			Main.worldName = name;
			Main.maxTilesX = width;
			Main.maxTilesY = height;
			Main.worldSurface = height * 0.3;
			Main.hardMode = false;
			Main.tile = new Tile[width, height];
			int surface = (int)Main.worldSurface, rock = surface + 30;
			for (int x = 0; x < width; x++)
			{
				bool snow = x >= width * 0.15 && x < width * 0.25, jungle = x >= width * 0.7 && x < width * 0.8;
				for (int y = surface; y < height; y++)
				{
					Main.tile[x, y].active = true;
					if (jungle && y < rock * 2)
						Main.tile[x, y].type = (ushort)(y == surface ? 60 : 59);
					else if (snow && y < rock)
						Main.tile[x, y].type = 147;
					else
						Main.tile[x, y].type = (ushort)(y == surface ? 2 : y < rock ? 0 : 1);
					if (y > surface)
						Main.tile[x, y].wall = (byte)(jungle ? 15 : y < rock ? 2 : 0);
				}
			}
			for (int k = 0; k < width / 10; k++)
				OreRunner(genRand.Next(10, width - 10), genRand.Next(height / 2, height - 10), genRand.Next(3, 7), genRand.Next(3, 7), (ushort)genRand.Next(6, 10));
			List<WorldGenTask> tasks = new List<WorldGenTask>();
			foreach (ModWorld world in Mods.worlds)
				world.WorldGenModifyTaskList(tasks);
			foreach (WorldGenTask task in tasks)
				task.Generate();
		}
	}
}

namespace Terraria.ID
{
	public static class ProjectileID
	{
		public const short MolotovFire = 326;
	}
}
