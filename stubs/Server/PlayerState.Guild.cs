// Stands in for the game server's guild, master/student and teleport records of the one player.
using Library;
using Library.SystemModels;

namespace Server
{
    public partial class PlayerState
    {
        public ClientGuildInfo Guild = new ClientGuildInfo
        {
            UserIndex = 1,
            GuildLevel = 2,
            GuildFunds = 1200000,
            Members = { new ClientGuildMemberInfo { Index = 1, TotalContribution = 1500 }, new ClientGuildMemberInfo { Index = 2, TotalContribution = 300 } },
        };

        /// <summary>Other characters online, by name, with their level: a higher one can become the player's master, any other a student.</summary>
        public Dictionary<string, int> OnlineLevels = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase) { ["Elder"] = 40, ["Sage"] = 35, ["Rookie"] = 1 };
        public bool AllowMaster = true;
        public string MasterName, StudentName;
        public DateTime MasterSince, StudentSince;
        public int StudentCount;

        /// <summary>The routes a teleport scroll offers (Name comes from the map).</summary>
        public List<ClientUniversalTeleportInfo> TeleportRoutes = new List<ClientUniversalTeleportInfo>
        {
            new ClientUniversalTeleportInfo { MapIndex = 1 },
            new ClientUniversalTeleportInfo { MapIndex = 2, RecommendedLevel = 10 },
            new ClientUniversalTeleportInfo { MapIndex = 3, MinimumLevel = 40, RecommendedLevel = 45, ProgressionRebirth = 1 },
            new ClientUniversalTeleportInfo { MapIndex = 4, MinimumLevel = 60, MinimumRebirth = 1 },
        };
        /// <summary>The inventory slot of the scroll last used; -1 when none.</summary>
        public int TeleportScrollSlot = -1;
    }
}
