/*
 * Creates the horse, horse rune upgrade and magic windows with menu toggles, and binds the S key
 * to the magic window. For NPC pages it opens stable management or the rune upgrade window as the
 * page kind requires.
 */
using System.Windows.Forms;
using Client.Envir;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public HorseDialog HorseBox;
        public NPCHorseRuneUpgradeDialog NPCHorseRuneUpgradeBox;
        public MagicDialog MagicBox;

        partial void CreateHorseWindows()
        {
            // Visible isn't set, so the horse window keeps the control's default state.
            HorseBox = new HorseDialog { Parent = this };
            NPCHorseRuneUpgradeBox = new NPCHorseRuneUpgradeDialog { Parent = this, Visible = false };
            MagicBox = new MagicDialog { Parent = this, Visible = false };
            MenuBox.AddButton(CEnvir.Language.HorseDialogTitle, () => HorseBox.Visible = !HorseBox.Visible);
            // The hint is formatted with Keys.S, so the label names the same key the handler below
            // reacts to.
            MenuBox.AddButton(string.Format(CEnvir.Language.MainPanelSpellButtonHint, Keys.S), () => MagicBox.Visible = !MagicBox.Visible);
            KeyDown += (o, e) =>
            {
                if (e.KeyCode != Keys.S) return;
                MagicBox.Visible = !MagicBox.Visible;
                // Marking the key handled stops it being processed further as input.
                e.Handled = true;
            };
        }

        partial void OpenHorsePage(NPCPage page)
        {
            // Stables doesn't return here; the next check then returns, because a stables page is
            // not a rune upgrade page.
            if (page.DialogType == NPCDialogType.Stables) HorseBox.OpenStableManagement();
            if (page.DialogType != NPCDialogType.HorseRuneUpgrade) return;
            NPCHorseRuneUpgradeBox.SetPage(page);
            NPCHorseRuneUpgradeBox.Visible = true;
            // Raised above the other windows so it isn't hidden behind them.
            NPCHorseRuneUpgradeBox.BringToFront();
        }
    }
}
