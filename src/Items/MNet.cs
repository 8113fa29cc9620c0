/*
 * Declares a ModNet subclass with a static message-send method taking variable arguments.
 */
using Microsoft.Xna.Framework;
using TAPI;
using Terraria;

namespace Thelastwar.Items
{
    public class MNet : ModNet
    {

        public static void SendBaseNetMessage(int msg, params object[] param)
        {
        }
    }
}
