using Client.Scenes;
using Library;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.GuildInfo p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            game.GuildBox.Guild = p.Guild;
            game.GuildBox.RefreshGuild();
        }

        public void Process(S.GuildShopBuy p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            if (p.Success && p.Item != null) game.Inventory[p.InventorySlot] = p.Item;
            game.RefreshGrids();
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, MessageType.System);
        }

        public void Process(S.MasterInfo p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, MessageType.System);
            game.MasterBox.AllowMaster = p.AllowMaster;
            game.MasterBox.StudentCount = p.StudentCount;
            if (p.Master == null && p.Student == null)
            {
                game.MasterBox.Clear();
                return;
            }
            game.MasterBox.Master = p.Master;
            game.MasterBox.Student = p.Student;
            game.MasterBox.MasterDuration = p.MasterDuration;
            game.MasterBox.StudentDuration = p.StudentDuration;
            game.MasterBox.Experience = p.Experience;
            game.MasterBox.UpdateInterface();
        }

        public void Process(S.UniversalTeleportList p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            game.UniversalTeleportBox.SetEntries(p.Routes);
            game.UniversalTeleportBox.Visible = true;
        }

        public void Process(S.UniversalTeleport p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, MessageType.System);
            if (!p.Success) return;
            game.CurrentMap = Globals.Find(Globals.MapInfoList, p.MapIndex);
            game.User.CurrentLocation = p.Location;
            game.Inventory[p.ScrollSlot] = p.Scroll;
            game.RefreshGrids();
            game.BigMapBox.SetMap(game.CurrentMap);
        }

        public void Process(S.Announcement p)
        {
            GameScene.Game?.ShowAnnouncement(p.Text);
        }
    }
}
