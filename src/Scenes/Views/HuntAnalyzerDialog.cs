/*
 * Tracks one hunting session in a small window: experience, gold, fame points, integral, kills and
 * time-to-kill, plus tallies per monster and per looted item. StartNew zeroes every counter, notes
 * the start time, level and rebirth, and enqueues a HuntAnalyzerState packet that enables
 * tracking. The Add methods only accumulate while Running. Stop adds the running interval to the
 * stored time, writes a semicolon-separated CSV report and sends a disabling packet, while
 * ResetAnalyzer clears everything without exporting. Process refreshes the labels at most once a
 * second while visible, deriving per-hour rates from elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;

namespace Client.Scenes.Views;

public sealed class HuntAnalyzerDialog : DXWindow
{
    private readonly DXLabel _statusLabel;
    private readonly DXLabel _timeValue;
    private readonly DXLabel _experienceValue;
    private readonly DXLabel _goldValue;
    private readonly DXLabel _fpValue;
    private readonly DXLabel _integralValue;
    private readonly DXLabel _killsValue;
    private readonly DXLabel _ttkValue;
    private readonly DXButton _startButton;
    private readonly DXButton _stopButton;
    private readonly DXButton _resetButton;
    /// <summary>
    /// Start of the current running interval; GetElapsed adds the time since then to _storedElapsed
    /// only while Running.
    /// </summary>
    private DateTime _startedAt;
    /// <summary>
    /// Fixed when the session starts and left alone by Stop, so the export's filename and Started
    /// row show the session start.
    /// </summary>
    private DateTime _sessionStartedAt;
    /// <summary>
    /// Time from finished intervals: Stop adds to it, and StartNew and ResetAnalyzer set it to
    /// zero.
    /// </summary>
    private TimeSpan _storedElapsed;
    /// <summary>
    /// Throttle for Process; its default DateTime.MinValue lets the first visible Process refresh
    /// at once.
    /// </summary>
    private DateTime _nextRefresh;
    /// <summary>
    /// Level and rebirth when the session started; the export names the file after them and falls
    /// back to them when no user is available.
    /// </summary>
    private int _startLevel;
    private int _startRebirth;

    public override WindowType Type => WindowType.None;
    public override bool CustomSize => false;
    public override bool AutomaticVisibility => false;

    public bool Running { get; private set; }
    public long ExperienceGained { get; private set; }
    public long GoldGained { get; private set; }
    public long FamePointsGained { get; private set; }
    public long IntegralGained { get; private set; }
    public long KillCount { get; private set; }
    /// <summary>
    /// Only kills with a positive time-to-kill are counted here, so untimed kills don't pull the
    /// average down.
    /// </summary>
    public long TimedKillCount { get; private set; }
    public long TotalTtkMilliseconds { get; private set; }
    /// <summary>
    /// Sum of positive vendor values from AddLoot; only the export shows it, not the window.
    /// </summary>
    public long ProjectedVendorGold { get; private set; }

    /// <summary>
    /// Keys have the form "mapFileName|monsterIndex", so one monster killed on two maps gets two
    /// rows; matching ignores case.
    /// </summary>
    private readonly Dictionary<string, MonsterKillStats> _monsterStats = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<int, LootStats> _lootStats = new();

    private sealed class MonsterKillStats
    {
        public int MonsterIndex;
        public string MonsterName;
        public int MonsterLevel;
        public string MapName;
        public string MapFileName;
        public bool IsBoss;
        public bool IsSub;
        public int Kills;
        public int TimedKills;
        public long TotalTtkMilliseconds;
        public int MaxTtkMilliseconds;
        /// <summary>
        /// Starts at int.MaxValue so the first timed kill replaces it; the export prints 0 when
        /// TimedKills is 0 so this start value never appears.
        /// </summary>
        public int MinTtkMilliseconds = int.MaxValue;
    }

    private sealed class LootStats
    {
        public int ItemIndex;
        public string ItemName;
        public long Count;
        public long VendorGoldValue;
    }

    /// <summary>
    /// Lays out caption/value pairs 20 pixels apart from y 30 to 150 and three buttons along the
    /// bottom; only Start and Reset are enabled at first.
    /// </summary>
    public HuntAnalyzerDialog()
    {
        TitleLabel.Text = CEnvir.Language.HuntAnalyzerTitle;
        SetClientSize(new Size(250, 205));
        Opacity = 0.78F;

        _statusLabel = new DXLabel
        {
            Parent = this,
            Location = new Point(ClientArea.X + 10, ClientArea.Y + 7),
            ForeColour = Color.IndianRed,
            Text = CEnvir.Language.HuntAnalyzerStatusStopped
        };

        CreateCaption(CEnvir.Language.HuntAnalyzerTime, 30);
        _timeValue = CreateValue(30);

        CreateCaption("EXP:", 50);
        _experienceValue = CreateValue(50);

        CreateCaption("Gold:", 70);
        _goldValue = CreateValue(70);

        CreateCaption("FP:", 90);
        _fpValue = CreateValue(90);

        CreateCaption(CEnvir.Language.HuntAnalyzerIntegral, 110);
        _integralValue = CreateValue(110);

        CreateCaption(CEnvir.Language.HuntAnalyzerKills, 130);
        _killsValue = CreateValue(130);

        CreateCaption(CEnvir.Language.HuntAnalyzerAverageTTK, 150);
        _ttkValue = CreateValue(150);

        _startButton = new DXButton
        {
            Parent = this,
            ButtonType = ButtonType.SmallButton,
            Location = new Point(ClientArea.X + 10, ClientArea.Bottom - 27),
            Size = new Size(65, DXControl.SmallButtonHeight)
        };
        _startButton.Label.Text = CEnvir.Language.HuntAnalyzerStartButton;
        _startButton.MouseClick += (_, _) => StartNew();

        _stopButton = new DXButton
        {
            Parent = this,
            ButtonType = ButtonType.SmallButton,
            Location = new Point(ClientArea.X + 92, ClientArea.Bottom - 27),
            Size = new Size(65, DXControl.SmallButtonHeight)
        };
        _stopButton.Label.Text = CEnvir.Language.HuntAnalyzerStopButton;
        _stopButton.Enabled = false;
        _stopButton.MouseClick += (_, _) => Stop();

        _resetButton = new DXButton
        {
            Parent = this,
            ButtonType = ButtonType.SmallButton,
            Location = new Point(ClientArea.X + 174, ClientArea.Bottom - 27),
            Size = new Size(65, DXControl.SmallButtonHeight)
        };
        _resetButton.Label.Text = CEnvir.Language.HuntAnalyzerResetButton;
        _resetButton.MouseClick += (_, _) => ResetAnalyzer();

        // Fills every value label from the zeroed state, so the window shows 00:00:00 and zero
        // totals before any session.
        RefreshValues();
    }

    /// <summary>
    /// The caption label is not stored; having this window as its Parent keeps it attached.
    /// </summary>
    private void CreateCaption(string text, int y)
    {
        new DXLabel
        {
            Parent = this,
            Location = new Point(ClientArea.X + 10, ClientArea.Y + y),
            ForeColour = Color.FromArgb(198, 166, 99),
            Text = text
        };
    }

    /// <summary>
    /// Fixed 158-pixel right-aligned label starting at x 72, so values line up on their right edge
    /// whatever their length.
    /// </summary>
    private DXLabel CreateValue(int y)
    {
        return new DXLabel
        {
            Parent = this,
            Location = new Point(ClientArea.X + 72, ClientArea.Y + y),
            AutoSize = false,
            Size = new Size(158, 18),
            DrawFormat = System.Windows.Forms.TextFormatFlags.Right,
            Text = "0"
        };
    }

    /// <summary>
    /// Throws away earlier data without exporting it; with no user loaded, start level and rebirth
    /// become 0.
    /// </summary>
    public void StartNew()
    {
        ExperienceGained = 0;
        GoldGained = 0;
        FamePointsGained = 0;
        IntegralGained = 0;
        KillCount = 0;
        TimedKillCount = 0;
        TotalTtkMilliseconds = 0;
        ProjectedVendorGold = 0;
        _monsterStats.Clear();
        _lootStats.Clear();
        _storedElapsed = TimeSpan.Zero;
        _startedAt = CEnvir.Now;
        _sessionStartedAt = CEnvir.Now;
        _startLevel = GameScene.Game?.User?.Level ?? 0;
        _startRebirth = GameScene.Game?.User?.Stats[Stat.Rebirth] ?? 0;
        Running = true;

        // Sent before the UI changes; Stop and ResetAnalyzer send the matching Enabled = false.
        CEnvir.Enqueue(new HuntAnalyzerState { Enabled = true });
        _statusLabel.Text = CEnvir.Language.HuntAnalyzerStatusRunning;
        _statusLabel.ForeColour = Color.LimeGreen;
        _startButton.Enabled = false;
        _stopButton.Enabled = true;
        RefreshValues();
    }

    /// <summary>
    /// The Running guard keeps a second call from adding the interval twice or exporting a second
    /// file.
    /// </summary>
    public void Stop()
    {
        if (!Running) return;

        // Must come before Running is cleared and before ExportSession, since GetElapsed reads
        // only _storedElapsed once stopped.
        _storedElapsed += CEnvir.Now - _startedAt;
        Running = false;
        ExportSession();
        CEnvir.Enqueue(new HuntAnalyzerState { Enabled = false });
        _statusLabel.Text = CEnvir.Language.HuntAnalyzerStatusStopped;
        _statusLabel.ForeColour = Color.IndianRed;
        _startButton.Enabled = true;
        _stopButton.Enabled = false;
        RefreshValues();
    }

    /// <summary>
    /// Sends the disable packet only if a session was active, and unlike Stop never exports.
    /// _startedAt is left as it is because nothing reads it while stopped.
    /// </summary>
    public void ResetAnalyzer()
    {
        if (Running)
            CEnvir.Enqueue(new HuntAnalyzerState { Enabled = false });

        Running = false;
        ExperienceGained = 0;
        GoldGained = 0;
        FamePointsGained = 0;
        IntegralGained = 0;
        KillCount = 0;
        TimedKillCount = 0;
        TotalTtkMilliseconds = 0;
        ProjectedVendorGold = 0;
        _monsterStats.Clear();
        _lootStats.Clear();
        _storedElapsed = TimeSpan.Zero;
        _statusLabel.Text = CEnvir.Language.HuntAnalyzerStatusStopped;
        _statusLabel.ForeColour = Color.IndianRed;
        _startButton.Enabled = true;
        _stopButton.Enabled = false;
        RefreshValues();
    }

    /// <summary>
    /// Zero or negative amounts are ignored, so totals never go down.
    /// </summary>
    public void AddExperience(long amount)
    {
        if (Running && amount > 0) ExperienceGained += amount;
    }

    public void AddGold(long amount)
    {
        if (Running && amount > 0) GoldGained += amount;
    }

    public void AddFamePoints(long amount)
    {
        if (Running && amount > 0) FamePointsGained += amount;
    }

    public void AddIntegral(long amount)
    {
        if (Running && amount > 0) IntegralGained += amount;
    }


    /// <summary>
    /// A time-to-kill of zero or less still counts as a kill but not as a timed one. Example: kills
    /// of 2000 ms and 0 ms give KillCount 2, TimedKillCount 1 and an average of 2.00s.
    /// </summary>
    public void AddKill(int monsterIndex, string monsterName, int monsterLevel, string mapName, string mapFileName, bool isBoss, bool isSub, int timeToKillMilliseconds)
    {
        if (!Running) return;

        KillCount++;

        if (timeToKillMilliseconds > 0)
        {
            TimedKillCount++;
            TotalTtkMilliseconds += timeToKillMilliseconds;
        }

        // A null map file name turns into an empty string here, so null and "" share a key.
        string key = $"{mapFileName}|{monsterIndex}";
        if (!_monsterStats.TryGetValue(key, out MonsterKillStats stats))
        {
            // Name, level, map and boss flags come from the first kill for a key; later kills
            // don't change them.
            stats = new MonsterKillStats
            {
                MonsterIndex = monsterIndex,
                MonsterName = monsterName ?? string.Empty,
                MonsterLevel = monsterLevel,
                MapName = mapName ?? string.Empty,
                MapFileName = mapFileName ?? string.Empty,
                IsBoss = isBoss,
                IsSub = isSub
            };
            _monsterStats[key] = stats;
        }

        stats.Kills++;

        if (timeToKillMilliseconds > 0)
        {
            stats.TimedKills++;
            stats.TotalTtkMilliseconds += timeToKillMilliseconds;
            stats.MinTtkMilliseconds = Math.Min(stats.MinTtkMilliseconds, timeToKillMilliseconds);
            stats.MaxTtkMilliseconds = Math.Max(stats.MaxTtkMilliseconds, timeToKillMilliseconds);
        }
    }

    /// <summary>
    /// Calls with an item index or count of zero or less are dropped. vendorGoldValue is added as
    /// given, not multiplied by count.
    /// </summary>
    public void AddLoot(int itemIndex, string itemName, long count, long vendorGoldValue)
    {
        if (!Running || itemIndex <= 0 || count <= 0) return;

        if (vendorGoldValue > 0) ProjectedVendorGold += vendorGoldValue;

        // The item name from the first drop of an index is kept for later drops.
        if (!_lootStats.TryGetValue(itemIndex, out LootStats stats))
        {
            stats = new LootStats
            {
                ItemIndex = itemIndex,
                ItemName = itemName ?? string.Empty
            };
            _lootStats[itemIndex] = stats;
        }

        stats.Count += count;
        if (vendorGoldValue > 0) stats.VendorGoldValue += vendorGoldValue;
    }

    private TimeSpan GetElapsed()
    {
        return Running
            ? _storedElapsed + (CEnvir.Now - _startedAt)
            : _storedElapsed;
    }

    /// <summary>
    /// Returns 0 for runs under one second so a tiny divisor can't give huge rates. Example: 5000
    /// over 30 minutes is 5000 / 0.5 = 10000 per hour.
    /// </summary>
    private static long PerHour(long amount, TimeSpan elapsed)
    {
        return amount > 0 && elapsed.TotalSeconds >= 1
            ? (long)Math.Round(amount / elapsed.TotalHours)
            : 0;
    }

    private static string FormatNumber(long value)
    {
        // Uses the current culture's group separators; this is only for the window, as the export
        // writes plain digits.
        return value.ToString("N0");
    }

    private static string TotalAndPerHour(long total, TimeSpan elapsed)
    {
        // For example "1,234 / 2,468h" under an English culture.
        return $"{FormatNumber(total)} / {FormatNumber(PerHour(total, elapsed))}h";
    }

    private void RefreshValues()
    {
        TimeSpan elapsed = GetElapsed();

        // The "hh" format shows only the hours part and wraps after 24, so longer runs use
        // TotalHours instead: 26 h 5 min gives "26:05:00".
        _timeValue.Text = elapsed.TotalHours >= 24
            ? $"{(long)elapsed.TotalHours:00}:{elapsed.Minutes:00}:{elapsed.Seconds:00}"
            : elapsed.ToString(@"hh\:mm\:ss");

        _experienceValue.Text = TotalAndPerHour(ExperienceGained, elapsed);
        _goldValue.Text = TotalAndPerHour(GoldGained, elapsed);
        _fpValue.Text = TotalAndPerHour(FamePointsGained, elapsed);
        _integralValue.Text = TotalAndPerHour(IntegralGained, elapsed);
        _killsValue.Text = TotalAndPerHour(KillCount, elapsed);

        // Same division as the export's AverageTTKSeconds row, shown here with two decimals
        // instead of three.
        double ttk = TimedKillCount > 0 ? TotalTtkMilliseconds / 1000D / TimedKillCount : 0;
        _ttkValue.Text = $"{ttk:0.00}s";
    }

    /// <summary>
    /// Semicolons are the field separator and line breaks end a row, so they are replaced rather
    /// than quoted.
    /// </summary>
    private static string Csv(string value)
    {
        value ??= string.Empty;
        return value.Replace(";", ",").Replace("\r", " ").Replace("\n", " ");
    }

    /// <summary>
    /// Skips the export when there were no kills or under five seconds passed, so empty sessions
    /// leave no file.
    /// </summary>
    private void ExportSession()
    {
        TimeSpan elapsed = GetElapsed();
        if (KillCount <= 0 || elapsed.TotalSeconds < 5) return;

        try
        {
            // Relative path, so the folder goes under the current working directory.
            if (!Directory.Exists(@".\Hunt Analyzer\"))
                Directory.CreateDirectory(@".\Hunt Analyzer\");

            int endLevel = GameScene.Game?.User?.Level ?? _startLevel;
            int endRebirth = GameScene.Game?.User?.Stats[Stat.Rebirth] ?? _startRebirth;
            // Named after the session start to the second and the starting rebirth and level;
            // WriteAllText replaces any file with the same name.
            string filename = $"Hunt_{_sessionStartedAt:yyyyMMdd_HHmmss}_R{_startRebirth}_L{_startLevel}.csv";
            string path = Path.Combine(@".\Hunt Analyzer\", filename);

            StringBuilder csv = new();

            csv.AppendLine("Metric;Value;PerHour");

            csv.AppendLine($"Started;{_sessionStartedAt:yyyy-MM-dd HH:mm:ss};");
            // Invariant culture keeps a dot as the decimal mark, so the comma can't clash with how
            // spreadsheets read the file.
            csv.AppendLine($"DurationSeconds;{elapsed.TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture)};");
            csv.AppendLine($"StartProgression;R{_startRebirth} L{_startLevel};");
            csv.AppendLine($"EndProgression;R{endRebirth} L{endLevel};");

            csv.AppendLine($"EXP;{ExperienceGained};{PerHour(ExperienceGained, elapsed)}");
            csv.AppendLine($"Gold;{GoldGained};{PerHour(GoldGained, elapsed)}");
            csv.AppendLine($"ProjectedVendorGold;{ProjectedVendorGold};{PerHour(ProjectedVendorGold, elapsed)}");
            // Gold picked up plus the vendor value of looted items, as one combined income figure.
            csv.AppendLine($"GoldPlusProjectedVendor;{GoldGained + ProjectedVendorGold};{PerHour(GoldGained + ProjectedVendorGold, elapsed)}");
            csv.AppendLine($"FP;{FamePointsGained};{PerHour(FamePointsGained, elapsed)}");
            csv.AppendLine($"Integral;{IntegralGained};{PerHour(IntegralGained, elapsed)}");
            csv.AppendLine($"Kills;{KillCount};{PerHour(KillCount, elapsed)}");
            csv.AppendLine($"AverageTTKSeconds;{(TimedKillCount > 0 ? TotalTtkMilliseconds / 1000D / TimedKillCount : 0).ToString("0.000", CultureInfo.InvariantCulture)};");

            csv.AppendLine();
            csv.AppendLine("MonsterIndex;Monster;MonsterLevel;Map;MapFile;Type;Kills;TimedKills;AvgTTKSeconds;MinTTKSeconds;MaxTTKSeconds");

            // Most-killed first; ties are ordered by map file, then monster name.
            foreach (MonsterKillStats stats in _monsterStats.Values
                .OrderByDescending(x => x.Kills)
                .ThenBy(x => x.MapFileName)
                .ThenBy(x => x.MonsterName))
            {
                // IsBoss wins over IsSub when both are set.
                string type = stats.IsBoss ? "Boss" : stats.IsSub ? "SubBoss" : "Normal";
                double avg = stats.TimedKills > 0 ? (stats.TotalTtkMilliseconds / 1000D / stats.TimedKills) : 0;
                double min = stats.TimedKills > 0 ? (stats.MinTtkMilliseconds / 1000D) : 0;
                double max = stats.TimedKills > 0 ? (stats.MaxTtkMilliseconds / 1000D) : 0;

                csv.AppendLine(string.Join(";",
                    stats.MonsterIndex.ToString(CultureInfo.InvariantCulture),
                    Csv(stats.MonsterName),
                    stats.MonsterLevel.ToString(CultureInfo.InvariantCulture),
                    Csv(stats.MapName),
                    Csv(stats.MapFileName),
                    type,
                    stats.Kills.ToString(CultureInfo.InvariantCulture),
                    stats.TimedKills.ToString(CultureInfo.InvariantCulture),
                    avg.ToString("0.000", CultureInfo.InvariantCulture),
                    min.ToString("0.000", CultureInfo.InvariantCulture),
                    max.ToString("0.000", CultureInfo.InvariantCulture)));
            }

            csv.AppendLine();
            csv.AppendLine("ItemIndex;Item;Count;PerHour;ProjectedVendorGold;ProjectedVendorGoldPerHour");

            // Loot rows are ordered by count descending, then by item name.
            foreach (LootStats loot in _lootStats.Values
                .OrderByDescending(x => x.Count)
                .ThenBy(x => x.ItemName))
            {
                csv.AppendLine(string.Join(";",
                    loot.ItemIndex.ToString(CultureInfo.InvariantCulture),
                    Csv(loot.ItemName),
                    loot.Count.ToString(CultureInfo.InvariantCulture),
                    PerHour(loot.Count, elapsed).ToString(CultureInfo.InvariantCulture),
                    loot.VendorGoldValue.ToString(CultureInfo.InvariantCulture),
                    PerHour(loot.VendorGoldValue, elapsed).ToString(CultureInfo.InvariantCulture)));
            }

            // Encoding.UTF8 writes a byte order mark ahead of the text.
            File.WriteAllText(path, csv.ToString(), Encoding.UTF8);
        }
        catch (Exception ex)
        {
            // The error is logged and swallowed, so Stop still sends the disable packet and
            // updates the buttons.
            CEnvir.SaveError($"Hunt Analyzer export failed: {ex}");
        }
    }

    /// <summary>
    /// Counting goes on while hidden, but labels refresh only while visible, at most once a second.
    /// </summary>
    public override void Process()
    {
        base.Process();

        // _nextRefresh doesn't move while hidden, so showing the window again refreshes it on the
        // next Process.
        if (!Visible || CEnvir.Now < _nextRefresh) return;

        _nextRefresh = CEnvir.Now.AddSeconds(1);
        RefreshValues();
    }
}
