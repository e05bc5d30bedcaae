/*
 * Base for framed dialogs. The constructor builds a title label and a close button that hides the
 * window. ClientArea and SetClientSize convert between the outer size and the space inside the
 * title, footer and margins. LoadSettings must run after the environment has loaded. It applies
 * the stored setting for the current game size and window type, or creates one from the window's
 * present state. After that, the change handlers write moves, resizes and visibility back into
 * that setting.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Envir;
using Client.UserModels;

namespace Client.Controls
{
    /// <summary>A framed window with a title bar (it is dragged by it), a close button and a client area, keeping its place in its window setting.</summary>
    public abstract class DXWindow : DXControl
    {
        public const int TitleHeight = 28, FooterHeight = 40, Margin = 6;

        public DXLabel TitleLabel;
        public DXButton CloseButton;
        public WindowSetting Settings;
        public bool AllowResize, Modal;

        public abstract WindowType Type { get; }
        /// <summary>The window's size is kept in its setting.</summary>
        public abstract bool CustomSize { get; }
        /// <summary>Whether the window shows is kept in its setting.</summary>
        public abstract bool AutomaticVisibility { get; }

        private bool _HasTitle = true, _HasFooter;
        /// <summary>
        /// Only toggles the label; ClientArea and SetClientSize read the flag each time they run,
        /// so the current size is not recomputed.
        /// </summary>
        public bool HasTitle { get => _HasTitle; set { _HasTitle = value; TitleLabel.Visible = value; } }
        public bool HasFooter { get => _HasFooter; set => _HasFooter = value; }

        public Rectangle ClientArea
        {
            get
            {
                int top = HasTitle ? TitleHeight : Margin;
                // A 300×200 window with a title and no footer has a client area at (6, 28) of
                // 288×166.
                return new Rectangle(Margin, top, Math.Max(0, Size.Width - Margin * 2), Math.Max(0, Size.Height - top - (HasFooter ? FooterHeight : Margin)));
            }
        }

        protected DXWindow()
        {
            BackColour = Constants.WindowBackColour;
            Border = true;
            Movable = true;
            Sort = true;

            TitleLabel = new DXLabel
            {
                Parent = this,
                Font = new Font(Config.FontName, CEnvir.FontSize(10F), FontStyle.Bold),
                ForeColour = Constants.PrimaryColour,
                IsControl = false,
                Location = new Point(10, 6),
            };
            CloseButton = new DXButton
            {
                Parent = this,
                Size = new Size(20, 20),
                Label = { Text = "X" },
                Hint = CEnvir.Language?.CommonControlClose,
                HintPosition = HintPosition.Left,
            };
            CloseButton.MouseClick += (o, e) => Visible = false;
        }

        public void SetClientSize(Size clientSize)
        {
            // The inverse of ClientArea: a 288×166 client area with a title and no footer gives
            // back 300×200.
            Size = new Size(clientSize.Width + Margin * 2, clientSize.Height + (HasTitle ? TitleHeight : Margin) + (HasFooter ? FooterHeight : Margin));
        }

        public override void OnTextChanged(string oValue, string nValue)
        {
            base.OnTextChanged(oValue, nValue);
            TitleLabel.Text = nValue;
        }

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            // Keeps the close button 5 pixels in from the right edge whenever the width changes.
            CloseButton.Location = new Point(nValue.Width - CloseButton.Size.Width - 5, 4);
            if (Settings != null && CustomSize) Settings.Size = nValue;
        }

        public override void OnLocationChanged(Point oValue, Point nValue)
        {
            base.OnLocationChanged(oValue, nValue);
            if (Settings != null && IsMoving) Settings.Location = nValue;
        }

        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);
            if (nValue) BringToFront();
            if (Settings != null && AutomaticVisibility) Settings.Visible = nValue;
        }

        public override void OnMouseDown(MouseEventArgs e)
        {
            bool movable = Movable;
            // Movability is narrowed for this one call so that base dragging starts only from a
            // press within the top 28 pixels. Without a title, the whole window can be dragged.
            // The saved flag is restored right after.
            Movable = movable && (!HasTitle || e.Y - DisplayArea.Y < TitleHeight);
            base.OnMouseDown(e);
            Movable = movable;
        }

        /// <summary>Escape closes the window through its close button; with Escape Close All on, the key is left unhandled so the other open windows close too.</summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Escape is ignored when something already handled it or the close button is hidden,
            // so windows with a hidden close button stay open.
            if (e.Handled || e.KeyCode != Keys.Escape || !CloseButton.Visible) return;
            CloseButton.InvokeMouseClick();
            if (!Config.EscapeCloseAll) e.Handled = true;
        }

        /// <summary>Finds the window's setting for this game size, or makes one from where it stands.</summary>
        public void LoadSettings()
        {
            // Before loading, or for WindowType.None, Settings stays null, and each write-back in
            // the change handlers is then skipped.
            if (Type == WindowType.None || !CEnvir.Loaded) return;
            Settings = CEnvir.WindowSettings.Binding.FirstOrDefault(x => x.Resolution == Config.GameSize && x.Window == Type);
            if (Settings != null)
            {
                ApplySettings();
                return;
            }
            // With no stored record for this resolution and window, a new one captures the current
            // location, size and visibility, so nothing moves on first load.
            Settings = CEnvir.WindowSettings.CreateNewObject();
            Settings.Resolution = Config.GameSize;
            Settings.Window = Type;
            Settings.Size = Size;
            Settings.Location = Location;
            Settings.Visible = Visible;
        }

        public void ApplySettings()
        {
            if (Settings == null) return;
            Location = Settings.Location;
            // Location is always restored; size and visibility only for windows that say they keep
            // them in the setting.
            if (CustomSize) Size = Settings.Size;
            if (AutomaticVisibility) Visible = Settings.Visible;
        }

        protected override void DrawControl()
        {
            base.DrawControl();
            if (HasTitle) Shared.Rendering.RenderingPipelineManager.FillRectangle(new Rectangle(DisplayArea.X, DisplayArea.Y, Size.Width, TitleHeight - 2), Color.FromArgb(40, 28, 14), false);
        }

        /// <summary>Places a new dialog in the middle of the scene, above everything.</summary>
        protected void ShowInScene()
        {
            Parent = ActiveScene;
            // Centred with integer division; a window larger than the scene gets a negative
            // coordinate.
            if (ActiveScene != null) Location = new Point((ActiveScene.Size.Width - Size.Width) / 2, (ActiveScene.Size.Height - Size.Height) / 2);
            BringToFront();
        }
    }
}
