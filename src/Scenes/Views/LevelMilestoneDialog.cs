/*
 * Presents a centred three-choice offer for a level milestone and sends the player's pick back.
 * ShowOffer fills the title, message and button labels from the server packet and remembers the
 * level. Clicking a button calls Select, which disables all three buttons and queues a
 * LevelMilestoneSelect carrying that level and the button's index. Selected is called with the
 * reply: it hides the dialog and posts any non-blank message as system chat.
 */
using Client.Controls;
using Client.Envir;
using Library;
using Library.Network.ClientPackets;
using Library.Network.ServerPackets;
using System.Windows.Forms;

namespace Client.Scenes.Views;

public sealed class LevelMilestoneDialog : DXWindow
{
    public override UserModels.WindowType Type => UserModels.WindowType.None;
    public override bool CustomSize => false;
    public override bool AutomaticVisibility => false;

    private readonly DXLabel _title;
    private readonly DXLabel _message;
    private readonly DXButton[] _options = new DXButton[3];
    /// <summary>
    /// Level of the offer on screen. Selections are refused while it is zero or less.
    /// </summary>
    private int _level;

    public LevelMilestoneDialog()
    {
        HasFooter = false;
        HasTitle = false;
        Movable = true;
        CloseButton.Visible = false;
        Border = true;
        BackColour = Color.FromArgb(185, 10, 10, 10);
        Opacity = 0.96F;
        SetClientSize(new Size(380, 190));

        _title = new DXLabel { Parent = this, Location = new Point(ClientArea.X + 8, ClientArea.Y + 8), Size = new Size(ClientArea.Width - 16, 24), AutoSize = false, Outline = true, ForeColour = Color.Gold, Font = new Font(Config.FontName, CEnvir.FontSize(10F), FontStyle.Bold), DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine };
        _message = new DXLabel { Parent = this, Location = new Point(ClientArea.X + 12, ClientArea.Y + 38), Size = new Size(ClientArea.Width - 24, 48), AutoSize = false, Outline = true, ForeColour = Color.White, DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak };
        for (int i = 0; i < _options.Length; i++)
        {
            // A per-iteration copy of i. The for-loop variable is shared across iterations, so
            // capturing i directly would make every button send 3.
            int choice = i;
            // The buttons are stacked 29 pixels apart at Y offsets 94, 123 and 152, each 25 high.
            _options[i] = new DXButton { Parent = this, Location = new Point(ClientArea.X + 35, ClientArea.Y + 94 + i * 29), Size = new Size(ClientArea.Width - 70, 25) };
            _options[i].MouseClick += (_, _) => Select(choice);
        }
        Visible = false;
    }

    public void ShowOffer(LevelMilestoneOffer packet)
    {
        _level = packet.Level;
        _title.Text = packet.Title ?? string.Empty;
        _message.Text = packet.Message ?? string.Empty;
        // Null texts from the packet become empty labels rather than failing.
        _options[0].Label.Text = packet.Option0 ?? string.Empty;
        _options[1].Label.Text = packet.Option1 ?? string.Empty;
        _options[2].Label.Text = packet.Option2 ?? string.Empty;
        SetButtonsEnabled(true);
        Visible = true;
        if (CEnvir.Target != null)
        {
            Size size = CEnvir.Target.ClientSize;
            // Centres the dialog in the render target's client area and clamps it at 0 so it never
            // starts off-screen. For example, a 1024-wide client and a 400-wide window give X =
            // 312.
            Location = new Point(Math.Max(0, (size.Width - Size.Width) / 2), Math.Max(0, (size.Height - Size.Height) / 2));
        }
    }

    public void Selected(string message)
    {
        Visible = false;
        // Blank or whitespace messages only close the dialog. Chat is skipped when there is no
        // active game scene.
        if (!string.IsNullOrWhiteSpace(message))
            GameScene.Game?.ReceiveChat(message, MessageType.System);
    }

    private void Select(int choice)
    {
        // Ignores clicks once the dialog is hidden or before any offer has set a positive level.
        if (!Visible || _level <= 0)
            return;
        // Disabling before sending stops repeated clicks from queueing several selections. The
        // buttons are re-enabled only by the next ShowOffer.
        SetButtonsEnabled(false);
        CEnvir.Enqueue(new LevelMilestoneSelect { Level = _level, Choice = choice });
    }

    private void SetButtonsEnabled(bool enabled)
    {
        foreach (DXButton button in _options)
            button.Enabled = enabled;
    }
}
