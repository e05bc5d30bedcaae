using Client.Controls;
using Client.UserModels;

namespace Client.UserControls
{
    /// <summary>The settings window: its tabs are DXConfigTabs with a section for each setting.</summary>
    public sealed class ConfigWindow : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXTabControl TabControl;

        public ConfigWindow()
        {
            SetClientSize(new Size(360, 300));
            TabControl = new DXTabControl { Parent = this, Location = ClientArea.Location, Size = ClientArea.Size };
        }
    }
}
