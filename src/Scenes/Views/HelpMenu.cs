/*
 * HelpMenu stacks one 150-pixel-wide button for each HelpContainer added and maps each button to
 * its container. A click records that button and raises SelectedChanged. A handler then calls
 * GetAndUpdateSelected to recolour the buttons and get the chosen page. HelpContainer holds one
 * HelpInfo and a word-wrapped label kept 10 pixels inside its bounds, whose text RefreshLanguage
 * fills.
 */
using Client.Controls;
using Client.Envir;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>The help window's topic list: one button per page, stacked; a click selects that page.</summary>
    public sealed class HelpMenu : DXControl
    {
        public Dictionary<DXButton, HelpContainer> Items = new Dictionary<DXButton, HelpContainer>();
        public event EventHandler<EventArgs> SelectedChanged;
        private DXButton Clicked;

        public void Add(HelpContainer container)
        {
            DXButton button = new DXButton
            {
                Parent = this,
                AutoGrowToText = false,
                Size = new Size(150, DefaultHeight),
                Location = new Point(0, Items.Count * (DefaultHeight + 2)),
                Label = { Text = container.Info.GetTitle(Config.Language) },
            };
            button.MouseClick += (o, e) =>
            {
                // Clicked is set before the event fires so that handlers read the new choice.
                Clicked = button;
                SelectedChanged?.Invoke(this, EventArgs.Empty);
            };
            Items[button] = container;
            // The height grows to cover every button, including the 2-pixel gap after the last
            // one.
            Size = new Size(150, Items.Count * (DefaultHeight + 2));
        }

        /// <summary>The clicked topic's page; its button is lit and the others are not.</summary>
        public HelpContainer GetAndUpdateSelected()
        {
            // Only the clicked button gets the highlight colour; every other button goes back to
            // Color.Empty.
            foreach (DXButton button in Items.Keys) button.BackColour = button == Clicked ? Color.FromArgb(110, 85, 40) : Color.Empty;
            // Returns null until a button has been clicked.
            return Clicked == null ? null : Items[Clicked];
        }
    }

    /// <summary>One help page: its topic's text, in the configured language.</summary>
    public sealed class HelpContainer : DXControl
    {
        public HelpInfo Info;
        public DXLabel TextLabel;

        public HelpContainer(HelpInfo info)
        {
            Info = info;
            TextLabel = new DXLabel { Parent = this, AutoSize = false, Location = new Point(10, 10), ForeColour = Color.White, DrawFormat = System.Windows.Forms.TextFormatFlags.WordBreak };
        }

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            // Keeps a 10-pixel margin on each side, clamped at 0, so a container under 20 pixels
            // wide gives a zero-width label.
            TextLabel.Size = new Size(Math.Max(0, nValue.Width - 20), Math.Max(0, nValue.Height - 20));
        }

        /// <summary>
        /// Update only re-reads the text.
        /// </summary>
        public void Update() => RefreshLanguage();

        public void RefreshLanguage()
        {
            // Polish text is used only when the setting is Polish and that text is non-empty;
            // otherwise Text is used.
            TextLabel.Text = Config.Language == "Polish" && !string.IsNullOrEmpty(Info.TextPolish) ? Info.TextPolish : Info.Text;
        }
    }
}
