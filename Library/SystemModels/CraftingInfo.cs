/*
 * Database records for crafting. A CraftingInfo names a result item and amount, an optional extra
 * item with its amount, and lists of item ingredients and currency costs whose rows point back to
 * it through Crafting. CraftingRecipeInfo is a second recipe form whose ingredient rows point back
 * through Recipe and carry a Design number. SeasonInfo marks a season by its start and end dates
 * and an Enabled flag.
 */
using MirDB;

namespace Library.SystemModels
{
    public sealed class CraftingInfo : DBObject
    {
        public ItemInfo ResultItem { get; set; }
        public int ResultAmount { get; set; }
        public ItemInfo ExtraItem { get; set; }
        public long ExtraAmount { get; set; }
        public int RecyclePercent { get; set; }
        public SeasonInfo Season { get; set; }
        public bool SeasonUpgrade { get; set; }
        public string Description { get; set; }
        public string DescriptionPolish { get; set; }
        /// <summary>
        /// Both lists are get-only and created empty, so rows are added to them rather than
        /// assigned.
        /// </summary>
        public List<CraftingIngredientInfo> Ingredients { get; } = new List<CraftingIngredientInfo>();
        public List<CraftingCurrencyCostInfo> Costs { get; } = new List<CraftingCurrencyCostInfo>();

        /// <summary>
        /// Passes the language and both description texts to Globals.Localise, which makes the
        /// choice between them.
        /// </summary>
        public string GetDescription(string language) => Globals.Localise(language, Description, DescriptionPolish);
    }

    public sealed class CraftingIngredientInfo : DBObject
    {
        public CraftingInfo Crafting { get; set; }
        public ItemInfo Item { get; set; }
        public long Amount { get; set; }
    }

    public sealed class CraftingCurrencyCostInfo : DBObject
    {
        public CraftingInfo Crafting { get; set; }
        public CurrencyInfo Currency { get; set; }
        public long Amount { get; set; }
    }

    public sealed class SeasonInfo : DBObject
    {
        public int Serial { get; set; }
        public bool Enabled { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    /// <summary>A profession recipe: its ingredients come in designs 1 to 3.</summary>
    public sealed class CraftingRecipeInfo : DBObject
    {
        public ItemInfo ResultItem { get; set; }
        public int ResultAmount { get; set; }
        public int RecyclePercent { get; set; }
        public List<CraftingDesignIngredientInfo> Ingredients { get; } = new List<CraftingDesignIngredientInfo>();
    }

    public sealed class CraftingDesignIngredientInfo : DBObject
    {
        public CraftingRecipeInfo Recipe { get; set; }
        /// <summary>
        /// The design of the recipe that this ingredient row belongs to.
        /// </summary>
        public int Design { get; set; }
        public ItemInfo Item { get; set; }
        public long Amount { get; set; }
    }
}
