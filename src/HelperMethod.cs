/*
 * Static helpers for a Terraria mod: integer distances and radius tests, points on a ring, tile
 * rectangles around a point, nearest-target scans over Main.npc and Main.projectile, and minion
 * and buff upkeep. The search methods build on JDistance and CDistance, so all their comparisons
 * use truncated integer distances. The minion methods read and change the global Main.projectile
 * and Main.player state. ProjectileExtension keeps a per-projectile value in a weak table, which
 * ReturnRoute reads each time it is called.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TAPI;
using Terraria;

namespace Thelastwar
{
	public class Calculation
	{
		/// <summary>
		/// 获取两坐标之间的距离
		/// </summary>
		/// <param name="lpc">坐标1</param>
		/// <param name="dc">坐标2</param>
		public static int CDistance(Vector2 lpc, Vector2 dc)
		{
			// Euclidean distance truncated toward zero, e.g. (0,0) to (3,4) gives 5 and (0,0) to
			// (1,1) gives 1.
			return (int)Math.Sqrt(Math.Pow(dc.X - lpc.X, 2) + Math.Pow(dc.Y - lpc.Y, 2));
		}

		/// <summary>
		/// 判断某单位坐标是否在另一单位坐标周围半径内
		/// </summary>
		/// <param name="lpc">本坐标</param>
		/// <param name="dc">目标坐标</param>
		/// <param name="D2">半径</param>
		public static bool JDistance(Vector2 lpc, Vector2 dc, int D2)
		{
			int dx = CDistance(lpc, dc);
			// The test is inclusive, and because of truncation a true distance of 10.9 still
			// passes a radius of 10.
			if (dx > D2)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 获取单位的击剑克制性
		/// </summary>
		/// <param name="npc">单位</param>
		public static int CSword(NPC npc)
		{
			// Integer math floors the average before multiplying, e.g. damage 5 and defense 2 give
			// 3 * lifeMax; products past the int range wrap.
			return (npc.damage + npc.defense) / 2 * npc.lifeMax;
		}

		/// <summary>
		/// 获取环形坐标列表(注意Additives的间距)
		/// </summary>
		/// <param name="lpc">坐标</param>
		/// <param name="Nums">坐标数量</param>
		/// <param name="Distance">距离坐标的距离</param>
		/// <param name="Deflection">当前偏移角度</param>
		public static Vector2[] CRingPosition(Vector2 lpc, int Nums, float Distance, float Deflection = 0)
		{
			// Nums of zero gives an empty array, and a negative Nums throws when the array is
			// created.
			Vector2[] RingList = new Vector2[Nums];
			for (int i = 0; i < Nums; i++)
			{
				// Points are 2π/Nums radians apart starting at Deflection; with (sin, -cos) and Y
				// pointing down, angle 0 lies straight above lpc and the points go clockwise, so
				// Nums 4 gives up, right, down, left.
				float angle = Deflection + i * ((float)Math.PI / Nums * 2);
				RingList[i] = lpc + new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * Distance;
			}
			return RingList;
		}

		/// <summary>
		/// 获取矩阵坐标
		/// </summary>
		/// <param name="player">单位</param>
		/// <param name="X">x轴所占图格</param>
		/// <param name="Y">y轴所占图格</param>
		/// <param name="tileID">图格类型</param>
		public static Vector2[] TileRectangular(Player player, int X, int Y, ushort? tileID = null)
		{
			// Uses the center of the player's hitbox.
			Vector2 lpc = player.position + new Vector2(player.width, player.height) / 2;
			return TileRectangular(lpc, X, Y, tileID);
		}

		/// <summary>
		/// 获取矩阵坐标
		/// </summary>
		/// <param name="oc">坐标</param>
		/// <param name="X">x轴所占图格</param>
		/// <param name="Y">y轴所占图格</param>
		/// <param name="tileID">图格类型</param>
		public static Vector2[] TileRectangular(Vector2 oc, int X, int Y, ushort? tileID = null)
		{
			//图格个数
			int num = 0;
			// 结果列表
			Vector2[] tileRectList = new Vector2[X * Y];
			// 中心坐标(图格)
			Vector2 centerpos = new Vector2((int)oc.X / 16, (int)oc.Y / 16);
			// Pixels become tile indices by dividing by 16; offsets run from +X/2 downward, so X=3
			// gives +1,0,-1 and X=4 gives +2..-1, one column off center; columns are the outer
			// loop.
			for (int ix = 0; ix < X; ix++)
			{
				for (int iy = 0; iy < Y; iy++)
				{
					tileRectList[num] = new Vector2(centerpos.X + X / 2 - ix, centerpos.Y + Y / 2 - iy);
					num++;
				}
			}
			// Without tileID only coordinates come back; otherwise every covered tile's type is
			// set before the same array is returned.
			if (tileID == null)
			{
				return tileRectList;
			}
			for (int i = 0; i < tileRectList.Length; i++)
			{
				Main.tile[(int)tileRectList[i].X, (int)tileRectList[i].Y].type = tileID.Value;
			}
			return tileRectList;
		}

		/// <summary>
		/// 寻找最近的NPC
		/// </summary>
		/// <param name="lpc">自身</param>
		/// <param name="D">探测范围</param>
		public static NPC SearchRecentlyNPC(Vector2 lpc, int D)
		{
			NPC tempnpc = null;
			// Candidates must be in range, active, not friendly, damageable and have lifeMax above
			// 5; null is returned if none qualify, and the strict < keeps the lower slot when
			// integer distances tie.
			foreach (NPC npc in Main.npc)
			{
				Vector2 dc = npc.position + new Vector2(npc.width, npc.height) / 2;
				if (JDistance(lpc, dc, D) && npc.active && !npc.friendly && !npc.dontTakeDamage && npc.lifeMax > 5)
				{
					if (tempnpc == null)
					{
						tempnpc = npc;
					}
					else
					{
						Vector2 dc2 = tempnpc.position + new Vector2(tempnpc.width, tempnpc.height) / 2;
						if (CDistance(lpc, dc) < CDistance(lpc, dc2))
						{
							tempnpc = npc;
						}
					}
				}
			}
			return tempnpc;
		}

		/// <summary>
		/// 寻找最近的NPC
		/// </summary>
		/// <param name="myNpc">自身</param>
		/// <param name="D">探测范围</param>
		public static NPC SearchRecentlyNPC(NPC myNpc, int D)
		{
			NPC tempnpc = null;

			Vector2 mmylpc = myNpc.position + new Vector2(myNpc.width, myNpc.height) / 2;
			foreach (NPC npc in Main.npc)
			{
				Vector2 dc = npc.position + new Vector2(npc.width, npc.height) / 2;
				// Same scan, measured from myNpc's hitbox center and skipping myNpc itself.
				if (JDistance(mmylpc, dc, D) && npc.active && !npc.friendly && !npc.dontTakeDamage && npc.lifeMax > 5 && npc != myNpc)
				{
					if (tempnpc == null)
					{
						tempnpc = npc;
					}
					else
					{
						Vector2 dc2 = tempnpc.position + new Vector2(tempnpc.width, tempnpc.height) / 2;
						if (CDistance(mmylpc, dc) < CDistance(mmylpc, dc2))
						{
							tempnpc = npc;
						}
					}
				}
			}
			return tempnpc;
		}

		/// <summary>
		/// 寻探测范围内的弹幕
		/// </summary>
		/// <param name="lpc">坐标</param>
		/// <param name="D">探测范围</param>
		public static Projectile SearchRecentlyProject(Vector2 lpc, int D)
		{
			// A blank Projectile stands for "none yet", tested by position Vector2.Zero, so the
			// result is never null and is that blank object when nothing is in range; a match
			// sitting exactly at (0,0) is replaced by the next match.
			Projectile tempproject = new Projectile();
			foreach (Projectile npc in Main.projectile)
			{
				Vector2 dc = npc.position + new Vector2(npc.width, npc.height) / 2;
				if (JDistance(lpc, dc, D) && npc.active)
				{
					if (tempproject.position == Vector2.Zero)
					{
						tempproject = npc;
					}
					else
					{
						Vector2 dc2 = tempproject.position + new Vector2(tempproject.width, tempproject.height) / 2;
						if (CDistance(lpc, dc) < CDistance(lpc, dc2))
						{
							tempproject = npc;
						}
					}
				}
			}
			return tempproject;
		}

		public static string GetWorldSuffix(string name)
		{
			// Takes the text after the last '/'; a name without '/' comes back whole, and a
			// trailing '/' gives an empty result.
			string[] namer = name.Split('/');
			return namer[namer.Length - 1];
		}
	}

	public class Minion
	{
		public static void SummonItem(Player player)
		{
			// Acts only on a fresh use press: it returns when frozen, blocked, mid-animation, or
			// when the button was not released since the last use.
			if (player.frozen)
			{
				return;
			}
			if (player.pulley || player.noItems || player.silence || !player.controlUseItem || player.itemAnimation != 0 || !player.releaseUseItem)
			{
				return;
			}
			List<int> Mminion = new List<int>();
			float totalSlots = 0;
			// 获取范围内召唤杖召唤物数量
			for (int l = 0; l < 1000; l++)
			{
				if (Main.projectile[l].active)
				{
					if (Main.projectile[l].owner == player.whoAmI && Main.projectile[l].minion)
					{
						// Builds the owner's minion indices sorted by ascending minionSlots,
						// inserting before the first larger one; equal slots keep scan order, and
						// an index that was not inserted is appended.
						for (int n2 = 0; n2 < Mminion.Count; n2++)
						{
							if (Main.projectile[Mminion[n2]].minionSlots > Main.projectile[l].minionSlots)
							{
								Mminion.Insert(n2, l);
								break;
							}
						}
						if (!Mminion.Contains(l))
						{
							Mminion.Add(l);
						}

						totalSlots += Main.projectile[l].minionSlots;
					}
				}
			}
			// Frees room for one more slot, killing the smallest minions first until the slots
			// still used fit within maxMinions - 1; this method only frees room and spawns
			// nothing.
			float slotsNeeded = 1f;
			float freedSlots = 0;
			int returnID = 388;
			// 已/将召唤数量 大于 当玩家随从数量 召唤物数量
			for (int i = 0; i < Mminion.Count; i++)
			{
				if (totalSlots - freedSlots <= player.maxMinions - slotsNeeded)
				{
					break;
				}
				int projType = Main.projectile[Mminion[i]].type;
				// Minions of type returnID are skipped; killing a 387 while returnID is 388 swaps
				// it to 387, so later 387s are spared and 388s become eligible.
				if (projType == returnID)
				{
					continue;
				}
				freedSlots += Main.projectile[Mminion[i]].minionSlots;
				if (projType == 388 && returnID == 387)
				{
					returnID = 388;
				}
				if (projType == 387 && returnID == 388)
				{
					returnID = 387;
				}
				Main.projectile[Mminion[i]].Kill();
			}
			Mminion.Clear();
		}

		/// <summary>
		/// 召唤物摧毁处理
		/// </summary>
		/// <param name="projectile">弹幕</param>
		/// <param name="buffType">BUFF类型</param>
		public static void SummonProjectile(Projectile projectile, string buffType)
		{
			Player player = Main.player[projectile.owner];
			// Kills the minion if its owner is missing, inactive or dead; the buff check runs only
			// on the owner's own client, where a missing buff also kills it.
			if (player == null || !player.active || player.dead)
			{
				projectile.Kill();
				return;
			}
			if (Main.myPlayer == player.whoAmI)
			{
				if (player.HasBuff(buffType) == -1)
				{
					projectile.Kill();
					return;
				}
			}
		}

		/// <summary>
		/// 召唤物BUFF处理
		/// </summary>
		/// <param name="player">单位</param>
		/// <param name="projType">弹幕类型</param>
		/// <param name="buffType">BUFF类型</param>
		public static void SummonBuff(Player player, string projType, string buffType)
		{
			bool active = false;
			// Looks for any active projectile of the named type owned by this player.
			for (int i = 0; i < 1000; ++i)
			{
				if (Main.projectile[i].active && Main.projectile[i].owner == player.whoAmI && Main.projectile[i].type == ProjDef.byName[projType].type)
				{
					active = true;
					break;
				}
			}
			// 获取静态参数
			MPlayer modPlayer = player.GetSubClass<MPlayer>();
			// 检测召唤物存活
			if (active)
			{
				// 标记召唤物存活
				modPlayer.ModMinion = true;
			}
			// Finds the first buff slot holding the buff; if there is none, it returns without
			// touching any buffs.
			int num = BuffDef.byName[buffType];
			// 确认buff所在的头槽地址
			int buffindex = -1;
			for (int i = 0; i < player.maxBuffs; i++)
			{
				if (player.buffType[i] == num)
				{
					buffindex = i;
					break;
				}
			}
			if (buffindex < 0)
			{
				return;
			}
			// 验证召唤物是否活体
			if (!modPlayer.ModMinion)
			{
				// ModMinion is only ever set to true here and never cleared, so removing the buff
				// depends on the value it already had.
				player.DelBuff(buffindex);
			}
			else
			{
				player.buffTime[buffindex] = 18000;
			}
		}
	}

	/// <summary>
	/// 弹幕拓展
	/// </summary>
	public class ProjectileExtension
	{
		/// <summary>
		/// Stores a boxed int per projectile; an entry goes away when its projectile is collected.
		/// </summary>
		private static ConditionalWeakTable<Projectile, object> maxTimeLeft = new ConditionalWeakTable<Projectile, object>();

		/// <summary>
		/// 获取弹幕最大生存时间
		/// </summary>
		/// <param name="projectile">弹幕</param>
		public static int timeLeftMax(Projectile projectile)
		{
			// The first call records timeLeft + 1 and later calls return that fixed value, e.g. a
			// first call at timeLeft 299 fixes the maximum at 300.
			return (int)maxTimeLeft.GetValue(projectile, p => p.timeLeft + 1);
		}

		public static void ReturnRoute(Projectile projectile)
		{
			// Reverses velocity on the single tick where timeLeft equals half the recorded maximum
			// (integer division), e.g. 300 or 301 both flip at 150; a call that skips that tick
			// never flips.
			if (projectile.timeLeft == timeLeftMax(projectile) / 2)
			{
				projectile.velocity.X = -projectile.velocity.X;
				projectile.velocity.Y = -projectile.velocity.Y;
			}
		}
	}

	/// <summary>
	/// Pairs an int with a string, both set by the constructor.
	/// </summary>
	public class risg
	{
		public int mumInt { get; set; }

		public string mumString { get; set; }

		public risg(int inmumInt, string inmumString)
		{
			mumInt = inmumInt;
			mumString = inmumString;
		}
	}
}
