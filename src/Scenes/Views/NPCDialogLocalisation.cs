/*
 * Chooses English or Polish text for NPC dialogs from the client's configured language.
 */
using System.Windows.Forms;
using C = Library.Network.ClientPackets;

namespace Client.Scenes.Views
{
    internal static class NPCDialogLocalisation
    {
        /// <summary>
        /// Only an exact, case-sensitive "Polish" picks Polish; any other value gives English.
        /// </summary>
        public static string Text(string english, string polish)
            => Client.Envir.Config.Language == "Polish" ? polish : english;
    }
}
