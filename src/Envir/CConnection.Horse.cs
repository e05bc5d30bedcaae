/*
 * Mirrors the user's horse state from the server. The horse, stable, unlock mask and name are
 * copied. Horse buffs are replaced by the packet's one, currencies are updated or added, and the
 * horse window refreshes. Item changes in a grid are stored only on success and for a slot inside
 * that grid.
 */
using Client.Models;
using Client.Scenes;
using Library;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.HorseInfo p)
        {
            UserObject user = MapObject.User;
            if (user == null) return;
            user.Horse = p.Horse;
            user.StableHorse = p.StableHorse;
            user.HorseUnlockMask = p.HorseUnlockMask;
            user.HorseName = p.HorseName;
            // After this removal and the add below, the user has at most the packet's horse buff.
            user.Buffs.RemoveAll(x => x.Type == BuffType.Horse);
            if (p.Buff != null) user.Buffs.Add(p.Buff);
            foreach (ClientUserCurrency currency in p.Currencies ?? new List<ClientUserCurrency>())
            {
                ClientUserCurrency own = user.Currencies.FirstOrDefault(x => x.CurrencyIndex == currency.CurrencyIndex);
                if (own != null) own.Amount = currency.Amount;
                else user.Currencies.Add(currency);
            }
            GameScene.Game?.HorseBox?.RefreshCollection();
        }

        public void Process(S.HorseItemChanged p)
        {
            GameScene game = GameScene.Game;
            ClientUserItem[] grid = game?.GetGrid(p.Grid);
            if (grid == null) return;
            if (p.Success && p.Slot >= 0 && p.Slot < grid.Length) grid[p.Slot] = p.Item;
            game.RefreshGrids();
        }
    }
}
