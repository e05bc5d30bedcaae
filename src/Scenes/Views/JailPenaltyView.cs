/*
 * Shows a movable window with a countdown of remaining jail time, captioned in Polish or English
 * depending on the configured language. StartCountdown fixes an absolute end time and shows the
 * window only when the given seconds are positive. While the window is visible, Process re-reads
 * the language and redraws the time each frame. When the time runs out, the label is reset to
 * 00:00:00 and the window hides itself. Stop does the same at once.
 */
using Client.Controls;
using Client.Envir;
using System.Windows.Forms;
using S = Library.Network.ServerPackets;

namespace Client.Scenes.Views;

public class JailPenaltyView : DXWindow
{
    private readonly DXLabel CaptionLabel;
    private readonly DXLabel TimeLabel;

    /// <summary>
    /// Absolute deadline. The remaining time is recomputed from CEnvir.Now on every update instead
    /// of being counted down per frame.
    /// </summary>
    private DateTime EndTime;
    /// <summary>
    /// Language that the title and caption were last built for, so Process rebuilds the text only
    /// when Config.Language changes.
    /// </summary>
    private string LastLanguage;

    public override UserModels.WindowType Type => UserModels.WindowType.JailTime;
    public override bool CustomSize => false;
    public override bool AutomaticVisibility => false;

    private static bool Polish => Config.Language == "Polish";

    public JailPenaltyView()
    {
        HasTitle = true;
        Movable = true;
        CloseButton.Visible = false;
        SetClientSize(new Size(250, 52));
        BackColour = Color.FromArgb(170, 20, 20, 20);
        Border = true;

        CaptionLabel = new DXLabel
        {
            Parent = this,
            AutoSize = false,
            Size = new Size(ClientArea.Width - 16, 18),
            Location = new Point(ClientArea.X + 8, ClientArea.Y + 5),
            DrawFormat = TextFormatFlags.HorizontalCenter |
                         TextFormatFlags.VerticalCenter |
                         TextFormatFlags.SingleLine,
            ForeColour = Color.FromArgb(198, 166, 99),
            Outline = true,
            IsControl = false
        };

        TimeLabel = new DXLabel
        {
            Parent = this,
            AutoSize = false,
            Size = new Size(ClientArea.Width - 16, 25),
            Location = new Point(ClientArea.X + 8, ClientArea.Y + 23),
            DrawFormat = TextFormatFlags.HorizontalCenter |
                         TextFormatFlags.VerticalCenter |
                         TextFormatFlags.SingleLine,
            Font = new Font(Config.FontName, CEnvir.FontSize(14F), FontStyle.Bold),
            ForeColour = Color.White,
            Outline = true,
            IsControl = false,
            Text = "00:00:00"
        };

        RefreshLanguage();
    }

    private void RefreshLanguage()
    {
        LastLanguage = Config.Language;
        TitleLabel.Text = Polish ? "Więzienie" : "Jail";
        CaptionLabel.Text = Polish ? "Pozostały czas kary" : "Penalty time remaining";
    }

    public void StartCountdown(int seconds)
    {
        // Negative input is clamped so the deadline is never earlier than now.
        EndTime = CEnvir.Now.AddSeconds(Math.Max(0, seconds));
        RefreshLanguage();
        UpdateCountdown();
        // Set after UpdateCountdown, which hides the window when no time remains; a positive count
        // re-shows it here.
        Visible = seconds > 0;
    }

    public void Stop()
    {
        Visible = false;
        TimeLabel.Text = "00:00:00";
    }

    private void UpdateCountdown()
    {
        TimeSpan remaining = EndTime - CEnvir.Now;
        if (remaining.TotalSeconds <= 0)
        {
            TimeLabel.Text = "00:00:00";
            Visible = false;
            return;
        }

        // TotalHours is used so that hours do not wrap at a day: 90061 seconds gives 25 hours, 1
        // minute, 1 second and is shown as "25:01:01".
        int hours = Math.Max(0, (int)remaining.TotalHours);
        TimeLabel.Text = $"{hours:00}:{remaining.Minutes:00}:{remaining.Seconds:00}";
    }

    public override void Process()
    {
        base.Process();
        // A hidden window does no language or time work, so an expired or stopped countdown stays
        // at 00:00:00.
        if (!Visible)
            return;

        if (!string.Equals(LastLanguage, Config.Language, StringComparison.Ordinal))
            RefreshLanguage();

        UpdateCountdown();
    }
}
