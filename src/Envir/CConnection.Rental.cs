/*
 * Applies appearance rental, discipline, NPC skill level-up and gem extraction packets to the
 * user, returning early when no game or user exists.
 */
using Client.Models;
using Client.Scenes;
using Library;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.AppearanceRentalState p)
        {
            UserObject user = GameScene.Game?.User;
            if (user == null) return;
            user.HasActiveRentalArmour = p.ArmourActive;
            user.RentalArmourInfo = Globals.Find(Globals.ItemInfoList, p.ArmourItemIndex);
            user.RentalArmourShape = p.ArmourShape;
            // Expiry is measured on the client clock: 90 seconds remaining gives an expiry 90
            // seconds after the current CEnvir.Now.
            user.RentalArmourExpiry = CEnvir.Now + p.ArmourRemaining;
            user.HasActiveRentalWeapon = p.WeaponActive;
            user.RentalWeaponInfo = Globals.Find(Globals.ItemInfoList, p.WeaponItemIndex);
            user.RentalWeaponShape = p.WeaponShape;
            user.RentalWeaponExpiry = CEnvir.Now + p.WeaponRemaining;
            if (user.GameGold != null) user.GameGold.Amount = p.GameGold;
        }

        public void Process(S.DisciplineInfo p)
        {
            if (GameScene.Game?.User != null) GameScene.Game.User.Discipline.Level = p.Level;
        }

        /// <summary>A magic changed (levelled up at the NPC): the user's magics and inventory take the server's, and the skill window rebuilds its rows.</summary>
        public void Process(S.NPCSkillLevelUp p)
        {
            GameScene game = GameScene.Game;
            if (game == null) return;
            // The magic is stored keyed by its Info; a packet without one only updates the
            // inventory and the window.
            if (p.Magic?.Info != null) game.User.Magics[p.Magic.Info] = p.Magic;
            game.SetInventory(p.Inventory);
            game.NPCSkillLevelUpBox.NotifyMagicChanged();
        }

        public void Process(S.ItemGemList p)
        {
            GameScene.Game?.GemExtractBox.ReceiveGemList(p);
        }

        public void Process(S.ItemGemsExtracted p)
        {
            GameScene game = GameScene.Game;
            // A failed extraction changes nothing, not even the inventory.
            if (game == null || !p.Success) return;
            // Only the currency whose Info type is Gold is set, to the packet's amount.
            ClientUserCurrency gold = game.User.Currencies.FirstOrDefault(x => x.Info?.Type == CurrencyType.Gold);
            if (gold != null) gold.Amount = p.Gold;
            game.SetInventory(p.Inventory);
        }
    }
}
