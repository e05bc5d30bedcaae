// Stands in for the game server's NPC crafting, recycling and material exchange.
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        partial void EnterGameCrafting()
        {
            AnswerCrafting(null, null);
        }

        /// <summary>Sends the bag and currencies after an action, with why it was refused or what it did.</summary>
        private void AnswerCrafting(string refusal, string done)
        {
            Enqueue(new S.CraftingResult
            {
                Success = refusal == null,
                Message = refusal ?? done,
                Inventory = Player.Inventory,
                Currencies = Globals.CurrencyInfoList.Binding.Where(x => x.Type != CurrencyType.Other)
                    .Select(x => new ClientUserCurrency { CurrencyIndex = x.Index, Amount = Player.CurrencyAmount(x) }).ToList(),
            });
        }

        public static bool SeasonActive(SeasonInfo season, DateTime now)
        {
            return season != null && season.Enabled && season.Serial > 0 && season.StartDate <= now && (season.EndDate == DateTime.MinValue || now < season.EndDate);
        }

        public void Process(C.NPCCrafting p)
        {
            ClientUserItem recipe = Player.BagItem(p.Recipe), extra = Player.BagItem(p.Extra);
            CraftingInfo info = recipe?.Info?.ItemEffect == ItemEffect.NPCRecipe ? Globals.Find(Globals.CraftingInfoList, recipe.Info.Shape) : null;
            string refusal = info?.ResultItem == null ? "That is not a recipe."
                : info.SeasonUpgrade && !SeasonActive(info.Season, DateTime.Now) ? "This season upgrade is not open."
                : info.ExtraItem != null && (extra?.InfoIndex != info.ExtraItem.Index || extra.Count < info.ExtraAmount) ? $"Bring {info.ExtraAmount}x {info.ExtraItem.ItemName}."
                : info.Ingredients.Where(x => Player.BagCount(x.Item.Index) < x.Amount).Select(x => $"Not enough {x.Item.ItemName}.").FirstOrDefault()
                ?? info.Costs.Where(x => Player.CurrencyAmount(x.Currency) < x.Amount).Select(x => $"Not enough {x.Currency.Name}.").FirstOrDefault()
                ?? (Player.FreeInventorySlot() < 0 ? "Your bag is full." : null);
            if (refusal == null)
            {
                Player.BagTakeAt(p.Recipe.Slot, 1);
                if (info.ExtraItem != null) Player.BagTakeAt(p.Extra.Slot, info.ExtraAmount);
                foreach (CraftingIngredientInfo ingredient in info.Ingredients) Player.BagTake(ingredient.Item.Index, ingredient.Amount);
                foreach (CraftingCurrencyCostInfo cost in info.Costs) Player.Spend(cost.Currency, cost.Amount);
                Player.BagAdd(new ClientUserItem(info.ResultItem, info.ResultAmount) { CraftingOriginIndex = info.Index });
            }
            AnswerCrafting(refusal, $"You crafted {info?.ResultAmount}x {info?.ResultItem?.ItemName}.");
        }

        /// <summary>The share of an ingredient a recycled item returns: the recipe's percent (none below 0, 20 at 0, at most 20),
        /// for crafting materials at most 20 / 10 / 5 by rarity, per result made, rounded down.</summary>
        public static long RecycleRefund(ItemInfo ingredient, long amount, long count, int recyclePercent, int resultAmount)
        {
            int percent = recyclePercent < 0 ? 0 : recyclePercent == 0 ? 20 : Math.Min(20, recyclePercent);
            if (ingredient.ItemType == ItemType.CraftingIngredient)
                percent = Math.Min(percent, ingredient.Rarity == Rarity.Common ? 20 : ingredient.Rarity == Rarity.Superior ? 10 : ingredient.Rarity == Rarity.Elite ? 5 : 0);
            return resultAmount <= 0 ? 0 : (long)Math.Floor((decimal)amount * count * percent / (resultAmount * 100M));
        }

        private static readonly Stat[] Resistances = { Stat.MagicResist, Stat.PoisonResist, Stat.HealthRecovery, Stat.ManaRecovery, Stat.PoisonRecovery, Stat.CriticalChance, Stat.CriticalDamage, Stat.Holy, Stat.Freezing };

        public void Process(C.NPCRecycle p)
        {
            ClientUserItem item = Player.BagItem(p.Item);
            if (item?.Info?.ItemType == ItemType.HorseRune && !p.CleanNegativeResistance)
            {
                ResetHorseRune(item);
                return;
            }
            CraftingRecipeInfo recipe = item?.ProfessionCraftingOriginIndex > 0 ? Globals.Find(Globals.CraftingRecipeInfoList, item.ProfessionCraftingOriginIndex) : null;
            CraftingInfo crafting = recipe == null && item?.CraftingOriginIndex > 0 ? Globals.Find(Globals.CraftingInfoList, item.CraftingOriginIndex) : null;
            List<(ItemInfo Item, long Amount)> parts = recipe != null
                ? recipe.Ingredients.Where(x => x.Design == item.ProfessionCraftingOriginDesign).Select(x => (x.Item, x.Amount)).ToList()
                : crafting?.Ingredients.Select(x => (x.Item, x.Amount)).ToList() ?? new List<(ItemInfo, long)>();
            ItemInfo result = recipe?.ResultItem ?? crafting?.ResultItem;
            int resultAmount = recipe?.ResultAmount ?? crafting?.ResultAmount ?? 0, percent = recipe?.RecyclePercent ?? crafting?.RecyclePercent ?? -1;
            long count = Math.Min(p.Item?.Count ?? 0, item?.Count ?? 0);

            string refusal = item == null ? "Nothing to recycle." : result?.Index != item.InfoIndex || resultAmount <= 0 || parts.Count == 0 ? "That item was not crafted." : null;
            if (refusal == null && p.CleanNegativeResistance)
            {
                Stat[] negative = Resistances.Where(x => item.AddedStats != null && item.AddedStats[x] < 0).ToArray();
                if (negative.Length == 0) refusal = "It has no negative resistance.";
                foreach (Stat stat in negative) item.AddedStats[stat] = 0;
                AnswerCrafting(refusal, $"Cleaned {string.Join(", ", negative)} of {item.Info.ItemName}.");
                return;
            }

            var refunds = parts.Select(x => (x.Item, Amount: RecycleRefund(x.Item, x.Amount, count, percent, resultAmount))).Where(x => x.Amount > 0).ToList();
            if (refusal == null && count <= 0) refusal = "Invalid amount.";
            if (refusal == null && refunds.Count == 0) refusal = "Recycling it returns nothing.";
            if (refusal == null)
            {
                Player.BagTakeAt(p.Item.Slot, count);
                foreach (var refund in refunds) Player.BagAdd(new ClientUserItem(refund.Item, refund.Amount));
            }
            AnswerCrafting(refusal, $"Recycled {count}x {item?.Info?.ItemName} into {string.Join(", ", refunds.Select(x => $"{x.Amount}x {x.Item.ItemName}"))}.");
        }

        /// <summary>Takes a horse rune back to +0 without the stats its upgrades added, for the gold and Gem Essence the recycle window asks:
        /// a quarter of 250,000 / 750,000 / 2,000,000 / 5,000,000 per plus over +1..3, +4..6, +7..9, +10 (at least 250,000), and one essence per three pluses begun.</summary>
        private void ResetHorseRune(ClientUserItem rune)
        {
            int plus = Math.Max(0, rune.Level - 1), essence = Math.Max(1, (plus + 2) / 3);
            long gold = Math.Max(250000L, (long)Math.Ceiling(Enumerable.Range(1, Math.Min(10, plus)).Sum(x => x <= 3 ? 250000L : x <= 6 ? 750000L : x <= 9 ? 2000000L : 5000000L) * 0.25M));
            ItemInfo catalyst = Globals.ItemInfoList.Binding.First(x => x.ItemName == PlayerState.GemEssenceName);
            string refusal = plus <= 0 ? "That rune has no upgrades." : Player.Gold < gold ? "Not enough Gold."
                : Player.BagCount(catalyst.Index) < essence ? $"Bring {essence}x {catalyst.ItemName}." : null;
            if (refusal == null)
            {
                Player.Gold -= gold;
                Player.BagTake(catalyst.Index, essence);
                rune.Level = 1;
                rune.AddedStats = new Stats();
            }
            AnswerCrafting(refusal, $"Reset {rune.Info.ItemName} +{plus} to +0 for {gold:#,##0} Gold and {essence}x {catalyst.ItemName}.");
        }

        public void Process(C.MaterialExchangeRequest p)
        {
            Enqueue(new S.MaterialExchangeList
            {
                Entries = Globals.MaterialExchangeInfoList.Binding.Select(x => new ClientMaterialExchangeInfo
                {
                    PageIndex = x.Index,
                    SortOrder = x.SortOrder,
                    Category = x.Category,
                    ItemIndex = x.Item?.Index ?? 0,
                    OwnedAmount = x.Item == null ? 0 : Player.BagCount(x.Item.Index),
                    RequiredAmount = x.RequiredAmount,
                    RewardText = RewardText(x),
                }).ToList(),
            });
        }

        private static string RewardText(MaterialExchangeInfo x) => x.RewardItem != null ? $"{x.RewardAmount}x {x.RewardItem.ItemName}" : $"{x.RewardGold:#,##0} Gold";

        public void Process(C.MaterialExchangeExecute p)
        {
            MaterialExchangeInfo info = Globals.Find(Globals.MaterialExchangeInfoList, p.PageIndex);
            string refusal = info?.Item == null ? "No such exchange."
                : Player.BagCount(info.Item.Index) < info.RequiredAmount ? $"You need {info.RequiredAmount}x {info.Item.ItemName}." : null;
            if (refusal == null)
            {
                Player.BagTake(info.Item.Index, info.RequiredAmount);
                if (info.RewardItem != null && !Player.BagAdd(new ClientUserItem(info.RewardItem, info.RewardAmount)))
                {
                    Player.BagAdd(new ClientUserItem(info.Item, info.RequiredAmount));
                    refusal = "Your bag is full.";
                }
                else Player.Gold += info.RewardGold;
            }
            AnswerCrafting(refusal, $"Exchanged {info?.RequiredAmount}x {info?.Item?.ItemName} for {(info == null ? null : RewardText(info))}.");
            Process(new C.MaterialExchangeRequest());
        }
    }
}
