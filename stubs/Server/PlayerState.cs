// Stands in for the game server's character record: the one player's state, kept in memory.
// Each group adds its own state in PlayerState.<Group>.cs.
using System.Drawing;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerState
    {
        public string Name = Settings.CharacterName;
        public int Level = Settings.Level;
        public long Experience = Settings.Experience;
        public long Gold = Settings.Gold;
        public long GameGold = Settings.GameGold;
        public int MapIndex = Settings.MapIndex;
        public Point Location = Settings.Location;

        public S.StartInformation GetStartInformation()
        {
            return new S.StartInformation
            {
                Name = Name,
                Level = Level,
                Experience = Experience,
                Gold = Gold,
                GameGold = GameGold,
                MapIndex = MapIndex,
                Location = Location,
            };
        }
    }
}
