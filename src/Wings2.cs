/*
 * While equipped, each update adds damage and movement bonuses, keeps several projectile types
 * topped up around the local player, reshapes vertical movement from up and down input, and drives
 * a counter a that climbs toward 50 and falls back to 0. The aim direction is taken from the
 * player's centre, shifted by velocity, toward the mouse in world space. The counters live in
 * instance fields, so they carry over between calls on the same item instance.
 */
using System;
using TAPI;
using Terraria;
using Microsoft.Xna.Framework;

namespace Thelastwar
{
    public class Wings2 : ModItem
    {
        /// <summary>
        /// a rises by 0.5 per update below 25 and by 1 from 25 up, then falls the same way while b
        /// is 1.
        /// </summary>
        float a = 0f;
        /// <summary>
        /// b is the direction flag for a: 0 while rising, 1 while falling.
        /// </summary>
        float b = 0f;
        float c = 0f;

        private int timer = 0;
        private float r = 0f;
        private float rv = 0f;
        private float ra = 0.001f;
        private Projectile[] rPetals = new Projectile[6];
        /// <summary>
        /// Counts the matching projectiles found in one scan; it is cleared after each scan.
        /// </summary>
        private int rPetalNum = 0;
        private float Deflection = 0f;

        public override void Effects(Player player)
        {
            // Flat additions each call: +0.75 to each damage multiplier and -0.5 to mana cost.
            player.magicDamage +=0.75f;
            player.meleeDamage += 0.75f;
            player.rangedDamage += 0.75f;
            player.minionDamage += 0.75f;
            player.manaCost -= 0.50f;
            player.moveSpeed += 1;
            player.ignoreWater = true;
            player.noFallDmg = true;

            Vector2 C = player.position + new Vector2(player.width, player.height)/2 + player.velocity;
            Vector2 mP = Main.screenPosition + new Vector2(Main.mouseX, Main.mouseY);
            float tT = (float)Math.Atan2(mP.Y-C.Y, mP.X-C.X);
            Vector2 dir = new Vector2((float)Math.Cos(tT), (float)Math.Sin(tT));

            // (int)Main.time % 2 < 1 holds only on even whole ticks, so the scan and top-up run
            // every other update, and only for the local player.
            if ((int)Main.time % 2 < 1 && player.whoAmI == Main.myPlayer)
            {

                foreach (Projectile proj in Main.projectile) if (proj.type == 221 && proj.friendly && proj.active && proj.owner == player.whoAmI)
                    {
                        rPetalNum++;
                        // The count is raised before storing, so the first match lands in slot 1
                        // and a sixth would wrap to slot 0.
                        rPetals[rPetalNum % 6] = proj;
                    }
                // Tops type 221 up to six at the centre, with zero velocity and timeLeft 6000;
                // with 2 found, 4 are added.
                if (rPetalNum < 6) for (int i = 0; i < 6 - rPetalNum; i++)
                    {
                        int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                            221, 40, 5, Main.myPlayer);
                        Main.projectile[R].timeLeft = 6000;
                    }

                    // The later loops reuse the same count and the 6 - rPetalNum bound: with 2
                    // found, 4 each of types 132, 100 and 32 are added too; with 4 found, 2 each
                    // of 221, 132 and 32 are added, and none of 100.
                    if (rPetalNum < 8) for (int i = 0; i < 6 - rPetalNum; i++)
                    {
                        int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                            132, 40, 5, Main.myPlayer);
                        Main.projectile[R].timeLeft = 6000;
                    }

                    if (rPetalNum < 3) for (int i = 0; i < 6 - rPetalNum; i++)
                    {
                        int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                            100, 40, 5, Main.myPlayer);
                        Main.projectile[R].timeLeft = 6000;
                    }
                if (rPetalNum < 12) for (int i = 0; i < 6 - rPetalNum; i++)
                {
                    int R = Projectile.NewProjectile(C.X, C.Y, 0, 0,
                        32, 40, 5, Main.myPlayer);
                    Main.projectile[R].timeLeft = 6000;
                }
                
                // Reset so the next scan counts from zero.
                rPetalNum = 0;
            }


            // While up is held and the player is rising at under 20, speed gains 1 and then 10%:
            // -5 becomes -6.6.
            if (player.controlUp && player.velocity.Y > -20 && player.velocity.Y < 0f)
            {
                player.velocity.Y -= 1f;
                player.velocity.Y *= 1.1f;
            }
            // Down plus jump stops vertical motion and lifts the player 1.4; the down check below
            // still adds 1, so the net lift is 0.4 per update.
            if (player.controlDown && player.controlJump)
            {
                player.velocity.Y = 0;
                player.position.Y -= 1.4f;
            }
            if (player.controlDown)
            {
                player.position.Y += 1;
            }

            // a is tested before it is stepped this call; while it exceeds 20, a motionless,
            // zero-damage projectile is spawned every update for the local player.
            if (a > 20 && player.whoAmI == Main.myPlayer)
            {
                Projectile.NewProjectile(C.X, C.Y, dir.X * 0f, dir.Y * 0f,
                    "Thelastwar:Wing", 0, 5.0f, player.whoAmI);
            }
            // In this range a only takes whole values, so exactly one branch matches and c becomes
            // 50 - a; a of 30 gives c 20.
            if (a > 25 && a <= 50)
            {
                if (a % 5 == 0 ) c = 50 - a;
                if (a % 5 == 1 ) c = 50 - a;
                if (a % 5 == 2 ) c = 50 - a;
                if (a % 5 == 3 ) c = 50 - a;
                if (a % 5 == 4 ) c = 50 - a;
            }
            // The steps chain within one call: rising from 24.5, this line makes 25 and the next
            // makes 26; at 49, the next line makes 50, b flips, and a drops back to 49, so no call
            // ends with a at 25 or 50.
            if (a < 25 && b == 0) a += 0.5f;
            if (a >= 25 && a < 50 && b == 0) a += 1f;
            if (a == 50) b = 1;
            if (a > 25 && a <= 50 && b == 1) a -= 1.0f;
            if (a > 0 && a <= 25 && b == 1) a -= 0.5f;
            // Once a returns to 0, b is cleared and the climb starts again on the next call.
            if (a == 0) b = 0;
            }
        }
}
