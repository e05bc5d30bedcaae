// Stands in for the game server: a console program that serves the one configured character on 127.0.0.1.
using Library;

namespace Server
{
    internal static class Program
    {
        private static void Main()
        {
            ConfigReader.Load(typeof(Settings));
            Globals.LoadData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "GameData.txt"));
            SEnvir.Start(Settings.Port);

            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) SEnvir.CommandQueue.Enqueue(line);
            }) { IsBackground = true }.Start();

            while (SEnvir.Running) Thread.Sleep(100);
        }
    }
}
