/*
 * Applies crafting results to the user. Currency amounts from the packet overwrite matching ones
 * already held, and the inventory is replaced. An open recycle window redraws its current page,
 * and any message goes to chat as System on success or Hint otherwise.
 */
using Client.Scenes;
using Library;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.CraftingResult p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            foreach (ClientUserCurrency currency in p.Currencies ?? new List<ClientUserCurrency>())
            {
                ClientUserCurrency own = game.User.Currencies.FirstOrDefault(x => x.CurrencyIndex == currency.CurrencyIndex);
                // A currency the user does not already hold is skipped, not added.
                if (own != null) own.Amount = currency.Amount;
            }
            game.SetInventory(p.Inventory);
            if (game.NPCRecycleBox.IsVisible) game.NPCRecycleBox.SetPage(game.RecyclePage);
            if (!string.IsNullOrEmpty(p.Message)) game.ReceiveChat(p.Message, p.Success ? MessageType.System : MessageType.Hint);
        }

        public void Process(S.MaterialExchangeList p)
        {
            GameScene.Game?.MaterialExchangeBox.SetEntries(p.Entries);
        }
    }
}
