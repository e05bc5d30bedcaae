/*
 * Creates the activity, hunt analyzer, event calendar, PvP event and daily reward windows hidden
 * under the scene, centring all but the hunt analyzer. Menu toggles are added for the activity,
 * calendar and PvP windows; the other two get no button here.
 */
using Client.Controls;
using Client.Envir;
using Client.Scenes.Views;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public ActivityDialog ActivityBox;
        public HuntAnalyzerDialog HuntAnalyzerBox;
        public EventCalendarDialog EventCalendarBox;
        public PvpEventDialog PvpEventBox;
        public DailyRewardDialog DailyRewardBox;

        partial void CreateActivityWindows()
        {
            ActivityBox = Centre(new ActivityDialog { Parent = this, Visible = false });
            // Pinned near the right edge. For example, a scene 1024 wide gives x = 754.
            HuntAnalyzerBox = new HuntAnalyzerDialog { Parent = this, Visible = false, Location = new Point(Size.Width - 270, 40) };
            EventCalendarBox = Centre(new EventCalendarDialog { Parent = this, Visible = false });
            PvpEventBox = Centre(new PvpEventDialog { Parent = this, Visible = false });
            DailyRewardBox = Centre(new DailyRewardDialog { Parent = this, Visible = false });

            MenuBox.AddButton(CEnvir.Language.MenuDialogActivityButtonLabel, () => ActivityBox.Visible = !ActivityBox.Visible);
            // The button's label is the calendar window's own title, so the window must be created
            // before this line.
            MenuBox.AddButton(EventCalendarBox.TitleLabel.Text, () => EventCalendarBox.Visible = !EventCalendarBox.Visible);
            MenuBox.AddButton(CEnvir.Language.MenuDialogPvpEventButtonLabel, () => PvpEventBox.Visible = !PvpEventBox.Visible);
        }

        /// <summary>
        /// Centres using the window's current size, so the size must already be set. Integer
        /// division rounds down: a 1024x768 scene and a 300x200 window give (362, 284). A window
        /// larger than the scene gets negative coordinates.
        /// </summary>
        private T Centre<T>(T window) where T : DXControl
        {
            window.Location = new Point((Size.Width - window.Size.Width) / 2, (Size.Height - window.Size.Height) / 2);
            return window;
        }
    }
}
