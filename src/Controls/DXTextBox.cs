/*
 * A single-line text box drawn by the engine. Keys reach OnKeyPress only while this control holds
 * the focus. They pass first through the hidden WinForms TextBox's own KeyPress handlers and then
 * edit TextBox.Text directly. TextChanged and every Process frame copy the text into the child
 * label, adding a caret during the first half of each second.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Envir;

namespace Client.Controls
{
    /// <summary>A one-line text field; its text lives in a hidden WinForms TextBox (TextBox.Text, TextBox.TextChanged, TextBox.KeyPress) and is typed while it has the focus.</summary>
    public class DXTextBox : DXControl
    {
        public readonly TextBox TextBox = new KeyTextBox();
        /// <summary>
        /// Exposes the protected OnKeyPress so that handlers attached to TextBox.KeyPress can see a
        /// key, and mark it handled, before the default editing below runs.
        /// </summary>
        private sealed class KeyTextBox : TextBox { public void Press(KeyPressEventArgs e) => OnKeyPress(e); }
        private readonly DXLabel Label;

        public DXTextBox()
        {
            BackColour = Color.FromArgb(16, 16, 16);
            Border = true;
            Label = new DXLabel { Parent = this, Location = new Point(2, 2), ForeColour = Color.White, Outline = false, IsControl = false };
            TextBox.TextChanged += (o, e) => UpdateLabel();
        }

        private void UpdateLabel() => Label.Text = TextBox.Text + (FocusControl == this && CEnvir.Now.Millisecond < 500 ? "|" : string.Empty);

        public override void Process()
        {
            base.Process();
            UpdateLabel();
        }

        public override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Enabled) FocusControl = this;
        }

        public override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (FocusControl != this || e.Handled) return;
            ((KeyTextBox)TextBox).Press(e);
            if (e.Handled) return;
            if (e.KeyChar == '\b')
            {
                // Backspace removes the last character; on empty text it does nothing. Other
                // control characters are ignored, and printable ones are appended only while the
                // text is shorter than MaxLength.
                if (TextBox.Text.Length > 0) TextBox.Text = TextBox.Text.Substring(0, TextBox.Text.Length - 1);
            }
            else if (!char.IsControl(e.KeyChar) && TextBox.Text.Length < TextBox.MaxLength)
                TextBox.Text += e.KeyChar;
            e.Handled = true;
        }
    }
}
