using Client.Controls;
using Client.Scenes;
using Library;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.ItemMove p)
        {
            GameScene game = GameScene.Game;
            if (game == null || !p.Success) return;
            ClientUserItem[] from = game.GetGrid(p.FromGrid), to = game.GetGrid(p.ToGrid);
            if (from == null || to == null) return;
            ClientUserItem item = from[p.FromSlot];
            from[p.FromSlot] = to[p.ToSlot];
            to[p.ToSlot] = item;
            game.RefreshGrids();
        }

        public void Process(S.NPCResponse p)
        {
            GameScene.Game?.OpenNPCPage(Globals.Find(Globals.NPCPageList, p.PageIndex));
        }
    }
}
