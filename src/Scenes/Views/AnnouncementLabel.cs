/*
 * Declares an empty window with no window type, custom sizing and automatic visibility; the
 * constructor adds nothing.
 */
using Client.Controls;

namespace Client.Scenes.Views
{
    public sealed class AnnouncementLabel : DXWindow
    {
        public override UserModels.WindowType Type => UserModels.WindowType.None;
        public override bool CustomSize => true;
        public override bool AutomaticVisibility => true;

        public AnnouncementLabel()
        {
        }
    }
}
