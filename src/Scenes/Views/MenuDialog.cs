/*
 * Builds a menu window, 120 pixels wide, whose buttons are added at run time by callers. Each
 * AddButton call stacks a full-width button under the previous ones, runs the given action on its
 * click, and grows the window's height to fit every button so far. The close button is hidden.
 */
using Client.Controls;
using Client.Envir;
using Client.UserControls;
using Client.UserModels;

namespace Client.Scenes.Views
{
    /// <summary>The menu: one button for each window the player opens at will.</summary>
    public sealed class MenuDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public ConfigWindow ConfigBox = new ConfigWindow { Visible = false };
        private readonly List<DXButton> Buttons = new List<DXButton>();

        public MenuDialog()
        {
            Text = CEnvir.Language.MenuDialogTitle;
            CloseButton.Visible = false;
            SetClientSize(new Size(120, 0));
        }

        public DXButton AddButton(string label, Action click)
        {
            DXButton button = new DXButton
            {
                Parent = this,
                AutoGrowToText = false,
                Size = new Size(ClientArea.Width, DefaultHeight),
                Location = new Point(ClientArea.X, ClientArea.Y + Buttons.Count * (DefaultHeight + 2)),
                Label = { Text = label },
            };
            button.MouseClick += (o, e) => click();
            Buttons.Add(button);
            // Only the height changes: with three buttons the client area becomes 3 ×
            // (DefaultHeight + 2) tall.
            SetClientSize(new Size(ClientArea.Width, Buttons.Count * (DefaultHeight + 2)));
            return button;
        }
    }
}
