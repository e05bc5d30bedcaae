using System.Windows.Forms;
using C = ClientPackets;

namespace Client.Scenes.Views
{
    internal static class NPCDialogLocalisation
    {
        public static string Text(string english, string polish)
            => Client.Envir.Config.Language == "Polish" ? polish : english;
    }
}
