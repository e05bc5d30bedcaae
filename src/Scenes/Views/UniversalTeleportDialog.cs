/*
 * A window that lists teleport destinations. SetEntries rebuilds the list box from a supplied list
 * and writes each entry's level and rebirth requirement or recommendation into its row. The
 * Teleport button sends a UniversalTeleportSelect with the selected map index and hides the
 * window. The button is enabled only while the selected row carries a destination. UpdateButton
 * keeps it in step on every selection change and after each rebuild.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Scenes.Views;

public sealed class UniversalTeleportDialog : DXWindow
{
    private readonly DXLabel InfoLabel;
    private readonly DXListBox DestinationList;
    private readonly DXButton TeleportButton;

    public override WindowType Type => WindowType.None;
    public override bool CustomSize => false;
    public override bool AutomaticVisibility => false;

    /// <summary>
    /// Replaced on each SetEntries call. It is never null afterwards, because a null list becomes
    /// an empty one.
    /// </summary>
    private List<ClientUniversalTeleportInfo> Entries = new();

    public UniversalTeleportDialog()
    {
        TitleLabel.Text = CEnvir.Language.UniversalTeleportTitle;
        HasFooter = true;
        SetClientSize(new Size(430, 360));

        InfoLabel = new DXLabel
        {
            Parent = this,
            Location = new Point(ClientArea.X + 10, ClientArea.Y + 8),
            Size = new Size(410, 38),
            AutoSize = false,
            DrawFormat = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix,
            Text = CEnvir.Language.UniversalTeleportInfo,
            ForeColour = Color.FromArgb(198, 166, 99)
        };

        DestinationList = new DXListBox
        {
            Parent = this,
            Location = new Point(ClientArea.X + 10, ClientArea.Y + 52),
            Size = new Size(410, 250)
        };
        DestinationList.selectedItemChanged += (o, e) => UpdateButton();

        // Placed in the footer below the client area. Its right edge sits 10 px inside
        // ClientArea.Right, since the width is 120 and the left edge is at Right - 130.
        TeleportButton = new DXButton
        {
            Parent = this,
            Location = new Point(ClientArea.Right - 130, ClientArea.Bottom + 7),
            ButtonType = ButtonType.Default,
            Size = new Size(120, DXControl.DefaultHeight)
        };
        TeleportButton.Label.Text = CEnvir.Language.UniversalTeleportButton;
        TeleportButton.Enabled = false;
        TeleportButton.MouseClick += (o, e) =>
        {
            // A row with a null Item, such as the empty-list placeholder, sends nothing.
            if (DestinationList.SelectedItem?.Item is not ClientUniversalTeleportInfo entry) return;

            CEnvir.Enqueue(new UniversalTeleportSelect { MapIndex = entry.MapIndex });
            // The window hides right after the request is queued, without waiting for any reply.
            Visible = false;
        };
    }

    public void SetEntries(List<ClientUniversalTeleportInfo> list)
    {
        Entries = list ?? new();

        // Loops over a snapshot of the children. Only list items are disposed; other child
        // controls are kept.
        foreach (DXControl control in new List<DXControl>(DestinationList.Controls))
            if (control is DXListBoxItem && !control.IsDisposed)
                control.Dispose();

        // Clears any selection that pointed at a row just disposed.
        DestinationList.SelectedItem = null;

        if (Entries.Count == 0)
        {
            _ = new DXListBoxItem
            {
                Parent = DestinationList,
                Label = { Text = CEnvir.Language.UniversalTeleportEmpty },
                Item = null
            };
            // The early return skips the scroll-bar and layout refresh at the end.
            TeleportButton.Enabled = false;
            return;
        }

        foreach (ClientUniversalTeleportInfo entry in Entries)
        {
            string recommendation;
            // A zero in both fields counts as having no requirement; the same rule applies to the
            // recommendation.
            bool hasRequirement = entry.MinimumLevel > 0 || entry.MinimumRebirth > 0;
            bool hasRecommendation = entry.RecommendedLevel > 0 || entry.ProgressionRebirth > 0;

            // For example, MinimumLevel 40 with RecommendedLevel 50 formats both texts and joins
            // them with " · ". If all four values are zero, the open-route text is used.
            if (hasRequirement && hasRecommendation)
            {
                string requirement = string.Format(CEnvir.Language.UniversalTeleportRequirementFormat, entry.MinimumLevel, entry.MinimumRebirth);
                string recommended = string.Format(CEnvir.Language.UniversalTeleportRecommendedFormat, entry.RecommendedLevel, entry.ProgressionRebirth);
                recommendation = $"{requirement} · {recommended}";
            }
            else if (hasRequirement)
            {
                recommendation = string.Format(CEnvir.Language.UniversalTeleportRequirementFormat, entry.MinimumLevel, entry.MinimumRebirth);
            }
            else if (hasRecommendation)
            {
                recommendation = string.Format(CEnvir.Language.UniversalTeleportRecommendedFormat, entry.RecommendedLevel, entry.ProgressionRebirth);
            }
            else
            {
                recommendation = CEnvir.Language.UniversalTeleportOpenRoute;
            }

            _ = new DXListBoxItem
            {
                Parent = DestinationList,
                Label = { Text = $"{entry.Name}   ({recommendation})" },
                Item = entry
            };
        }

        // Refreshes the scroll bar and layout after the rows are added. UpdateButton then runs
        // with the selection cleared, so the button stays disabled until a row is picked.
        DestinationList.UpdateScrollBar();
        DestinationList.UpdateItems();
        UpdateButton();
    }

    private void UpdateButton()
        => TeleportButton.Enabled = DestinationList.SelectedItem?.Item is ClientUniversalTeleportInfo;
}
