/*
 * Per-player state. It counts update ticks while the player is alive, gives new characters 100
 * life, no mana and a prefixed sword in slot 3, and holds the minion flag that StarMinionBuff
 * sets.
 */
using Microsoft.Xna.Framework;
using TAPI;
namespace Thelastwar
{
    public class MPlayer : ModPlayer
    {
        public override void PostUpdate()
        {
            if (player.dead) return;
            tick++;
        }
        public override void OnInventoryReset(bool mediumcoreRespawn)
        {
            // Mediumcore respawns keep their current life and mana maximums.
            if (!mediumcoreRespawn)
            {
                player.statLifeMax = 100;
                player.statManaMax = 0;
            }
                // Slot 3 gets the sword on every inventory reset; slot++ is a post-increment, so
                // Prefix also applies to slot 3.
                int slot = 3;
                player.inventory[slot].SetDefaults("Thelastwar:Sword");
                player.inventory[slot++].Prefix(-1, true);
        }
        /// <summary>
        /// Set to true by StarMinionBuff when a StarMinion is found.
        /// </summary>
        public bool ModMinion = false;
        public int tick = int.MaxValue;
        public static float fireDamage = 0;
    }

}
