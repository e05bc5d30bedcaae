// Stands in for the game server's admin console: horse commands.
using Library;
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        /// <summary>tame Red: the player tames that mount if its gate allows (the player's rebirth and level).</summary>
        public static void Tame(string[] args)
        {
            HorseType horse = (HorseType)Enum.Parse(typeof(HorseType), args[0], true);
            int rebirth = SEnvir.Player.Stats[Stat.Rebirth];
            if (!HorseProgressionRules.CanTame(horse, rebirth, SEnvir.Player.Level))
            {
                HorseProgressionGate gate = HorseProgressionRules.GetGate(horse);
                SEnvir.Log($"Refused: {horse} needs R{gate.MinimumRebirth} level {gate.MinimumLevel}; the player is R{rebirth} level {SEnvir.Player.Level}.");
                return;
            }
            SEnvir.Player.HorseUnlockMask |= HorseProgressionRules.Bit(horse);
            foreach (PlayerConnection connection in SEnvir.Connections) connection.SendHorseInfo();
        }
    }
}
