/*
 * Keeps the player's own stats, currencies, known magics and buffs, with lookups for a currency by
 * its type or by its info.
 */
using Library;
using Library.SystemModels;

namespace Client.Models
{
    /// <summary>The player's own character.</summary>
    public partial class UserObject : PlayerObject
    {
        public Stats Stats { get; set; } = new Stats();
        public List<ClientUserCurrency> Currencies { get; } = new List<ClientUserCurrency>();
        public Dictionary<MagicInfo, ClientUserMagic> Magics { get; } = new Dictionary<MagicInfo, ClientUserMagic>();
        public List<ClientBuffInfo> Buffs { get; } = new List<ClientBuffInfo>();

        /// <summary>
        /// Null when no held currency has the GameGold type. If several do, the first in list order
        /// wins.
        /// </summary>
        public ClientUserCurrency GameGold => Currencies.FirstOrDefault(x => x.Info?.Type == CurrencyType.GameGold);

        /// <summary>
        /// Null when no currency's Info equals the given info.
        /// </summary>
        public ClientUserCurrency GetCurrency(CurrencyInfo info) => Currencies.FirstOrDefault(x => x.Info == info);
    }
}
