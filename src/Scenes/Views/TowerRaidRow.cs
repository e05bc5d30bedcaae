/*
 * Displays one tower raid as a fixed-size row of labels: name, type, entry requirements, schedule,
 * run and player counts, open or closed status, and a countdown. Assigning Info fills every label
 * except the countdown through RefreshInformation. RefreshTimer must be called separately with the
 * server time to write TimerLabel, so that label stays empty until the first such call. All paired
 * texts go through DungeonFinderDialog.L, which is why RefreshLanguage simply reruns
 * RefreshInformation.
 */
using Client.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using Library;

namespace Client.Scenes.Views
{
    public sealed class TowerRaidRow : DXControl
    {
        /// <summary>
        /// Backing field for Info; every refresh method returns early while it is null.
        /// </summary>
        private ClientTowerRaidInfo _Info;

        public DXLabel NameLabel;
        public DXLabel TypeLabel;
        public DXLabel RequirementLabel;
        public DXLabel StatusLabel;
        public DXLabel TimerLabel;
        public DXLabel ScheduleLabel;
        public DXLabel RunLabel;

        public ClientTowerRaidInfo Info
        {
            get => _Info;
            set
            {
                // Assigning a value equal to the current one does nothing, so changes made to the
                // same object later only reach the labels through RefreshLanguage.
                if (_Info == value)
                    return;

                _Info = value;
                RefreshInformation();
            }
        }

        /// <summary>
        /// The layout has three text rows at y 7, 27 and 48 inside the 69-pixel height, with the
        /// left column at x 10 and further columns at 205, 365 and 450.
        /// </summary>
        public TowerRaidRow()
        {
            Size = new Size(515, 69);
            DrawTexture = true;
            BackColour = Color.FromArgb(25, 20, 0);

            NameLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(10, 7),
                IsControl = false,
                ForeColour = Color.White
            };

            TypeLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(10, 27),
                IsControl = false,
                ForeColour = Color.Silver
            };

            RequirementLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(205, 7),
                IsControl = false,
                ForeColour = Color.Silver
            };

            // No fore colour is set here because RefreshInformation sets it together with the
            // status text.
            StatusLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(450, 7),
                IsControl = false
            };

            TimerLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(205, 27),
                IsControl = false,
                ForeColour = Color.White
            };

            ScheduleLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(10, 48),
                IsControl = false,
                ForeColour = Color.FromArgb(198, 166, 99)
            };

            RunLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(365, 48),
                IsControl = false,
                ForeColour = Color.Silver
            };
        }

        /// <summary>
        /// Rebuilds the static texts only; the countdown text changes language on the next
        /// RefreshTimer call.
        /// </summary>
        public void RefreshLanguage()
        {
            RefreshInformation();
        }

        private void RefreshInformation()
        {
            // With no Info, the labels keep whatever text they already had.
            if (Info == null)
                return;

            NameLabel.Text = Info.Name ?? "-";
            TypeLabel.Text = GetTypeText(Info.TowerType);
            RequirementLabel.Text = BuildRequirements();

            ScheduleLabel.Text =
                DungeonFinderDialog.L(
                    "Terminy: ",
                    "Schedule: ")
                + (Info.ScheduleText ?? "-");

            RunLabel.Text = string.Format(
                DungeonFinderDialog.L(
                    "Runy: {0} | Gracze: {1}",
                    "Runs: {0} | Players: {1}"),
                Info.ActiveRuns,
                Info.ActivePlayers);

            // The status word is not passed through DungeonFinderDialog.L, so it reads the same in
            // both languages.
            StatusLabel.Text = Info.IsOpen ? "OPEN" : "CLOSED";
            StatusLabel.ForeColour = Info.IsOpen ? Color.Lime : Color.Red;
        }

        public void RefreshTimer(DateTime serverTime)
        {
            if (Info == null)
                return;

            // There are three cases: an open gate counts down to its close, a scheduled closed
            // raid counts down to its next opening, and any other raid shows a fixed message.
            if (Info.IsOpen)
            {
                TimeSpan remaining = Info.GateCloseTime - serverTime;

                // Clamping keeps an overdue time at 00:00:00 instead of formatting a negative
                // span.
                if (remaining < TimeSpan.Zero)
                    remaining = TimeSpan.Zero;

                // The map name is appended only when it has visible text, e.g. "Closes in:
                // 00:12:30 | MapName".
                string mapInfo =
                    string.IsNullOrWhiteSpace(Info.GateMapName)
                        ? string.Empty
                        : " | " + Info.GateMapName;

                TimerLabel.Text = string.Format(
                    DungeonFinderDialog.L(
                        "Zamknięcie za: {0}{1}",
                        "Closes in: {0}{1}"),
                    FormatTime(remaining),
                    mapInfo);
            }
            else if (Info.HasSchedule
                     && Info.NextOpenTime != DateTime.MinValue)
            {
                // DateTime.MinValue is treated as "no next opening known", so this branch also
                // needs HasSchedule to be set.
                TimeSpan remaining =
                    Info.NextOpenTime - serverTime;

                if (remaining < TimeSpan.Zero)
                    remaining = TimeSpan.Zero;

                TimerLabel.Text =
                    string.Format(
                        DungeonFinderDialog.L(
                            "Następne za: {0}",
                            "Next in: {0}"),
                        FormatTime(remaining));
            }
            else
            {
                TimerLabel.Text =
                    DungeonFinderDialog.L(
                        "Brak automatycznego otwarcia",
                        "No automatic opening");
            }
        }

        /// <summary>
        /// Called only after the null check in RefreshInformation. For level 50, rebirth 2, 2 to 5
        /// players and a limit of 3, it yields "Lv 50+ | RB 2+ | 2-5 players | 3/week".
        /// </summary>
        private string BuildRequirements()
        {
            List<string> values = new();

            if (Info.MinimumLevel > 0)
                values.Add($"Lv {Info.MinimumLevel}+");

            if (Info.MinimumRebirth > 0)
                values.Add($"RB {Info.MinimumRebirth}+");

            // A MaxPlayers of 0 or less means there is no upper bound, so only the minimum is
            // shown, as in "2+ players", even when MinPlayers is 0.
            if (Info.MaxPlayers > 0)
            {
                values.Add(string.Format(
                    DungeonFinderDialog.L(
                        "{0}-{1} gr.",
                        "{0}-{1} players"),
                    Info.MinPlayers,
                    Info.MaxPlayers));
            }
            else
            {
                values.Add(string.Format(
                    DungeonFinderDialog.L(
                        "{0}+ gr.",
                        "{0}+ players"),
                    Info.MinPlayers));
            }

            if (Info.WeeklyEntryLimit > 0)
            {
                values.Add(string.Format(
                    DungeonFinderDialog.L(
                        "{0}/tydz.",
                        "{0}/week"),
                    Info.WeeklyEntryLimit));
            }

            return string.Join(" | ", values);
        }

        /// <summary>
        /// Unlisted enum values fall back to their name in upper case.
        /// </summary>
        private static string GetTypeText(TowerType type)
        {
            return type switch
            {
                TowerType.Solo =>
                    DungeonFinderDialog.L("SOLO", "SOLO"),

                TowerType.Group =>
                    DungeonFinderDialog.L("GRUPOWA", "GROUP"),

                _ => type.ToString().ToUpperInvariant()
            };
        }

        /// <summary>
        /// A span of 1 day 2:03:04 gives "1d 02:03:04", while 5 hours 7 minutes gives "05:07:00";
        /// below one day, whole hours are taken from TotalHours.
        /// </summary>
        private static string FormatTime(TimeSpan value)
        {
            if (value.TotalDays >= 1)
            {
                return
                    $"{(int)value.TotalDays}d {value.Hours:00}:{value.Minutes:00}:{value.Seconds:00}";
            }

            return
                $"{(int)value.TotalHours:00}:{value.Minutes:00}:{value.Seconds:00}";
        }

        /// <summary>
        /// The labels are released and cleared only on explicit disposal, and the ?. calls tolerate
        /// fields that are already null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (!disposing)
                return;

            _Info = null;

            NameLabel?.Dispose();
            TypeLabel?.Dispose();
            RequirementLabel?.Dispose();
            StatusLabel?.Dispose();
            TimerLabel?.Dispose();
            ScheduleLabel?.Dispose();
            RunLabel?.Dispose();

            NameLabel = null;
            TypeLabel = null;
            RequirementLabel = null;
            StatusLabel = null;
            TimerLabel = null;
            ScheduleLabel = null;
            RunLabel = null;
        }
    }
}
