/*
 * Creates the appearance rental, skill level-up and gem extract windows and opens them for
 * matching NPC pages. A menu button opens the rental window as a premium wardrobe from anywhere,
 * using the first appearance rental page in the game data that has goods.
 */
using Client.Envir;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public NPCAppearanceRentalWindow NPCAppearanceRentalBox;
        public NPCSkillLevelUpDialog NPCSkillLevelUpBox;
        public GemExtractDialog GemExtractBox;

        partial void CreateRentalWindows()
        {
            NPCAppearanceRentalBox = new NPCAppearanceRentalWindow { Parent = this, Visible = false };
            NPCSkillLevelUpBox = new NPCSkillLevelUpDialog { Parent = this, Visible = false };
            GemExtractBox = new GemExtractDialog { Parent = this, Visible = false };
            // AddButton returns the new button, so its hint can be set in the same line.
            MenuBox.AddButton(CEnvir.Language.GameStoreDialogAppearanceButtonLabel, OpenPremiumWardrobe).Hint = CEnvir.Language.GameStoreDialogAppearanceButtonHint;
        }

        /// <summary>The premium wardrobe offers the appearance rental goods from anywhere.</summary>
        public void OpenPremiumWardrobe()
        {
            // Takes the first page in Binding order; appearance rental pages with no goods are
            // skipped.
            NPCPage page = Globals.NPCPageList.Binding.FirstOrDefault(x => x.DialogType == NPCDialogType.AppearanceRental && x.Goods.Count > 0);
            if (page == null)
            {
                // With no such page, the player is told in chat and nothing opens.
                ReceiveChat(CEnvir.Language.GameStoreDialogAppearanceUnavailable, MessageType.System);
                return;
            }
            // Passes true as the second argument; NPC pages use the one-argument call.
            NPCAppearanceRentalBox.SetPage(page, true);
            NPCAppearanceRentalBox.Visible = true;
        }

        partial void OpenRentalPage(NPCPage page)
        {
            switch (page.DialogType)
            {
                case NPCDialogType.AppearanceRental:
                    NPCAppearanceRentalBox.SetPage(page);
                    NPCAppearanceRentalBox.Visible = true;
                    break;
                case NPCDialogType.SkillLevelUp:
                    NPCSkillLevelUpBox.Visible = true;
                    NPCSkillLevelUpBox.SetPage(page);
                    break;
                case NPCDialogType.GemExtract:
                    // Gem extract only becomes visible; the page isn't passed to it.
                    GemExtractBox.Visible = true;
                    break;
            }
        }
    }
}
