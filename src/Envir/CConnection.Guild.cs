/*
 * Updates guild, guild shop, master and student, universal teleport and announcement state in the
 * game scene from server packets, returning early when no game exists.
 */
using Client.Scenes;
using Client.Scenes.Views;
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
            // The window's guild is replaced first, because RefreshGuild redraws from it.
            game.GuildBox.Guild = p.Guild;
            game.GuildBox.RefreshGuild();
        }

        public void Process(S.GuildShopBuy p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            // The bought item is stored only on success with an item, but the grids are redrawn
            // either way.
            if (p.Success && p.Item != null) game.Inventory[p.InventorySlot] = p.Item;
            game.RefreshGrids();
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, MessageType.System);
        }

        public void Process(S.MasterInfo p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, MessageType.System);
            MasterDialog box = game.MasterBox;
            box.AllowMaster = p.AllowMaster;
            box.StudentCount = p.StudentCount;
            box.Master = p.Master;
            box.Student = p.Student;
            box.MasterDuration = p.MasterDuration;
            box.StudentDuration = p.StudentDuration;
            box.Experience = p.Experience;
            // With neither relationship left the window is cleared; otherwise it shows the new state.
            if (p.Master == null && p.Student == null) box.Clear();
            else box.UpdateInterface();
        }

        public void Process(S.UniversalTeleportList p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            game.UniversalTeleportBox.SetEntries(p.Routes);
            // Receiving the route list also opens the teleport window.
            game.UniversalTeleportBox.Visible = true;
        }

        public void Process(S.UniversalTeleport p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, MessageType.System);
            // A failure message still reaches chat before this return.
            if (!p.Success) return;
            // A successful teleport switches maps in place. The current map and location change,
            // and the old map's objects and piles are cleared. The used scroll's slot takes the
            // server's copy, and the big map shows the new map.
            game.CurrentMap = Globals.Find(Globals.MapInfoList, p.MapIndex);
            game.User.CurrentLocation = p.Location;
            game.MapControl.Objects.Clear();
            game.MapControl.Piles.Build(null);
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
