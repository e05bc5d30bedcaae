// Stands in for the game server's admin console: each public static method taking string[] is a command
// typed at the console (case ignored). The other Commands.*.cs files hold the commands of each part of the game.
using System.Reflection;

namespace Server
{
    public static partial class Commands
    {
        private static IEnumerable<MethodInfo> All => typeof(Commands).GetMethods(BindingFlags.Public | BindingFlags.Static)
            .Where(x => x.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(string[]) }));

        public static void Run(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            MethodInfo method = All.FirstOrDefault(x => string.Equals(x.Name, parts[0], StringComparison.OrdinalIgnoreCase));
            if (method == null)
            {
                SEnvir.Log($"Unknown command: {parts[0]} (try help)");
                return;
            }
            try
            {
                method.Invoke(null, new object[] { parts.Skip(1).ToArray() });
            }
            catch (TargetInvocationException ex)
            {
                SEnvir.Log($"{parts[0]} failed: {ex.InnerException.Message}");
            }
        }

        /// <summary>Sends the packet to every connected player.</summary>
        private static void Push(Library.Network.Packet p)
        {
            foreach (PlayerConnection connection in SEnvir.Connections) connection.Enqueue(p);
        }

        public static void Help(string[] args)
        {
            SEnvir.Log("Commands: " + string.Join(", ", All.Select(x => x.Name.ToLowerInvariant())));
        }

        public static void Quit(string[] args)
        {
            SEnvir.Stop();
        }
    }
}
