using System.Drawing;

namespace Library.Network.ServerPackets
{
    /// <summary>The character's state on entering the game.</summary>
    public sealed class StartInformation : Packet
    {
        public string Name;
        public int Level;
        public long Experience;
        public long Gold;
        public long GameGold;
        public int MapIndex;
        public Point Location;
    }

    /// <summary>Answers StartGame when there is no such character.</summary>
    public sealed class StartGameRefused : Packet
    {
        public string Reason;
    }
}
