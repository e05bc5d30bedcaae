// Stands in for the game server's pushes of anti-bot checks, jail, level milestones and tower updates.
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        /// <summary>antibot [seconds]: sends an image-code check (default 60 s).</summary>
        public static void Antibot(string[] args)
        {
            Push(SEnvir.Player.NewAntiBotChallenge(args.Length > 0 ? int.Parse(args[0]) : 60));
        }

        /// <summary>jail seconds: jails the player.</summary>
        public static void Jail(string[] args)
        {
            SEnvir.Player.JailEnd = DateTime.Now.AddSeconds(int.Parse(args[0]));
            Push(new S.JailTime { Seconds = SEnvir.Player.JailSeconds });
        }

        /// <summary>release: ends the jail time early.</summary>
        public static void Release(string[] args)
        {
            SEnvir.Player.JailEnd = DateTime.MinValue;
            Push(new S.JailTime());
        }

        /// <summary>milestone: the player reaches the next milestone level and is offered its choices.</summary>
        public static void Milestone(string[] args)
        {
            Push(SEnvir.Player.ReachMilestone());
        }

        /// <summary>tower: one step of the tower run (start, kills, next floor, exit, end).</summary>
        public static void Tower(string[] args)
        {
            SEnvir.Player.TowerStep();
            Push(SEnvir.Player.GetTowerHud());
        }
    }
}
