using System.Drawing;
using System.Windows.Forms;
using Client.Envir;

namespace Client
{
    /// <summary>The main window: its client area shows the renderer's back buffer.</summary>
    public class TargetForm : Form
    {
        public TargetForm()
        {
            Text = "Client";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = Config.GameSize;
            BackColor = Color.Black;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Opaque, true);
        }
    }
}
