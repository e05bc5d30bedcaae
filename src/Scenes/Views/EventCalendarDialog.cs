/*
 * Shows a weekly schedule of recurring events in two tabs, Today and Week, with a summary line for
 * the event that is running or comes next. Entries come in through SetEntries with a server time,
 * and the gap from the local clock is kept so that every later status is judged on server time.
 * RefreshDisplay sorts the list Monday-first, filters out today's entries, sizes the scroll bars
 * and fills four reused EventCalendarRow controls per tab from the scroll position. Process
 * repeats this once a second while the dialog is visible, so countdowns and status colours keep
 * moving. Each entry recurs on one weekday, and GetThisWeekStart picks the one occurrence that the
 * status, summary and next-start logic all share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;

namespace Client.Scenes.Views
{
    /// <summary>
    /// Window that owns the calendar list and all of its date logic. The row controls call back
    /// into its static helpers for names, day labels, status text and colours.
    /// </summary>
    public sealed class EventCalendarDialog : DXWindow
    {
        #region Properties

        public override WindowType Type => WindowType.None;

        public override bool CustomSize => false;

        public override bool AutomaticVisibility => false;

        private DXTabControl _tabControl;

        private DXTab _todayTab, _weekTab;

        private DXLabel _summaryTitle, _summaryValue;

        private DXButton _refreshButton;

        private DXLabel _todayDayHeader, _todayTimeHeader, _todayEventHeader, _todayStatusHeader;

        private DXLabel _weekDayHeader, _weekTimeHeader, _weekEventHeader, _weekStatusHeader;

        private DXLabel _todayEmptyLabel, _weekEmptyLabel;

        private DXVScrollBar _todayScroll, _weekScroll;

        private EventCalendarRow[] _todayRows, _weekRows;

        /// <summary>
        /// Entries exactly as last given to SetEntries, in their given order. RefreshSummary scans
        /// this order, so the first active entry in it wins.
        /// </summary>
        private List<ClientEventCalendarInfo> _entries = new();

        /// <summary>
        /// Subset of _weekEntries whose Day matches the server's current weekday, kept in the
        /// week's sort order.
        /// </summary>
        private List<ClientEventCalendarInfo> _todayEntries = new();

        /// <summary>
        /// All entries sorted Monday through Sunday, then by start time, then by SortOrder. These
        /// are the rows shown on the Week tab.
        /// </summary>
        private List<ClientEventCalendarInfo> _weekEntries = new();

        /// <summary>
        /// Server time minus local time, measured when SetEntries runs. It stays zero until then,
        /// so ServerNow equals the local clock before the first list arrives.
        /// </summary>
        private TimeSpan _serverOffset = TimeSpan.Zero;

        /// <summary>
        /// Starts at MinValue so the first Process call while visible refreshes at once, and later
        /// calls run no more than once per second.
        /// </summary>
        private DateTime _nextDisplayRefresh = DateTime.MinValue;

        /// <summary>
        /// Every text in the dialog switches on this flag. Any language other than exactly "Polish"
        /// shows English.
        /// </summary>
        private static bool Polish => Config.Language == "Polish";

        #endregion

        #region Constructors

        public EventCalendarDialog()
        {
            // The control offsets below are relative to ClientArea, so the client size must be set
            // before they are computed.
            SetClientSize(new Size(540, 360));

            _summaryTitle = new DXLabel
            {
                Parent = this,
                Location = new Point(10 + ClientArea.X, 9 + ClientArea.Y),
                ForeColour = Color.FromArgb(198, 166, 99)
            };

            _summaryValue = new DXLabel
            {
                Parent = this,
                Location = new Point(145 + ClientArea.X, 9 + ClientArea.Y),
                AutoSize = false,
                Size = new Size(285, 22),
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis,
                ForeColour = Color.White
            };

            // Sits at the top right of the client area, beside the summary line, 100 pixels in
            // from the right edge.
            _refreshButton = new DXButton
            {
                Parent = this,
                Location = new Point(ClientArea.Right - 100, 4 + ClientArea.Y),
                Size = new Size(90, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                AutoGrowToText = false
            };
            // Only sends a request packet. The shown list changes only when SetEntries is called.
            _refreshButton.MouseClick += (o, e) => RequestRefresh();

            _tabControl = new DXTabControl
            {
                Parent = this,
                Location = new Point(ClientArea.X, 40 + ClientArea.Y),
                Size = new Size(ClientArea.Width, ClientArea.Height - 40),
            };

            _todayTab = new DXTab
            {
                Parent = _tabControl,
                TabButton = { Size = new Size(140, TabHeight) },
                Border = true
            };
            _weekTab = new DXTab
            {
                Parent = _tabControl,
                TabButton = { Size = new Size(140, TabHeight) },
                Border = true
            };

            // Tab contents must exist before RefreshLanguage, because it writes into the header
            // and empty-state labels and then calls RefreshDisplay, which reads the scroll bars
            // and rows.
            CreateTodayTab();
            CreateWeekTab();
            RefreshLanguage();
        }

        #endregion

        #region Public Methods

        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);

            // Each time the dialog opens it asks for a fresh schedule, so it does not rely on data
            // from an earlier opening.
            if (nValue)
                RequestRefresh();
        }

        public override void Process()
        {
            base.Process();

            // Hidden dialogs do no work. While visible, a full redraw is throttled to one per
            // second so that "In 12m"-style countdowns and ACTIVE/Finished states move forward on
            // their own.
            if (!Visible || CEnvir.Now < _nextDisplayRefresh) return;

            _nextDisplayRefresh = CEnvir.Now.AddSeconds(1);
            // false keeps the user's scroll position during periodic updates.
            RefreshDisplay(false);
        }

        public void SetEntries(List<ClientEventCalendarInfo> list, DateTime serverTime)
        {
            // Example: server says 12:00:05 while local time is 12:00:00, so the offset is +5 s.
            // ServerNow then adds those 5 s to every later local reading.
            _serverOffset = serverTime - CEnvir.Now;
            // A null list is treated as empty, so the dialog shows its empty-state texts rather
            // than failing.
            _entries = list ?? new List<ClientEventCalendarInfo>();
            // New data resets both scroll bars to the top, because the old position may point past
            // the new list.
            RefreshDisplay(true);
        }

        public void RefreshLanguage()
        {
            TitleLabel.Text = Polish ? "Kalendarz wydarzeń" : "Event Calendar";
            _summaryTitle.Text = Polish ? "Najbliższy event:" : "Next event:";
            _refreshButton.Label.Text = Polish ? "Odśwież" : "Refresh";

            _todayTab.TabButton.Label.Text = Polish ? "Dzisiaj" : "Today";
            _weekTab.TabButton.Label.Text = Polish ? "Tydzień" : "Week";

            var day = Polish ? "Dzień" : "Day";
            var time = Polish ? "Godzina" : "Time";
            var eventName = Polish ? "Wydarzenie" : "Event";
            // Both language branches use the same word here.
            var status = Polish ? "Status" : "Status";

            _todayDayHeader.Text = day;
            _todayTimeHeader.Text = time;
            _todayEventHeader.Text = eventName;
            _todayStatusHeader.Text = status;
            _weekDayHeader.Text = day;
            _weekTimeHeader.Text = time;
            _weekEventHeader.Text = eventName;
            _weekStatusHeader.Text = status;

            _todayEmptyLabel.Text = Polish ? "Brak zaplanowanych eventów na dziś." : "No scheduled events today.";
            _weekEmptyLabel.Text = Polish ? "Brak aktywnych wpisów w harmonogramie." : "No active schedule entries.";

            // Summary and status texts are rebuilt straight away in the new language, without
            // waiting for the next Process tick.
            RefreshDisplay(false);
        }

        #endregion

        #region Private Methods

        private void CreateTodayTab()
        {
            CreateHeaders(_todayTab, out _todayDayHeader, out _todayTimeHeader, out _todayEventHeader, out _todayStatusHeader);
            // Four rows are reused as a window over the list; scrolling changes which entries they
            // show and creates no new controls.
            _todayRows = new EventCalendarRow[4];

            _todayScroll = new DXVScrollBar
            {
                Parent = _todayTab,
                Location = new Point(_todayTab.Size.Width - 22, 42),
                Size = new Size(14, _todayTab.Size.Height - 54),
                VisibleSize = _todayRows.Length,
                Change = 3
            };
            // Scrolling only refills the rows from the current lists. Sorting and filtering stay
            // as they were until the next RefreshDisplay.
            _todayScroll.ValueChanged += (o, e) => RefreshRows(_todayEntries, _todayRows, _todayScroll, false);

            for (var i = 0; i < _todayRows.Length; i++)
            {
                _todayRows[i] = new EventCalendarRow
                {
                    Parent = _todayTab,
                    Location = new Point(8, 41 + (i * 57))
                };
                // Forwards the wheel to the scroll bar, so scrolling over any row moves the list.
                _todayRows[i].MouseWheel += _todayScroll.DoMouseWheel;
            }

            _todayEmptyLabel = new DXLabel
            {
                Parent = _todayTab,
                Location = new Point(18, 70),
                ForeColour = Color.Gray,
                Visible = false
            };
        }

        private void CreateWeekTab()
        {
            CreateHeaders(_weekTab, out _weekDayHeader, out _weekTimeHeader, out _weekEventHeader, out _weekStatusHeader);
            _weekRows = new EventCalendarRow[4];

            _weekScroll = new DXVScrollBar
            {
                Parent = _weekTab,
                Location = new Point(_weekTab.Size.Width - 22, 42),
                Size = new Size(14, _weekTab.Size.Height - 54),
                VisibleSize = _weekRows.Length,
                Change = 3
            };
            // Same as the Today tab, but with showDay true, because the week list mixes several
            // weekdays.
            _weekScroll.ValueChanged += (o, e) => RefreshRows(_weekEntries, _weekRows, _weekScroll, true);

            for (var i = 0; i < _weekRows.Length; i++)
            {
                _weekRows[i] = new EventCalendarRow
                {
                    Parent = _weekTab,
                    Location = new Point(8, 41 + (i * 57))
                };
                _weekRows[i].MouseWheel += _weekScroll.DoMouseWheel;
            }

            _weekEmptyLabel = new DXLabel
            {
                Parent = _weekTab,
                Location = new Point(18, 70),
                ForeColour = Color.Gray,
                Visible = false
            };
        }

        /// <summary>
        /// The day, time and event headers sit 8 pixels right of the matching row labels, because
        /// rows are placed at x = 8 inside the tab.
        /// </summary>
        private static void CreateHeaders(DXTab tab, out DXLabel day, out DXLabel time, out DXLabel eventName, out DXLabel status)
        {
            day = new DXLabel { Parent = tab, Location = new Point(16, 17), ForeColour = Color.FromArgb(198, 166, 99) };
            time = new DXLabel { Parent = tab, Location = new Point(72, 17), ForeColour = Color.FromArgb(198, 166, 99) };
            eventName = new DXLabel { Parent = tab, Location = new Point(132, 17), ForeColour = Color.FromArgb(198, 166, 99) };
            status = new DXLabel { Parent = tab, Location = new Point(414, 17), ForeColour = Color.FromArgb(198, 166, 99) };
        }

        private void RequestRefresh()
        {
            CEnvir.Enqueue(new EventCalendarRequest());
        }

        /// <summary>
        /// Local clock moved by the offset captured in SetEntries. All status and countdown checks
        /// go through this value.
        /// </summary>
        private DateTime ServerNow => CEnvir.Now + _serverOffset;

        private void RefreshDisplay(bool resetScroll)
        {
            var now = ServerNow;

            // WeekOrder maps Sunday (0) to 7, so the list runs Monday (1) through Sunday (7). Ties
            // on day fall back to start time and then to SortOrder.
            _weekEntries = _entries
                .OrderBy(x => WeekOrder((DayOfWeek)x.Day))
                .ThenBy(x => x.StartTime)
                .ThenBy(x => x.SortOrder)
                .ToList();
            // Filters the already sorted list, so today's rows keep time order without a second
            // sort.
            _todayEntries = _weekEntries.Where(x => x.Day == (int)now.DayOfWeek).ToList();

            if (resetScroll)
            {
                _todayScroll.Value = 0;
                _weekScroll.Value = 0;
            }

            _todayEmptyLabel.Visible = _todayEntries.Count == 0;
            _weekEmptyLabel.Visible = _weekEntries.Count == 0;
            // MaxValue is the full count and not count minus four; with VisibleSize 4 this lets
            // the bar reach the last rows.
            _todayScroll.MaxValue = _todayEntries.Count;
            _weekScroll.MaxValue = _weekEntries.Count;

            RefreshRows(_todayEntries, _todayRows, _todayScroll, false);
            RefreshRows(_weekEntries, _weekRows, _weekScroll, true);
            RefreshSummary(now);
        }

        /// <summary>
        /// Row i shows source[i + scroll.Value]. Rows past the end of the list get a null Info and
        /// are hidden, so a short list leaves empty slots blank.
        /// </summary>
        private void RefreshRows(List<ClientEventCalendarInfo> source, EventCalendarRow[] rows, DXVScrollBar scroll, bool showDay)
        {
            var now = ServerNow;

            for (var i = 0; i < rows.Length; i++)
            {
                var index = i + scroll.Value;
                if (index >= source.Count)
                {
                    rows[i].Info = null;
                    rows[i].Visible = false;
                    continue;
                }

                // ShowDay must be set before Info, because the Info setter draws the text straight
                // away using the current ShowDay.
                rows[i].ShowDay = showDay;
                rows[i].Info = source[index];
                // Status text and colour are worked out here against one ServerNow reading taken
                // for this pass.
                rows[i].RefreshState(now);
            }
        }

        private void RefreshSummary(DateTime now)
        {
            if (_entries.Count == 0)
            {
                _summaryValue.Text = Polish ? "Brak zaplanowanych wydarzeń." : "No scheduled events.";
                return;
            }

            // A running event takes priority. Its countdown is measured to the end of its current
            // occurrence, not to a start.
            var active = _entries.FirstOrDefault(x => IsActive(x, now));
            if (active != null)
            {
                var name = LocalName(active);
                var remaining = GetThisWeekEnd(active, now) - now;
                _summaryValue.Text = Polish
                    ? $"AKTYWNY: {name} ({FormatRemaining(remaining)} do końca)"
                    : $"ACTIVE: {name} ({FormatRemaining(remaining)} remaining)";
                return;
            }

            ClientEventCalendarInfo next = null;
            var nextTime = DateTime.MaxValue;

            // Picks the entry whose next start is earliest. The strict comparison keeps the first
            // one in _entries order when two start at the same moment.
            foreach (var info in _entries)
            {
                var start = GetNextStart(info, now);
                if (start >= nextTime) continue;
                nextTime = start;
                next = info;
            }

            if (next == null)
            {
                _summaryValue.Text = Polish ? "Brak zaplanowanych wydarzeń." : "No scheduled events.";
                return;
            }

            // Example: a Friday 20:00 event seen on Thursday 18:30 reads "Fri 20:00 – name (1d
            // 1h)".
            _summaryValue.Text = $"{DayName((DayOfWeek)next.Day)} {next.StartTime:hh\\:mm} – {LocalName(next)} ({FormatRemaining(nextTime - now)})";
        }

        /// <summary>
        /// Null-safe on info; the caller gets null when info or the chosen name is null.
        /// </summary>
        internal static string LocalName(ClientEventCalendarInfo info) => Polish ? info?.NamePolish : info?.NameEnglish;
        internal static string LocalDetails(ClientEventCalendarInfo info) => Polish ? info?.DetailsPolish : info?.DetailsEnglish;

        internal static string DayName(DayOfWeek day)
        {
            if (Polish)
            {
                switch (day)
                {
                    case DayOfWeek.Monday: return "Pon";
                    case DayOfWeek.Tuesday: return "Wt";
                    case DayOfWeek.Wednesday: return "Śr";
                    case DayOfWeek.Thursday: return "Czw";
                    case DayOfWeek.Friday: return "Pt";
                    case DayOfWeek.Saturday: return "Sob";
                    case DayOfWeek.Sunday: return "Nie";
                }
            }

            // Also reached when the Polish switch finds no match. Any value outside Monday to
            // Saturday, including out-of-range casts, reads "Sun".
            switch (day)
            {
                case DayOfWeek.Monday: return "Mon";
                case DayOfWeek.Tuesday: return "Tue";
                case DayOfWeek.Wednesday: return "Wed";
                case DayOfWeek.Thursday: return "Thu";
                case DayOfWeek.Friday: return "Fri";
                case DayOfWeek.Saturday: return "Sat";
                default: return "Sun";
            }
        }

        /// <summary>
        /// Uses this week's occurrence only. On Wednesday, an event from Monday that has ended
        /// shows Finished and not a countdown to next Monday.
        /// </summary>
        internal static string StatusText(ClientEventCalendarInfo info, DateTime now)
        {
            var start = GetThisWeekStart(info, now);
            // A zero or negative duration counts as one minute, so every event has a non-empty
            // active window. The same rule is repeated in StatusColour, IsActive, GetThisWeekStart,
            // GetThisWeekEnd and GetNextStart and must stay the same in all of them.
            var end = start.AddMinutes(Math.Max(1, info.DurationMinutes));

            if (now >= start && now < end)
                return Polish ? "AKTYWNY" : "ACTIVE";

            if (now < start)
            {
                var remaining = start - now;
                // The exact countdown is shown only within 24 hours of the start. Later starts
                // show a plain Upcoming.
                return remaining.TotalHours <= 24
                    ? (Polish ? "Za " + FormatRemaining(remaining) : "In " + FormatRemaining(remaining))
                    : (Polish ? "Nadchodzący" : "Upcoming");
            }

            return Polish ? "Zakończony" : "Finished";
        }

        /// <summary>
        /// Same three cases as StatusText, in the same order: green while running, gold before
        /// start, grey after it ends.
        /// </summary>
        internal static Color StatusColour(ClientEventCalendarInfo info, DateTime now)
        {
            var start = GetThisWeekStart(info, now);
            var end = start.AddMinutes(Math.Max(1, info.DurationMinutes));

            if (now >= start && now < end) return Color.LimeGreen;
            if (now < start) return Color.Gold;
            return Color.Gray;
        }

        internal static bool IsActive(ClientEventCalendarInfo info, DateTime now)
        {
            var start = GetThisWeekStart(info, now);
            return now >= start && now < start.AddMinutes(Math.Max(1, info.DurationMinutes));
        }

        /// <summary>
        /// Returns the occurrence in the Monday-based week that contains now. Example: now is
        /// Wednesday 10:00, so todayOffset = (3 + 6) % 7 = 2 and monday is two days back. An event
        /// with Day 0 (Sunday) gets eventOffset 6, which is the coming Sunday. An event with Day 1
        /// at 18:00 gets this week's Monday 18:00, which is already past. Last week's occurrence is
        /// kept while it still runs, so a Sunday 23:00 event that lasts past midnight is active early
        /// on Monday.
        /// </summary>
        private static DateTime GetThisWeekStart(ClientEventCalendarInfo info, DateTime now)
        {
            var todayOffset = ((int)now.DayOfWeek + 6) % 7;
            var monday = now.Date.AddDays(-todayOffset);
            var eventOffset = (info.Day + 6) % 7;
            var start = monday.AddDays(eventOffset).Add(info.StartTime);
            var previous = start.AddDays(-7);
            return previous.AddMinutes(Math.Max(1, info.DurationMinutes)) > now ? previous : start;
        }

        /// <summary>
        /// Used by the summary line to count down to the moment the active occurrence ends.
        /// </summary>
        private static DateTime GetThisWeekEnd(ClientEventCalendarInfo info, DateTime now)
        {
            return GetThisWeekStart(info, now).AddMinutes(Math.Max(1, info.DurationMinutes));
        }

        /// <summary>
        /// Moves a finished occurrence one week ahead. Example: on Wednesday 10:00, a Monday 18:00
        /// event of 60 minutes ended Monday 19:00, so this returns next Monday 18:00.
        /// </summary>
        private static DateTime GetNextStart(ClientEventCalendarInfo info, DateTime now)
        {
            var start = GetThisWeekStart(info, now);
            if (start.AddMinutes(Math.Max(1, info.DurationMinutes)) <= now)
                start = start.AddDays(7);
            return start;
        }

        private static int WeekOrder(DayOfWeek day) => day == DayOfWeek.Sunday ? 7 : (int)day;

        /// <summary>
        /// Shows only the two largest units. Example: 1 day 3 h 20 m gives "1d 3h", 90 minutes
        /// gives "1h 30m", 45 seconds gives "45s", and a negative span is clamped to "0s".
        /// </summary>
        private static string FormatRemaining(TimeSpan span)
        {
            if (span < TimeSpan.Zero) span = TimeSpan.Zero;
            if (span.TotalDays >= 1) return $"{(int)span.TotalDays}d {span.Hours}h";
            if (span.TotalHours >= 1) return $"{(int)span.TotalHours}h {span.Minutes}m";
            if (span.TotalMinutes >= 1) return $"{(int)span.TotalMinutes}m";
            return $"{Math.Max(0, span.Seconds)}s";
        }

        #endregion
    }

    /// <summary>
    /// One reused list line showing an entry's day, start time, name, details and live status. It
    /// holds no date logic of its own and calls EventCalendarDialog's static helpers.
    /// </summary>
    public sealed class EventCalendarRow : DXControl
    {
        #region Properties

        private ClientEventCalendarInfo _info;

        public ClientEventCalendarInfo Info
        {
            get => _info;
            // Setting null hides the row. Any other value shows it and redraws the fixed texts,
            // but the status label waits for RefreshState.
            set
            {
                _info = value;
                if (_info == null)
                {
                    Visible = false;
                    return;
                }

                Visible = true;
                RefreshText();
            }
        }

        /// <summary>
        /// Read only when the text is redrawn, so a change takes effect on the next Info set or
        /// RefreshState.
        /// </summary>
        public bool ShowDay { get; set; }

        private readonly DXLabel _dayLabel, _timeLabel, _nameLabel, _detailsLabel, _statusLabel;

        #endregion

        #region Constructors

        public EventCalendarRow()
        {
            Size = new Size(496, 54);
            DrawTexture = true;
            Border = true;
            BorderColour = Color.FromArgb(65, 50, 20);
            BackColour = Color.FromArgb(25, 20, 0);

            _dayLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(8, 18),
                IsControl = false
            };

            _timeLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(64, 18),
                IsControl = false,
                ForeColour = Color.Silver
            };

            _nameLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Size = new Size(252, 18),
                Location = new Point(124, 3),
                DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine,
                IsControl = false
            };

            // Two-line area under the name. Longer details are cut with an ellipsis, and the full
            // text stays available through the hint set in RefreshText.
            _detailsLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Size = new Size(252, 30),
                Location = new Point(124, 20),
                DrawFormat = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix | TextFormatFlags.WordEllipsis,
                ForeColour = Color.Gray,
                IsControl = false
            };

            _statusLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Size = new Size(96, 18),
                Location = new Point(390, 18),
                DrawFormat = TextFormatFlags.SingleLine | TextFormatFlags.Right,
                IsControl = false
            };
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Does nothing while the row has no entry. Otherwise it redraws the fixed texts too, so a
        /// language switch reaches rows that already hold an entry.
        /// </summary>
        public void RefreshState(DateTime now)
        {
            if (Info == null) return;

            RefreshText();
            _statusLabel.Text = EventCalendarDialog.StatusText(Info, now);
            _statusLabel.ForeColour = EventCalendarDialog.StatusColour(Info, now);
        }

        #endregion

        #region Private Methods

        private void RefreshText()
        {
            if (Info == null) return;

            // An empty day column on the Today tab, where every row has the same weekday.
            _dayLabel.Text = ShowDay ? EventCalendarDialog.DayName((DayOfWeek)Info.Day) : "";
            _timeLabel.Text = Info.StartTime.ToString("hh\\:mm");
            _nameLabel.Text = EventCalendarDialog.LocalName(Info) ?? string.Empty;
            _detailsLabel.Text = EventCalendarDialog.LocalDetails(Info) ?? string.Empty;
            _nameLabel.Hint = _nameLabel.Text;
            _detailsLabel.Hint = _detailsLabel.Text;
            // The row's hint shows the name alone, or the name and details on two lines when there
            // are details.
            Hint = string.IsNullOrWhiteSpace(_detailsLabel.Text)
                ? _nameLabel.Text
                : _nameLabel.Text + "\n" + _detailsLabel.Text;
        }

        #endregion
    }
}
