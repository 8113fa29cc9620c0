/*
 * While equipped, the item adds larger stat bonuses, fires projectiles while moving left or right,
 * spawns dust, and keeps type 221 projectiles topped up, steering tracked ones toward six points
 * on a 100-pixel ring around the player. It also reshapes vertical movement from input and cycles
 * counter a up toward 50 and back to 0. The value a has after one call scales the sideways shots
 * and gates the extra spawns in the next call. Tracked projectile references and counters are
 * instance fields, so they carry over between updates.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Thelastwar
{
    public class Wings3 : ModItem
    {
        /// <summary>
        /// a rises by 0.5 per update below 25 and by 1 from 25 up, then falls back the same way
        /// while b is 1.
        /// </summary>
        float a = 0f;
        float b = 0f;
        float c = 0f;

        private int timer = 0;
        private float r = 0f;
        private float rv = 0f;
        private float ra = 0.001f;
        /// <summary>
        /// Holds up to six tracked projectiles, indexed by the ring slot each one is steered to.
        /// </summary>
        private Projectile[] rPetals = new Projectile[6];
        private int rPetalNum = 0;
        private float Deflection = 0f;

        public override void Effects(Player player)
        {
            // Flat additions each call: +1 to each damage multiplier, -0.75 to mana cost and +4.75
            // to move speed.
            player.magicDamage +=1f;//魔法增伤
            player.meleeDamage +=1f;//近战增伤
            player.rangedDamage +=1f;//远程增伤
            player.minionDamage +=1f;//仆从增伤
            player.manaCost -= 0.75f;//魔法消耗减少
            player.moveSpeed += 4.75f;//速度
            player.ignoreWater = true;//忽略水的影响
            player.noFallDmg = true;//不会摔伤

            Vector2 C = player.position + new Vector2(player.width, player.height) / 2 + player.velocity;
            Vector2 mP = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float tT = (float)Math.Atan2(mP.Y - C.Y, mP.X - C.X);
            Vector2 dir = new Vector2((float)Math.Cos(tT), (float)Math.Sin(tT));

            if (player.controlLeft && player.whoAmI == Main.myPlayer)
            {
                // Velocity is the player's velocity times a, so these shots are still when the
                // player is, and the second copy mirrors X; velocity (4, 0) with a of 10 gives
                // (40, 0) and (-40, 0).
                Projectile.NewProjectile(C.X, C.Y, player.velocity.X * a, player.velocity.Y * a, "Thelastwar:Projectile10", 750, 5.0f, player.whoAmI);
                
                Projectile.NewProjectile(C.X, C.Y, player.velocity.X * -a, player.velocity.Y * a, "Thelastwar:Projectile10", 750, 5.0f, player.whoAmI);
                
            }
            // This block is independent of the left one, so holding both directions fires four
            // shots.
            if (player.controlRight && player.whoAmI == Main.myPlayer)
            {
                Projectile.NewProjectile(C.X, C.Y, player.velocity.X * a, player.velocity.Y * a, "Thelastwar:Projectile10", 750, 5.0f, player.whoAmI);

                Projectile.NewProjectile(C.X, C.Y, player.velocity.X * -a, player.velocity.Y * a, "Thelastwar:Projectile10", 750, 5.0f, player.whoAmI);
            }

            // One dust per update over the whole hitbox, with random speed from -5 to 4 on each
            // axis.
            int dust = Dust.NewDust(new Vector2(player.position.X, player.position.Y), player.width, player.height, 74,
            Main.rand.Next(-5, 5), Main.rand.Next(-5, 5), 0, Color.White, 1.5f);

            // Runs only on even whole ticks, and only for the local player.
            if ((int)Main.time % 2 < 1 && player.whoAmI == Main.myPlayer)
            {
                foreach (Projectile proj in Main.projectile) if (proj.type == 221 && proj.friendly && proj.active && proj.owner == player.whoAmI)
                {
                    rPetalNum++;
                    // The count is raised before storing, so the first match fills slot 1 and the
                    // sixth fills slot 0; more than six overwrite earlier slots.
                    rPetals[rPetalNum % 6] = proj;
                }
                // Only the first true branch runs, and every branch spawns type 221 with damage
                // 100 and timeLeft 60000, so fewer than four found tops up to six (3 found adds
                // 3), while four or more adds none.
                if (rPetalNum < 1) for (int i = 0; i < 6 - rPetalNum; i++)
                {
                    int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                        221, 100, 5, Main.myPlayer);
                    Main.projectile[R].timeLeft = 60000;
                }

                else if (rPetalNum < 2) for (int i = 0; i < 6 - rPetalNum; i++)
                {
                    int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                        221, 100, 5, Main.myPlayer);
                    Main.projectile[R].timeLeft = 60000;
                }

                else if (rPetalNum < 3) for (int i = 0; i < 6 - rPetalNum; i++)
                {
                    int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                        221, 100, 5, Main.myPlayer);
                    Main.projectile[R].timeLeft = 60000;
                }
                else if (rPetalNum < 4) for (int i = 0; i < 6 - rPetalNum; i++)
                {
                    int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                        221, 100, 5, Main.myPlayer);
                    Main.projectile[R].timeLeft = 60000;
                }
                // Reset so the next scan counts from zero.
                rPetalNum = 0;
            }
            // Only stored entries that are still type 221 are steered; an empty slot is skipped.
            for (int i = 0; i < 6; i++) if (rPetals[i] != null && rPetals[i].type == 221)
                {
                    // Slot i sits at i × 60° plus Deflection; nothing in this method changes
                    // Deflection.
                    float tDir = Deflection + i * (MathHelper.TwoPi / 6);
                    // Sin and -cos put angle 0 straight above C and turn clockwise on screen, 100
                    // pixels out.
                    Vector2 nPos = C + new Vector2((float)Math.Sin(tDir), -(float)Math.Cos(tDir)) * 100f;
                    Vector2 oPos = rPetals[i].position + new Vector2(rPetals[i].width, rPetals[i].height) / 2;
                    float rot = (float)Math.Atan2(nPos.Y - oPos.Y, nPos.X - oPos.X);
                    // Velocity is set to a unit vector toward the slot, so each call moves the
                    // projectile at speed 1 toward its target.
                    rPetals[i].velocity = new Vector2((float)Math.Cos(rot), (float)Math.Sin(rot));

                }



            // Rising under 20 with up held gains 1 and then 10%: -5 becomes -6.6.
            if (player.controlUp && player.velocity.Y > -20 && player.velocity.Y < 0f)
            {
                player.velocity.Y -= 1f;
                player.velocity.Y *= 1.1f;
            }
            // Down plus jump cancels vertical speed, and with the down check below the net lift is
            // 0.4 per update.
            if (player.controlDown && player.controlJump)
            {
                player.velocity.Y = 0;
                player.position.Y -= 1.4f;
            }
            if (player.controlDown)
            {
                player.position.Y += 1;
            }

            // Checked against a before it is stepped; the first shot keeps only the vertical aim
            // component times 2, so aiming 45° up-right gives (0, -1.41), and the second moves
            // along the aim at a pixels per update.
            if (a > 20 && player.whoAmI == Main.myPlayer)
            {
                Projectile.NewProjectile(C.X, C.Y, dir.X * 0f, dir.Y * 2f,
                    "Thelastwar:Wings3", 500, 5.0f, player.whoAmI);

                Projectile.NewProjectile(C.X, C.Y, dir.X * a, dir.Y * a,
                    "Thelastwar:Projectile11", 500, 5.0f, player.whoAmI);
            }
            // a is whole throughout this range, so exactly one branch sets c to 50 - a.
            if (a > 25 && a <= 50)
            {
                if (a % 5 == 0) c = 50 - a;
                if (a % 5 == 1) c = 50 - a;
                if (a % 5 == 2) c = 50 - a;
                if (a % 5 == 3) c = 50 - a;
                if (a % 5 == 4) c = 50 - a;
            }
            // From 24.5 rising, this line and the next take a to 26 in one call; at 49, a reaches
            // 50, b flips, and a drops back to 49, so no call ends at 25 or 50.
            if (a < 25 && b == 0) a += 0.5f;
            if (a >= 25 && a < 50 && b == 0) a += 1f;
            if (a == 50) b = 1;
            if (a > 25 && a <= 50 && b == 1) a -= 1.0f;
            if (a > 0 && a <= 25 && b == 1) a -= 0.5f;
            // Back at 0, b is cleared and the climb restarts next call.
            if (a == 0) b = 0;
        }
    }
}
