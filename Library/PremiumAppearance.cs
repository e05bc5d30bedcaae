using Library.SystemModels;

namespace Library
{
    public enum PremiumStyleSet { None, RoyalGuard, SnowDragon, FrostboundStriker, DragonAbyss, Riftforged, CelestialRegal }

    /// <summary>Rented appearances by collection: an armour and a weapon of the same collection, both rented, make its Style Set.</summary>
    public static class PremiumAppearance
    {
        // Appearance shapes of each collection's armour and weapon.
        private static readonly (PremiumStyleSet Set, int ArmourShape, int WeaponShape)[] Sets =
        {
            (PremiumStyleSet.RoyalGuard, 5, 6),
            (PremiumStyleSet.SnowDragon, 6, 7),
            (PremiumStyleSet.FrostboundStriker, 4, 4),
            (PremiumStyleSet.DragonAbyss, 7, 8),
            (PremiumStyleSet.Riftforged, 8, 9),
            (PremiumStyleSet.CelestialRegal, 3, 5),
        };

        public static PremiumStyleSet GetStyleSet(ItemInfo item)
        {
            if (item == null) return PremiumStyleSet.None;
            foreach (var s in Sets)
                if (item.ItemType == ItemType.Armour ? s.ArmourShape == item.Shape : item.ItemType == ItemType.Weapon && s.WeaponShape == item.Shape)
                    return s.Set;
            return PremiumStyleSet.None;
        }

        public static bool TryGetMatchingSet(ItemInfo armour, ItemInfo weapon, out PremiumStyleSet set)
        {
            set = armour?.ItemType == ItemType.Armour && weapon?.ItemType == ItemType.Weapon && GetStyleSet(armour) == GetStyleSet(weapon) ? GetStyleSet(armour) : PremiumStyleSet.None;
            return set != PremiumStyleSet.None;
        }

        /// <summary>The set's name with spaces between its words (FrostboundStriker: Frostbound Striker).</summary>
        public static string GetName(PremiumStyleSet set) => System.Text.RegularExpressions.Regex.Replace(set.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
    }
}
