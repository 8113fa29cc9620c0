/*
 * Builds a Game that writes to the console and runs it on console input.
 */
using System;

namespace Thelastwar.Example
{
	public static class Program
	{
		public static void Main()
		{
			new Game(Console.Out).Run(Console.In);
		}
	}
}
