using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Terraria;
using Thelastwar.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Thelastwar.Tests
{
	// Each test starts a fresh session of the example, which loads the mod as the host does.
	public abstract class ModTest
	{
		readonly StringWriter output = new StringWriter();
		readonly Game game;

		protected ModTest()
		{
			// Fixed seeds make random outcomes, such as spawn counts and ammo saving, repeat from
			// run to run.
			Main.rand = new Random(7);
			WorldGen.genRand = new Random(7);
			game = new Game(output);
		}

		protected static Player Player { get { return Game.Player; } }

		// Runs example commands and returns what they printed.
		protected string Run(params string[] lines)
		{
			// Clearing the buffer first makes Run return only what this call printed.
			output.GetStringBuilder().Clear();
			foreach (string line in lines)
				game.Execute(line);
			return output.ToString();
		}

		protected static IEnumerable<Projectile> Live(string name)
		{
			return Main.projectile.Where(p => p.active && p.name == "Thelastwar:" + name);
		}

		protected static int Spawned(string name)
		{
			// A bare name gets the "Thelastwar:" prefix. Vanilla ids must be passed with their own
			// prefix, as in "Vanilla:132".
			return Projectile.newProjectiles.Count(p => p.name == (name.Contains(":") ? name : "Thelastwar:" + name));
		}

		protected static int Yes(string spawncheck)
		{
			// Reads N from the "yes N of" line that spawncheck prints.
			return int.Parse(Regex.Match(spawncheck, @"yes (\d+) of").Groups[1].Value);
		}
	}
}
