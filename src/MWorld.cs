/*
 * Adds a GenOres task, built with the ModBase that Mods.Load assigned, which GenerateWorld runs
 * after the vanilla terrain.
 */
using System.Collections.Generic;
using TAPI;

namespace Thelastwar
{
	public class MWorld : ModWorld
	{
		public override void WorldGenModifyTaskList(List<WorldGenTask> list)
		{
			list.Add(new GenOres(modBase));
		}
	}
}
