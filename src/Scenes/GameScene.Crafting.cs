/*
 * Creates the NPC crafting, recycle, material exchange and recipe windows hidden under the scene,
 * with a menu toggle for the recipes. When OpenNPCPage passes on a page of the crafting, recycle
 * or material exchange kind, the matching window is opened.
 */
using Client.Envir;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public NPCCraftingWindow NPCCraftingBox;
        public NPCRecycleWindow NPCRecycleBox;
        public MaterialExchangeDialog MaterialExchangeBox;
        public CraftingRecipeDialog CraftingRecipeBox;
        /// <summary>
        /// The last recycle page opened, kept after the window receives it.
        /// </summary>
        public NPCPage RecyclePage;

        partial void CreateCraftingWindows()
        {
            // The crafting, recycle and recipe windows share one position; the material exchange
            // window sits further left.
            NPCCraftingBox = new NPCCraftingWindow { Parent = this, Visible = false, Location = new Point(320, 40) };
            NPCRecycleBox = new NPCRecycleWindow { Parent = this, Visible = false, Location = new Point(320, 40) };
            MaterialExchangeBox = new MaterialExchangeDialog { Parent = this, Visible = false, Location = new Point(240, 40) };
            CraftingRecipeBox = new CraftingRecipeDialog { Parent = this, Visible = false, Location = new Point(320, 40) };
            MenuBox.AddButton(CEnvir.Language.CraftingRecipesTitle, () => CraftingRecipeBox.Visible = !CraftingRecipeBox.Visible);
        }

        /// <summary>The crafting and recycling windows take items from the bag, so the bag opens beside them.</summary>
        partial void OpenCraftingPage(NPCPage page)
        {
            // Page kinds not listed fall through unchanged, because OpenNPCPage hands every page
            // to every feature.
            switch (page.DialogType)
            {
                case NPCDialogType.Crafting:
                    // The chained assignment shows the crafting window and the bag together.
                    NPCCraftingBox.Visible = InventoryBox.Visible = true;
                    break;
                case NPCDialogType.Recycle:
                    NPCRecycleBox.Visible = InventoryBox.Visible = true;
                    // The page is stored in RecyclePage first, and the same page is then given to
                    // the window.
                    NPCRecycleBox.SetPage(RecyclePage = page);
                    break;
                case NPCDialogType.MaterialExchange:
                    // Unlike crafting and recycling, material exchange leaves the bag as it is.
                    MaterialExchangeBox.Visible = true;
                    MaterialExchangeBox.SetPage(page);
                    break;
            }
        }
    }
}
