/*
 * Lays out a fixed 230 by 40 bordered cell for one MagicInfo: an empty 32-pixel icon frame, the
 * spell's name, and a level line. RefreshLevel looks the spell up in the current user's learned
 * magics. It shows either the not-learned text in grey or the formatted level in light green. The
 * constructor calls it once, and MagicDialog calls it again each time the book is shown.
 */
using Client.Controls;
using Client.Envir;
using Client.Models;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>One spell of the spell book: its icon frame (blank without art), its name and the player's level in it.</summary>
    public sealed class MagicCell : DXControl
    {
        public readonly MagicInfo Info;
        private readonly DXLabel NameLabel, LevelLabel;

        public MagicCell(MagicInfo info)
        {
            Info = info;
            Size = new Size(230, 40);
            Border = true;
            BorderColour = Color.FromArgb(99, 83, 50);
            BackColour = Color.FromArgb(25, 20, 0);
            // The icon frame is only a bordered box; no image is set on it here.
            new DXControl { Parent = this, Location = new Point(4, 4), Size = new Size(32, 32), Border = true, BorderColour = Color.FromArgb(60, 50, 30), IsControl = false };
            NameLabel = new DXLabel { Parent = this, Location = new Point(42, 4), ForeColour = Color.White, IsControl = false, Text = info.Name };
            LevelLabel = new DXLabel { Parent = this, Location = new Point(42, 21), IsControl = false };
            Hint = info.Name;
            RefreshLevel();
        }

        public void RefreshLevel()
        {
            ClientUserMagic magic = null;
            // With no current user, TryGetValue is skipped, magic stays null, and the spell shows
            // as not learned.
            MapObject.User?.Magics.TryGetValue(Info, out magic);
            LevelLabel.Text = magic == null ? CEnvir.Language.MagicTooltipNotLearned : string.Format(CEnvir.Language.MagicDialogLevelFormat, magic.Level);
            LevelLabel.ForeColour = magic == null ? Color.Gray : Color.LightGreen;
        }
    }
}
