/*
 * Builds two modal windows that show themselves as soon as they are constructed: a message box
 * with OK or Yes/No buttons, and a one-line text prompt. Each sizes its client area, places its
 * children relative to ClientArea, adds footer buttons and calls ShowInScene. The buttons' own
 * handlers only dispose the window, so callers attach their own MouseClick handlers to the exposed
 * buttons to act on the choice.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Envir;
using Client.UserModels;

namespace Client.Controls
{
    public enum DXMessageBoxButtons
    {
        OK,
        YesNo,
    }

    public enum DialogAction
    {
        None,
    }

    /// <summary>A modal message in the middle of the scene; any of its buttons closes it.</summary>
    public sealed class DXMessageBox : DXWindow
    {
        public DXLabel Label;
        public DXButton OKButton, YesButton, NoButton;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXMessageBox(string message, string caption, DXMessageBoxButtons buttons)
        {
            Modal = true;
            Text = caption;
            HasFooter = true;
            CloseButton.Visible = false;

            Label = new DXLabel { Parent = this, AutoSize = false, ForeColour = Color.White, IsControl = false, DrawFormat = TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix, Text = message };
            // The message is measured wrapped at the label's 320-pixel width so the window fits
            // it; client height is the text height plus 10, never below 20.
            Size text = TextRenderer.MeasureText(message ?? string.Empty, Label.Font, new Size(320, int.MaxValue), TextFormatFlags.WordBreak);
            SetClientSize(new Size(340, Math.Max(20, text.Height + 10)));
            Label.Location = new Point(ClientArea.X + 10, ClientArea.Y + 5);
            // The label gets 4 pixels more than the measured height.
            Label.Size = new Size(320, text.Height + 4);

            if (buttons == DXMessageBoxButtons.YesNo)
            {
                // The Yes/No pair sits 85 left and 5 right of centre, and the OK button's x
                // centres a button 80 wide.
                YesButton = AddButton(CEnvir.Language.CommonControlYes, Size.Width / 2 - 85);
                NoButton = AddButton(CEnvir.Language.CommonControlNo, Size.Width / 2 + 5);
            }
            else
                OKButton = AddButton(CEnvir.Language.CommonControlOk, (Size.Width - 80) / 2);

            ShowInScene();
        }

        private DXButton AddButton(string text, int x)
        {
            // Buttons sit 8 pixels below the client area, in the footer.
            DXButton button = new DXButton { Parent = this, Location = new Point(x, ClientArea.Bottom + 8), Label = { Text = text } };
            button.MouseClick += (o, e) => Dispose();
            return button;
        }

        public static DXMessageBox Show(string message, string caption, DialogAction action = DialogAction.None)
        {
            // Show always builds an OK-only box.
            return new DXMessageBox(message, caption, DXMessageBoxButtons.OK);
        }
    }

    /// <summary>A modal prompt for one line of text.</summary>
    public sealed class DXInputWindow : DXWindow
    {
        public DXLabel Label;
        public DXTextBox ValueTextBox;
        public DXButton ConfirmButton, CancelButton;
        /// <summary>
        /// Value reads the text box's current text each time.
        /// </summary>
        public string Value => ValueTextBox.TextBox.Text;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXInputWindow(string message, string caption)
        {
            Modal = true;
            Text = caption;
            HasFooter = true;
            CloseButton.Visible = false;
            SetClientSize(new Size(300, 60));

            Label = new DXLabel { Parent = this, ForeColour = Color.White, IsControl = false, Location = new Point(ClientArea.X + 10, ClientArea.Y + 6), Text = message };
            ValueTextBox = new DXTextBox { Parent = this, Location = new Point(ClientArea.X + 10, ClientArea.Y + 30), Size = new Size(280, 20) };
            ConfirmButton = new DXButton { Parent = this, Location = new Point(Size.Width / 2 - 85, ClientArea.Bottom + 8), Label = { Text = CEnvir.Language.CommonControlConfirm } };
            CancelButton = new DXButton { Parent = this, Location = new Point(Size.Width / 2 + 5, ClientArea.Bottom + 8), Label = { Text = CEnvir.Language.CommonControlCancel } };
            ConfirmButton.MouseClick += (o, e) => Dispose();
            CancelButton.MouseClick += (o, e) => Dispose();

            ShowInScene();
            // Focus goes to the text box once the window is in the scene, so typing goes straight
            // into it.
            FocusControl = ValueTextBox;
        }
    }
}
