/*
 * Runs a movable help window: a HelpMenu on the left lists topics from Globals.HelpInfoList, and
 * one HelpContainer per topic fills the right. Choosing a menu entry raises the menu's
 * SelectedChanged, which sets Selected. The setter then hides the old container, raises this
 * dialog's own event, and updates and shows the new one. Position and visibility persist per game
 * resolution through a WindowSetting record, created on the first LoadSettings and kept current by
 * the location and visibility overrides. RefreshLanguage reapplies localized text to the title,
 * the close hint, the menu labels and every container.
 */
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Models;
using Client.UserModels;
using Library;
using Library.SystemModels;
using MirDB;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Client.Scenes.Views
{
    public sealed class HelpDialog : DXImageControl
    {
        #region Properties

        public WindowType Type => WindowType.HelpBox;

        public DXLabel TitleLabel;
        public DXButton CloseButton;

        public HelpMenu Menu;

        public WindowSetting Settings;

        private HelpContainer _Selected;
        /// <summary>
        /// The setter is private, so only a menu selection change sets it.
        /// </summary>
        public HelpContainer Selected
        {
            get { return _Selected; }
            private set
            {
                var oldValue = _Selected;
                _Selected = value;

                OnSelectedChanged(oldValue, value);
            }
        }
        public event EventHandler<EventArgs> SelectedChanged;
        public void OnSelectedChanged(HelpContainer oValue, HelpContainer nValue)
        {
            // The old container is hidden before the event fires. The new one is updated before it
            // becomes visible, so it never shows stale content.
            if (oValue != null) oValue.Visible = false;

            SelectedChanged?.Invoke(this, EventArgs.Empty);

            if (nValue != null) nValue.Update();

            if (nValue != null) nValue.Visible = true;
        }
        #endregion

        #region Methods

        public void LoadSettings()
        {
            // Does nothing until CEnvir.Loaded is set, leaving Settings null.
            if (Type == WindowType.None || !CEnvir.Loaded) return;

            // Settings records are keyed by both game resolution and window type, so each screen
            // size keeps its own position.
            Settings = CEnvir.WindowSettings.Binding.FirstOrDefault(x => x.Resolution == Config.GameSize && x.Window == Type);

            if (Settings != null)
            {
                ApplySettings();
            }
            else
            {
                // A new record takes the window's current size and location. ApplySettings is not
                // called, so the window keeps its constructed state.
                Settings = CEnvir.WindowSettings.CreateNewObject();
                Settings.Resolution = Config.GameSize;
                Settings.Window = Type;

                Settings.Size = Size;
                Settings.Location = Location;
            }
        }

        public void ApplySettings()
        {
            if (Settings == null) return;

            Location = Settings.Location;
            Visible = Settings.Visible;
        }

        public override void OnLocationChanged(Point oValue, Point nValue)
        {
            base.OnLocationChanged(oValue, nValue);

            // Writes the location back only while IsMoving is set, so only a drag in progress is
            // recorded.
            if (Settings != null && IsMoving)
                Settings.Location = nValue;
        }
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            // A window that becomes visible is brought to the front, and the new visibility is
            // stored for the next load.
            if(IsVisible) BringToFront();
            if (Settings != null) Settings.Visible = nValue;            
            base.OnIsVisibleChanged(oValue, nValue);
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape closes the window through the close button. The key is marked handled
                    // unless EscapeCloseAll is on, which lets it reach other windows too.
                    if (CloseButton.Visible)
                    {
                        CloseButton.InvokeMouseClick();

                        if(!Config.EscapeCloseAll) e.Handled = true;
                    }
                    break;
            }
        }
        #endregion

        public List<HelpContainer> Items = new List<HelpContainer>();

        public HelpDialog()
        {
            LibraryFile = LibraryFile.ProgUse;
            Index = 9300;

            Movable = true;
            Sort = true;
            DropShadow = true;

            TitleLabel = new DXLabel
            {
                Text = CEnvir.Language.HelpDialogTitle,
                Parent = this,
                Font = new Font(Config.FontName, CEnvir.FontSize(10F), FontStyle.Bold),
                ForeColour = Constants.PrimaryColour,
                Outline = true,
                OutlineColour = Color.Black,
                IsControl = false,
            };
            // Centres the title horizontally on the dialog's width at construction time.
            TitleLabel.Location = new Point((Size.Width - TitleLabel.Size.Width) / 2, 8);

            CloseButton = new DXButton
            {
                Parent = this,
                Index = 15,
                LibraryFile = LibraryFile.Interface,

                Hint = CEnvir.Language.CommonControlClose,
                HintPosition = HintPosition.Left,
            };
            // Places the close button at the top right, one pixel in from the edge.
            CloseButton.Location = new Point(Size.Width - CloseButton.Size.Width - 1, 0);
            CloseButton.MouseClick += (o, e) => Visible = false;

            Menu = new HelpMenu
            {
                Parent = this,
                Location = new Point(13, 70)
            };
            Menu.SelectedChanged += (o, e) =>
            {
                Selected = Menu.GetAndUpdateSelected();
            };

            // Must run after Menu is created, because each container is also registered with the
            // menu.
            Add();
        }


        private void Add()
        {
            // Topics are added in ascending Order, which sets their sequence in the menu.
            foreach (HelpInfo info in Globals.HelpInfoList.Binding.OrderBy(x => x.Order))
            {
                Add(info);
            }
        }
        private void Add(HelpInfo info)
        {
            // All containers share the same bounds and start hidden. Only the selected one is
            // shown.
            HelpContainer container = new HelpContainer(info)
            {
                Parent = this,
                Size = new Size(535, 312),
                Location = new Point(178, 68),
                Visible = false,
            };

            Items.Add(container);
            Menu.Add(container);
        }

        public void RefreshLanguage()
        {
            TitleLabel.Text = CEnvir.Language.HelpDialogTitle;
            CloseButton.Hint = CEnvir.Language.CommonControlClose;
            if (Menu?.Items != null)
            {
                foreach (var kv in Menu.Items)
                {
                    // Skips any menu entry that lacks a label or help info, and relabels the rest
                    // with the title in the current language.
                    if (kv.Key?.Label != null && kv.Value?.Info != null) kv.Key.Label.Text = kv.Value.Info.GetTitle(Config.Language);
                }
            }
            foreach (var it in Items) it?.RefreshLanguage();
        }
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, then the child references are cleared. IsDisposed is
            // checked before each Dispose call so no control is disposed twice.
            base.Dispose(disposing);
            if (disposing)
            {
                if (TitleLabel != null)
                {
                    if (!TitleLabel.IsDisposed) TitleLabel.Dispose();
                    TitleLabel = null;
                }
                if (CloseButton != null)
                {
                    if (!CloseButton.IsDisposed) CloseButton.Dispose();
                    CloseButton = null;
                }
                if (Menu != null)
                {
                    if (!Menu.IsDisposed) Menu.Dispose();
                    Menu = null;
                }
                _Selected = null;
            }
        }
    }
}
