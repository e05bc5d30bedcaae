// Stands in for the game server's kills and respawns: `slay <monster index> [count]`, `respawn <monster index>`.
using Library;
using Library.SystemModels;

namespace Server
{
    public static partial class Commands
    {
        public static void Slay(string[] args)
        {
            MonsterInfo monster = Globals.Find(Globals.MonsterInfoList, int.Parse(args[0]));
            if (monster == null) throw new ArgumentException($"No monster {args[0]}.");
            int count = args.Length > 1 ? int.Parse(args[1]) : 1;
            SEnvir.Player.Kill(monster, count);
            SEnvir.Log($"{SEnvir.Player.Name} killed {count} x {monster.MonsterName}.");
        }

        public static void Respawn(string[] args)
        {
            MonsterInfo monster = Globals.Find(Globals.MonsterInfoList, int.Parse(args[0]));
            if (monster == null || !SEnvir.Player.DeadBosses.Remove(monster.Index)) throw new ArgumentException($"No dead tracked monster {args[0]}.");
            SEnvir.Log($"{monster.MonsterName} respawned.");
        }
    }
}
