using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>
    /// The crafting recipes: a list of the profession recipes, the chosen one's result, and its
    /// designs I / II / III as tabs of ingredient rows with held / needed counts.
    /// </summary>
    public sealed class CraftingRecipeDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXListBox RecipeList;
        public DXTabControl DesignTabs;
        private readonly DXItemGrid ResultGrid;
        private readonly ClientUserItem[] ResultArray = new ClientUserItem[1];
        private DateTime NextRefresh;

        public CraftingRecipeInfo Recipe { get; private set; }

        public CraftingRecipeDialog()
        {
            TitleLabel.Text = CEnvir.Language.CraftingRecipesTitle;
            SetClientSize(new Size(470, 300));
            int x = ClientArea.X + 4, y = ClientArea.Y + 4, right = x + 150;

            new DXLabel { Parent = this, Text = CEnvir.Language.CraftingRecipeListLabel, ForeColour = Constants.PrimaryColour, Location = new Point(x, y) };
            RecipeList = new DXListBox { Parent = this, Location = new Point(x, y + 20), Size = new Size(140, 270) };
            foreach (CraftingRecipeInfo recipe in Globals.CraftingRecipeInfoList.Binding)
                new DXListBoxItem { Parent = RecipeList, Item = recipe, Label = { Text = recipe.ResultItem?.ItemName } };
            RecipeList.selectedItemChanged += (o, e) => SetRecipe(RecipeList.SelectedItem?.Item as CraftingRecipeInfo);

            new DXLabel { Parent = this, Text = CEnvir.Language.CraftingResultLabel, ForeColour = Constants.PrimaryColour, Location = new Point(right, y) };
            ResultGrid = new DXItemGrid { GridSize = new Size(1, 1), Parent = this, ReadOnly = true, ItemGrid = ResultArray, Location = new Point(right, y + 20) };

            new DXLabel { Parent = this, Text = CEnvir.Language.CraftingRequiredMaterialsLabel, ForeColour = Constants.PrimaryColour, Location = new Point(right, y + 62) };
            DesignTabs = new DXTabControl { Parent = this, Location = new Point(right, y + 82), Size = new Size(ClientArea.Right - right - 4, 5 * 40 + TabHeight + 8) };
            for (int design = 1; design <= 3; design++)
                new CraftingDesignTab(design, 40, new Point(4, 4), 40, DesignTabs.Size.Width - 8) { Parent = DesignTabs };

            SetRecipe(null);
        }

        /// <summary>Shows a recipe: its result, and only the tabs of the designs it has, the first of them chosen.</summary>
        public void SetRecipe(CraftingRecipeInfo recipe)
        {
            Recipe = recipe;
            ResultArray[0] = recipe?.ResultItem == null ? null : DisplayItem(recipe.ResultItem, recipe.ResultAmount);
            ResultGrid.Grid[0].RefreshItem();
            foreach (CraftingDesignTab tab in DesignTabs.Tabs.OfType<CraftingDesignTab>())
            {
                tab.Recipe = recipe;
                tab.TabButton.Visible = HasDesign(recipe, tab.Design);
                tab.Refresh();
            }
            DesignTabs.ArrangeTabs();
            if (DesignTabs.SelectedTab?.TabButton.Visible != true)
                DesignTabs.SelectedTab = DesignTabs.Tabs.FirstOrDefault(x => x.TabButton.Visible) ?? DesignTabs.SelectedTab;
        }

        /// <summary>Held counts change with the bag, so the shown tab is rebound now and then.</summary>
        public override void Process()
        {
            base.Process();
            if (!IsVisible || CEnvir.Now < NextRefresh) return;
            NextRefresh = CEnvir.Now.AddMilliseconds(500);
            (DesignTabs.SelectedTab as CraftingDesignTab)?.Refresh();
        }

        /// <summary>How many of an item the player holds in the bag.</summary>
        public static long Available(ItemInfo item)
        {
            if (item == null || GameScene.Game?.Inventory == null) return 0;
            return GameScene.Game.Inventory.Where(x => x?.Info != null && x.Info.Index == item.Index).Sum(x => x.Count);
        }

        /// <summary>An item to show in a cell, its count label giving the amount.</summary>
        public static ClientUserItem DisplayItem(ItemInfo item, long amount) => new ClientUserItem(item, amount);

        /// <summary>The ingredients of one design (1 to 3) of a recipe; empty, never null, when there are none.</summary>
        public static List<CraftingDesignIngredientInfo> GetDesignIngredients(CraftingRecipeInfo recipe, int design)
        {
            return recipe?.Ingredients.Where(x => x != null && x.Design == design).ToList() ?? new List<CraftingDesignIngredientInfo>();
        }

        public static bool HasDesign(CraftingRecipeInfo recipe, int design) => GetDesignIngredients(recipe, design).Count > 0;
    }
}
