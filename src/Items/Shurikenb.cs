/*
 * Firing replaces the default shot with three randomly scattered copies of the item's projectile
 * and heals the player by one twentieth of the weapon damage. Melee hits heal the owner by one
 * fifth of the damage dealt.
 */
using System;
using Terraria;
using Microsoft.Xna.Framework;
using TAPI;namespace Thelastwar.Items
{
	public class Shurikenb : ModItem
	{
		public override bool PreShoot(Player player, Vector2 ShootPos, Vector2 ShootVelocity, int projType, int Damage, float knockback)
		{
		    int numberProjectiles = 3;
            int rotation = 225;
            float SpreadA = 0.035f;
			Vector2 center = player.position + new Vector2(player.width, player.height) / 2f;
            Vector2 mouse = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float angle = (float) Math.Atan2((double) mouse.Y - center.Y, (double) mouse.X - center.X);
            Vector2 vector = new Vector2((float) Math.Cos(angle), (float) Math.Sin(angle));
			for (int i = 0; i < numberProjectiles; i++)
			{
				 // Next(-225, 270) gives -225 to 269, so each component shifts by -7.875 to 9.415
				 // before the x4 scaling below.
				 float SpeedX = ShootVelocity.X + Main.rand.Next(-rotation, rotation+45) * SpreadA;
				 float SpeedY = ShootVelocity.Y + Main.rand.Next(-rotation, rotation+45) * SpreadA;
				// These projectiles get a fixed damage of 75 rather than Damage.
				Projectile.NewProjectile(ShootPos.X, ShootPos.Y, SpeedX*4f, SpeedY*4f, projType, 75, knockback, Main.myPlayer, 0.0f, 0.0f);
			}
			// Integer division means Damage 60 heals 3, and anything under 20 heals 0.
			int heal = Damage / 20;
			player.statLife += heal;
            player.HealEffect(heal, true);
			return false;
		}
	    public override void DamageNPC(Player owner, NPC npc, int hitDir, ref int damage, ref float knockback, ref bool crit, ref float critMult) //平A伤害
	    {
	        // Because damage / 5 truncates, a 47-damage hit heals 9.
	        owner.statLife += damage / 5; 				
	        owner.HealEffect(damage / 5, true);
	    }

	}
	
}
