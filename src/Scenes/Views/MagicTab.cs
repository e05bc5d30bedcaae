/*
 * Shows one magic school's spell cells as a scrolling column inside a tab, with a two-line header
 * above them. A tab is built either straight from a MagicSchool or from a class plus a branch
 * name; the branch is mapped to a school that picks the tab icon, and the hint then shows the
 * branch name. Cells live as children of ContentContainer. OnSizeChanged places the header,
 * container and scroll bar and sets the scroll range from the MagicCell heights. UpdateLocations
 * then stacks the cells shifted by ScrollBar.Value, and runs again on resize, scroll-bar changes
 * and the mouse wheel. RefreshHeader counts cells when it is called, so the count in the header
 * only changes when it is called again.
 */
using Client.Controls;
using System.Drawing;
using System.Windows.Forms;
using Library;
using System;
using System.Linq;

namespace Client.Scenes.Views
{
    public sealed class MagicTab : DXTab
    {
        /// <summary>
        /// Height reserved above the cell area for the two labels; OnSizeChanged subtracts it when
        /// sizing the content container and the scroll bar.
        /// </summary>
        private const int HeaderAreaHeight = 28;
        /// <summary>
        /// Fixed once in the school constructor; RefreshHeader uses it to pick the header's school
        /// name.
        /// </summary>
        public readonly MagicSchool School;
        public DXControl ContentContainer;
        public DXVScrollBar ScrollBar;
        public DXLabel HeaderLabel, LegendLabel;

        /// <summary>
        /// Lays out the children from the new size: labels across the top, cells below, scroll bar
        /// on the right. It then recomputes the scroll range and re-stacks the cells, because both
        /// depend on the visible height.
        /// </summary>
        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);

            HeaderLabel.Location = new Point(6, 2);
            // Labels leave 42 pixels on the right so they don't run under the scroll bar column.
            HeaderLabel.Size = new Size(Size.Width - 42, 14);

            LegendLabel.Location = new Point(6, 15);
            LegendLabel.Size = new Size(Size.Width - 42, 12);

            ContentContainer.Location = new Point(0, 29);
            // Content starts just below the header area, and its height is clamped at zero.
            // Example: a tab 300 high gives a container 300 - 28 - 3 = 269 high.
            ContentContainer.Size = new Size(Size.Width - 32, Math.Max(0, Size.Height - HeaderAreaHeight - 3));

            ScrollBar.Size = new Size(20, Size.Height - HeaderAreaHeight);
            ScrollBar.Location = new Point(Size.Width - 30, 26);

            // Sums each MagicCell's height plus the 5-pixel gap; other child types are skipped, so
            // they never add to the scroll range.
            var maxValue = 0;
            foreach (DXControl control in ContentContainer.Controls)
            {
                if (control as MagicCell == null) continue;
                maxValue += control.Size.Height + 5;
            }

            // Drops the gap counted after the last cell. Example: three cells 40 high give 3 × 45
            // - 5 = 130.
            ScrollBar.MaxValue = Math.Max(0, maxValue - 5);
            // The visible span is the container height less 6, clamped at zero. A 269-high
            // container gives 263, so the 130 in the example above fits and needs no scrolling.
            ScrollBar.VisibleSize = Math.Max(0, ContentContainer.Size.Height - 6);

            UpdateLocations();
        }

        /// <summary>
        /// Runs the school constructor first with the school mapped from the branch. It then
        /// replaces that constructor's school-name hint with the branch name.
        /// </summary>
        public MagicTab(string branch, MirClass @class) : this(GetBranchIcon(@class, branch))
        {
            TabButton.Hint = GetBranchText(branch);
        }

        /// <summary>
        /// Maps a class and branch name to the school whose icon the tab uses. Branch names must
        /// match exactly, case included. An unknown class or branch falls through to Active, so
        /// such a tab shows the Active icon.
        /// </summary>
        private static MagicSchool GetBranchIcon(MirClass @class, string branch)
        {
            switch (@class)
            {
                case MirClass.Warrior:
                    switch (branch)
                    {
                        case "Weapon": return MagicSchool.Active;
                        case "Control": return MagicSchool.Toggle;
                        case "Vanguard": return MagicSchool.Passive;
                    }
                    break;

                case MirClass.Wizard:
                    switch (branch)
                    {
                        case "Fire": return MagicSchool.Fire;
                        case "Storm": return MagicSchool.Storm;
                        case "Frost/Wind": return MagicSchool.Ice;
                    }
                    break;

                case MirClass.Priest:
                    switch (branch)
                    {
                        case "Holy": return MagicSchool.Holy;
                        case "Curse/Talisman": return MagicSchool.Curse;
                        case "Summoning": return MagicSchool.Shadow;
                    }
                    break;

                case MirClass.Assassin:
                    switch (branch)
                    {
                        case "Blade": return MagicSchool.Blade;
                        case "Shadow": return MagicSchool.Assassination;
                        case "Survival": return MagicSchool.Survival;
                    }
                    break;
            }

            return MagicSchool.Active;
        }

        /// <summary>
        /// Gives the branch's hint text: the Polish label when the configured language is Polish,
        /// ignoring case, and otherwise the branch name unchanged. A branch with no Polish entry
        /// also comes back as given.
        /// </summary>
        private static string GetBranchText(string branch)
        {
            bool polish = string.Equals(Client.Envir.Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
            if (!polish) return branch;

            switch (branch)
            {
                case "Weapon": return "Broń";
                case "Control": return "Kontrola";
                case "Vanguard": return "Awangarda";
                case "Fire": return "Ogień";
                case "Storm": return "Burza";
                case "Frost/Wind": return "Mróz/Wiatr";
                case "Holy": return "Świętość";
                case "Curse/Talisman": return "Klątwa/Talizman";
                case "Summoning": return "Przywołania";
                case "Blade": return "Ostrze";
                case "Shadow": return "Cień";
                case "Survival": return "Przetrwanie";
                default: return branch;
            }
        }

        /// <summary>
        /// Builds the children in order: header label, legend label, content container, tab icon,
        /// scroll bar. RefreshHeader comes last because it reads ContentContainer and School, so
        /// both must already be set.
        /// </summary>
        public MagicTab(MagicSchool school)
        {
            School = school;

            TabButton.LibraryFile = LibraryFile.Interface;
            TabButton.Hint = GetSchoolText(school);

            // The tab draws no background or border of its own; the red border colour only matters
            // if Border is switched on.
            BackColour = Color.Empty;
            Border = false;
            BorderColour = Color.Red;

            Location = new Point(10, 30);

            HeaderLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Font = new Font(Client.Envir.Config.FontName, Client.Envir.CEnvir.FontSize(9), FontStyle.Bold),
                ForeColour = Constants.PrimaryColour,
                Outline = true,
                OutlineColour = Color.Black,
                IsControl = false,
            };

            LegendLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                ForeColour = Color.Silver,
                IsControl = false,
            };

            // The container only holds and clips the cells. PassThrough lets mouse input reach
            // what lies under its empty space.
            ContentContainer = new DXControl
            {
                Parent = this,
                BackColour = Color.Empty,
                Border = false,
                PassThrough = true,
                IsControl = true,
            };

            // Each school picks a normal sprite index from the Interface library. Hover and
            // pressed share the next index, so the button looks the same when hovered and when
            // pressed. Schools not listed here get no index assigned in this method.
            switch (school)
            {
                case MagicSchool.Active:
                    TabButton.Index = 166;
                    TabButton.HoverIndex = 167;
                    TabButton.PressedIndex = 167;
                    break;

                case MagicSchool.Passive:
                    TabButton.Index = 168;
                    TabButton.HoverIndex = 169;
                    TabButton.PressedIndex = 169;
                    break;

                case MagicSchool.Toggle:
                    TabButton.Index = 170;
                    TabButton.HoverIndex = 171;
                    TabButton.PressedIndex = 171;
                    break;

                case MagicSchool.Horse:
                    TabButton.Index = 172;
                    TabButton.HoverIndex = 173;
                    TabButton.PressedIndex = 173;
                    break;

                case MagicSchool.Fire:
                    TabButton.Index = 174;
                    TabButton.HoverIndex = 175;
                    TabButton.PressedIndex = 175;
                    break;

                case MagicSchool.Ice:
                    TabButton.Index = 176;
                    TabButton.HoverIndex = 177;
                    TabButton.PressedIndex = 177;
                    break;

                case MagicSchool.Storm:
                    TabButton.Index = 178;
                    TabButton.HoverIndex = 179;
                    TabButton.PressedIndex = 179;
                    break;

                case MagicSchool.Wind:
                    TabButton.Index = 180;
                    TabButton.HoverIndex = 181;
                    TabButton.PressedIndex = 181;
                    break;

                case MagicSchool.Shadow:
                    TabButton.Index = 182;
                    TabButton.HoverIndex = 183;
                    TabButton.PressedIndex = 183;
                    break;

                case MagicSchool.Holy:
                    TabButton.Index = 184;
                    TabButton.HoverIndex = 185;
                    TabButton.PressedIndex = 185;
                    break;

                case MagicSchool.Curse:
                    TabButton.Index = 186;
                    TabButton.HoverIndex = 187;
                    TabButton.PressedIndex = 187;
                    break;

                case MagicSchool.Summon:
                    TabButton.Index = 188;
                    TabButton.HoverIndex = 189;
                    TabButton.PressedIndex = 189;
                    break;

                case MagicSchool.Survival:
                    TabButton.Index = 190;
                    TabButton.HoverIndex = 191;
                    TabButton.PressedIndex = 191;
                    break;

                case MagicSchool.Blade:
                    TabButton.Index = 192;
                    TabButton.HoverIndex = 193;
                    TabButton.PressedIndex = 193;
                    break;

                case MagicSchool.Assassination:
                    TabButton.Index = 194;
                    TabButton.HoverIndex = 195;
                    TabButton.PressedIndex = 195;
                    break;

                // None reuses the Toggle sprites, 170 and 171.
                case MagicSchool.None:
                    TabButton.Index = 170;
                    TabButton.HoverIndex = 171;
                    TabButton.PressedIndex = 171;
                    break;
            }

            // The arrow and thumb images come from the Interface library. Its range and visible
            // size stay unset until the first OnSizeChanged.
            ScrollBar = new DXVScrollBar
            {
                Parent = this,
                BackColour = Color.Empty,
                Border = false,
                UpButton = { Index = 61, LibraryFile = LibraryFile.Interface },
                DownButton = { Index = 62, LibraryFile = LibraryFile.Interface },
                PositionBar = { Index = 60, LibraryFile = LibraryFile.Interface },
                ShowBackgroundSlider = true,
            };
            // Moving the scroll bar re-stacks the cells at once, so scrolling with the bar shifts
            // them without waiting for a resize.
            ScrollBar.ValueChanged += (o, e) => UpdateLocations();

            RefreshHeader();
        }

        /// <summary>
        /// Returns the localized display name for a school from the client language table. Any
        /// value not listed, None included, gets the "None" text.
        /// </summary>
        private static string GetSchoolText(MagicSchool school)
        {
            switch (school)
            {
                case MagicSchool.Active:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolActive;
                case MagicSchool.Passive:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolPassive;
                case MagicSchool.Toggle:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolToggle;
                case MagicSchool.Horse:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolHorse;
                case MagicSchool.Fire:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolFire;
                case MagicSchool.Ice:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolIce;
                case MagicSchool.Storm:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolLightning;
                case MagicSchool.Wind:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolWind;
                case MagicSchool.Shadow:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolPhantom;
                case MagicSchool.Holy:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolHoly;
                case MagicSchool.Curse:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolDark;
                case MagicSchool.Summon:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolPhysical;
                case MagicSchool.Survival:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolAtrocity;
                case MagicSchool.Blade:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolKill;
                case MagicSchool.Assassination:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolAssassination;
                default:
                    return Client.Envir.CEnvir.Language.MagicDialogSchoolNone;
            }
        }

        /// <summary>
        /// Sets the header to the school name and the number of MagicCell children, in Polish or
        /// English after the configured language. The legend gets fixed text in the same language.
        /// Called from the constructor while the container is still empty, it shows 0, so it must
        /// be called again after cells are added or removed.
        /// </summary>
        public void RefreshHeader()
        {
            bool polish = string.Equals(Client.Envir.Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
            int count = ContentContainer.Controls.OfType<MagicCell>().Count();

            HeaderLabel.Text = polish
                ? $"{GetSchoolText(School)} • {count} skilli"
                : $"{GetSchoolText(School)} • {count} skills";

            LegendLabel.Text = polish
                ? "Układ: R/poz. • auto-learn"
                : "Order: R/Lv • auto-learn";
        }

        /// <summary>
        /// Stacks every MagicCell from top to bottom at x = 5 with 5-pixel gaps, starting 4 pixels
        /// down and shifted up by the scroll value. Example: cells 40 high at scroll 0 sit at y =
        /// 4, 49 and 94; at scroll 20 they sit at -16, 29 and 74, and the top one is partly hidden.
        /// Children that are not MagicCell keep their own positions and take no space.
        /// </summary>
        public void UpdateLocations()
        {
            const int border = 5;

            int offset = 4 - ScrollBar.Value;

            foreach (DXControl control in ContentContainer.Controls)
            {
                if (control as MagicCell == null) continue;

                control.Location = new Point(border, offset);
                offset += control.Size.Height + border;
            }
        }

        /// <summary>
        /// Lets the base handle the wheel first, then re-stacks the cells from whatever
        /// ScrollBar.Value is afterwards.
        /// </summary>
        public override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            UpdateLocations();
        }

        /// <summary>
        /// Releases the four child controls only on an explicit dispose, after the base has run.
        /// The IsDisposed checks skip any child that is already disposed. Setting each field to
        /// null afterwards marks it as released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (HeaderLabel != null)
                {
                    if (!HeaderLabel.IsDisposed) HeaderLabel.Dispose();
                    HeaderLabel = null;
                }

                if (LegendLabel != null)
                {
                    if (!LegendLabel.IsDisposed) LegendLabel.Dispose();
                    LegendLabel = null;
                }

                if (ContentContainer != null)
                {
                    if (!ContentContainer.IsDisposed) ContentContainer.Dispose();
                    ContentContainer = null;
                }

                if (ScrollBar != null)
                {
                    if (!ScrollBar.IsDisposed) ScrollBar.Dispose();
                    ScrollBar = null;
                }
            }
        }
    }
}
