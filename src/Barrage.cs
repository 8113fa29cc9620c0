using System;
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar
{
	/// <summary>
	/// 弹幕阵型
	/// </summary>
	public class Barrage
	{
		/// <summary>
		/// 扇形散射：从起点射向目标的一束弹幕(NPC的弹幕)，返回它们在Main.projectile中的下标
		/// </summary>
		/// <param name="origin">起点</param>
		/// <param name="target">目标</param>
		/// <param name="degrees">相邻弹幕的夹角(度)</param>
		/// <param name="type">弹幕类型</param>
		/// <param name="damage">伤害</param>
		/// <param name="speed">速度</param>
		/// <param name="number">弹幕数量</param>
		/// <param name="knockBack">击退</param>
		public static int[] Sector(Vector2 origin, Vector2 target, int degrees, string type, int damage, int speed, int number, int knockBack)
		{
			int[] shots = new int[number];
			float toTarget = (float)Math.Atan2(target.Y - origin.Y, target.X - origin.X);
			for (int i = 0; i < number; i++)
			{
				float angle = toTarget + MathHelper.ToRadians(degrees * (i - (number - 1) / 2f));
				shots[i] = Projectile.NewProjectile(origin.X, origin.Y, (float)Math.Cos(angle) * speed, (float)Math.Sin(angle) * speed, type, damage, knockBack, 255);
			}
			return shots;
		}

		/// <summary>
		/// 环形弹幕：围绕中心均匀分布、向外飞出的一圈弹幕(玩家的弹幕)，返回它们在Main.projectile中的下标
		/// </summary>
		/// <param name="position">中心</param>
		/// <param name="number">弹幕数量</param>
		/// <param name="type">弹幕类型</param>
		/// <param name="damage">伤害</param>
		/// <param name="distance">出生点距中心的距离</param>
		/// <param name="speed">速度</param>
		/// <param name="deflection">偏移角度</param>
		public static int[] Polygon(Vector2 position, int number, string type, int damage, float distance, float speed, float deflection)
		{
			Vector2[] places = Calculation.CRingPosition(position, number, distance, deflection);
			Vector2[] velocities = Calculation.CRingPosition(Vector2.Zero, number, speed, deflection);
			int[] shots = new int[number];
			for (int i = 0; i < number; i++)
			{
				shots[i] = Projectile.NewProjectile(places[i].X, places[i].Y, velocities[i].X, velocities[i].Y, type, damage, 0f, Main.myPlayer);
			}
			return shots;
		}
	}

	/// <summary>
	/// 怒气值(0-100)
	/// </summary>
	public class AngerS
	{
		public static float Anger = 50f;
	}

	public class MNPC
	{
		/// <summary>
		/// 玩家是否在地表线以上
		/// </summary>
		public static bool oSurface
		{
			get { return Main.player[Main.myPlayer].position.Y / 16f < Main.worldSurface; }
		}
	}
}
