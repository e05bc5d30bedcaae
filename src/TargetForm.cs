/*
 * Sets up the fixed-size main window at Config.GameSize. It forwards every listed mouse and key
 * input straight to DXControl's static handlers.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;

namespace Client
{
    /// <summary>The main window: its client area shows the renderer's back buffer; its mouse and keys go to the active scene's controls.</summary>
    public class TargetForm : Form
    {
        public TargetForm()
        {
            Text = "Client";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // The FixedSingle border and the disabled maximize box stop the user from resizing the
            // window, so its client area keeps Config.GameSize.
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = Config.GameSize;
            BackColor = Color.Black;
            // With Opaque, UserPaint and AllPaintingInWmPaint set, WinForms does not erase or fill
            // the background itself. The black BackColor therefore does not paint over what is
            // drawn onto the window.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Opaque, true);
        }

        /// <summary>
        /// None of these overrides calls base, so the form's own MouseMove, KeyDown and similar
        /// events are never raised. Input reaches only DXControl.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) => DXControl.DoMouseMove(e);
        protected override void OnMouseDown(MouseEventArgs e) => DXControl.DoMouseDown(e);
        protected override void OnMouseUp(MouseEventArgs e) => DXControl.DoMouseUp(e);
        protected override void OnMouseDoubleClick(MouseEventArgs e) => DXControl.DoMouseDoubleClick(e);
        protected override void OnMouseWheel(MouseEventArgs e) => DXControl.DoMouseWheel(e);
        protected override void OnKeyDown(KeyEventArgs e) => DXControl.DoKeyDown(e);
        protected override void OnKeyUp(KeyEventArgs e) => DXControl.DoKeyUp(e);
        protected override void OnKeyPress(KeyPressEventArgs e) => DXControl.DoKeyPress(e);
    }
}
