// Stands in for the game server's record of the player's activities, season pass, event calendar, PvP event,
// daily reward and hunt analyzer switch.
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerState
    {
        public const int SeasonPointsPerLevel = 100, SeasonMaxLevel = 10;

        public List<ClientActivityInfo> Activities = new List<ClientActivityInfo>
        {
            new ClientActivityInfo { Index = 1, ActivityType = ActivityType.Daily, Description = "Hunt hens", TargetText = "Hen", RewardText = "5,000 Gold\n50 Season Points", Progress = 5, RequiredAmount = 5 },
            new ClientActivityInfo { Index = 2, ActivityType = ActivityType.Daily, Description = "Slay monsters", RewardText = "10 Healing Potion\n50 Season Points", Progress = 7, RequiredAmount = 20 },
            new ClientActivityInfo { Index = 3, ActivityType = ActivityType.Daily, Description = "Log in", RewardText = "20 Season Points", Progress = 1, RequiredAmount = 1, Claimed = true },
            new ClientActivityInfo { Index = 4, ActivityType = ActivityType.Weekly, Description = "Defeat the Skeleton Captain", TargetText = "Skeleton Captain", RewardText = "Iron Sword\n150 Season Points", Progress = 1, RequiredAmount = 3 },
            new ClientActivityInfo { Index = 5, ActivityType = ActivityType.Weekly, Description = "Slay 200 monsters", RewardText = "50,000 Gold\n150 Season Points", Progress = 200, RequiredAmount = 200 },
            new ClientActivityInfo { Index = 6, ActivityType = ActivityType.Season, Description = "Defeat the Zuma King", TargetText = "Zuma King", RewardText = "Dragon Scale\n100 Season Points", RequiredAmount = 1 },
            new ClientActivityInfo { Index = 7, ActivityType = ActivityType.Event, Description = "Hen festival", TargetText = "Hen", RewardText = "Fame Token\n100 Season Points", Progress = 12, RequiredAmount = 50 },
        };
        public string SeasonName = "Season of the Dragon";
        public DateTime SeasonStart = DateTime.Today.AddDays(-10), SeasonEnd = DateTime.Today.AddDays(20), SeasonClaimEnd = DateTime.Today.AddDays(27);
        public int SeasonPoints = 230, SeasonCatchUp = 150;
        public bool SeasonPremium;
        public List<ClientActivitySeasonRewardInfo> SeasonRewards = new List<ClientActivitySeasonRewardInfo>
        {
            new ClientActivitySeasonRewardInfo { Index = 1, Level = 1, RequiredPoints = 100, Track = SeasonRewardTrack.Free, Description = "Starter pack", RewardText = "10 Healing Potion", Claimed = true },
            new ClientActivitySeasonRewardInfo { Index = 2, Level = 1, RequiredPoints = 100, Track = SeasonRewardTrack.Premium, Description = "Premium starter", RewardText = "Fame Token x5" },
            new ClientActivitySeasonRewardInfo { Index = 3, Level = 2, RequiredPoints = 200, Track = SeasonRewardTrack.Free, Description = "Ore crate", RewardText = "Iron Ore x20" },
            new ClientActivitySeasonRewardInfo { Index = 4, Level = 3, RequiredPoints = 300, Track = SeasonRewardTrack.Free, Description = "Silk bundle", RewardText = "Silk Thread x10" },
            new ClientActivitySeasonRewardInfo { Index = 5, Level = 5, RequiredPoints = 500, Track = SeasonRewardTrack.Premium, Description = "Dragon gift", RewardText = "Dragon Scale x3" },
            new ClientActivitySeasonRewardInfo { Index = 6, Level = 10, RequiredPoints = 1000, Track = SeasonRewardTrack.Free, Description = "Season finale", RewardText = "Dragon Blade" },
        };

        public List<ClientEventCalendarInfo> Calendar = new List<ClientEventCalendarInfo>
        {
            new ClientEventCalendarInfo { Day = 1, StartTime = new TimeSpan(20, 0, 0), DurationMinutes = 90, NameEnglish = "Castle Siege", NamePolish = "Oblężenie zamku", DetailsEnglish = "Guilds fight for the castle.", DetailsPolish = "Gildie walczą o zamek." },
            new ClientEventCalendarInfo { Day = 3, StartTime = new TimeSpan(19, 0, 0), DurationMinutes = 60, NameEnglish = "Treasure Hunt", NamePolish = "Poszukiwanie skarbów" },
            new ClientEventCalendarInfo { Day = 5, StartTime = new TimeSpan(21, 0, 0), DurationMinutes = 120, NameEnglish = "Double EXP Night", NamePolish = "Noc podwójnego EXP", DetailsEnglish = "All experience doubled.", DetailsPolish = "Całe doświadczenie podwojone." },
            new ClientEventCalendarInfo { Day = 6, StartTime = new TimeSpan(18, 0, 0), DurationMinutes = 60, NameEnglish = "PvP Tournament", NamePolish = "Turniej PvP" },
            new ClientEventCalendarInfo { Day = 0, StartTime = new TimeSpan(12, 0, 0), DurationMinutes = 180, NameEnglish = "Boss Rush", NamePolish = "Szturm bossów" },
            new ClientEventCalendarInfo { Day = (int)DateTime.Now.DayOfWeek, StartTime = new TimeSpan(DateTime.Now.Hour, 0, 0), DurationMinutes = 120, SortOrder = 1, NameEnglish = "Gold Rush", NamePolish = "Gorączka złota", DetailsEnglish = "Gold drops +50%.", DetailsPolish = "Złoto +50%." },
            new ClientEventCalendarInfo { Day = (int)DateTime.Now.AddHours(3).DayOfWeek, StartTime = new TimeSpan(DateTime.Now.AddHours(3).Hour, 0, 0), DurationMinutes = 30, NameEnglish = "Happy Hour", NamePolish = "Szczęśliwa godzina" },
        };

        public byte PvpState = S.PvpEventState.None, PvpMode = S.PvpRewardMode.Tournament1v1;
        public DateTime PvpRegistrationEnd, PvpEventEnd;
        public bool PvpSubscribed;
        public List<string> PvpPlayers = new List<string>(), PvpOut = new List<string>();
        public Dictionary<string, int> PvpKills = new Dictionary<string, int>(), PvpDeaths = new Dictionary<string, int>();

        public int DailyDay = 3, DailyTier = 1, DailyRebirth, OutsideSafeSeconds = 2400, RequiredOutsideSafeSeconds = 1800;
        public bool DailyClaimed;
        public DateTime LastDailyClaim = DateTime.Today.AddDays(-1);

        public bool HuntAnalyzerEnabled;

        public int SeasonLevel => Math.Min(SeasonMaxLevel, SeasonPoints / SeasonPointsPerLevel);

        /// <summary>Completion and unlock flags from progress, points and premium.</summary>
        public void UpdateActivityFlags()
        {
            foreach (ClientActivityInfo a in Activities) a.Completed = a.Progress >= a.RequiredAmount;
            foreach (ClientActivitySeasonRewardInfo r in SeasonRewards)
            {
                r.PointsUnlocked = SeasonPoints >= r.RequiredPoints;
                r.PremiumRequired = r.Track == SeasonRewardTrack.Premium;
                r.PremiumActive = SeasonPremium;
                r.Unlocked = r.PointsUnlocked && (!r.PremiumRequired || SeasonPremium);
            }
        }

        public S.ActivityList GetActivityList(string message)
        {
            DateTime now = DateTime.Now;
            UpdateActivityFlags();
            MapInfo zone = Globals.MapInfoList.Binding.Count == 0 ? null : Globals.MapInfoList.Binding[now.DayOfYear % Globals.MapInfoList.Binding.Count];
            TimeSpan daily = now.Date.AddDays(1) - now, weekly = now.Date.AddDays(7 - ((int)now.DayOfWeek + 6) % 7) - now;
            return new S.ActivityList
            {
                Activities = Activities,
                SeasonRewards = SeasonRewards,
                SeasonName = SeasonName,
                ActivitySeasonPoints = SeasonPoints,
                SeasonStartDate = SeasonStart,
                SeasonEndDate = SeasonEnd,
                SeasonClaimEndDate = SeasonClaimEnd,
                SeasonActive = now >= SeasonStart && now < SeasonEnd,
                SeasonClaimable = now >= SeasonEnd && now < SeasonClaimEnd,
                SeasonUpcoming = now < SeasonStart,
                SeasonPremium = SeasonPremium,
                SeasonLevel = SeasonLevel,
                SeasonMaxLevel = SeasonMaxLevel,
                SeasonMaxPoints = SeasonMaxLevel * SeasonPointsPerLevel,
                SeasonNextLevelPoints = SeasonLevel < SeasonMaxLevel ? (SeasonLevel + 1) * SeasonPointsPerLevel : 0,
                SeasonCatchUpAvailable = SeasonCatchUp,
                RotatingZone = zone == null ? null : new ClientActivityZoneInfo { MapName = zone.Description, ExpRateBonus = 20, DropRateBonus = 10, GoldRateBonus = 15 },
                DailyResetText = $"Daily reset in {(int)daily.TotalHours}h {daily.Minutes}m",
                WeeklyResetText = $"Weekly reset in {weekly.Days}d {weekly.Hours}h",
                Message = message,
            };
        }

        /// <summary>Season points an activity's reward gives: the number before "Season Points" in its reward text.</summary>
        public static int SeasonPointsOf(ClientActivityInfo a)
        {
            string line = a.RewardText?.Split('\n').FirstOrDefault(x => x.EndsWith(" Season Points"));
            return line == null ? 0 : int.Parse(line.Split(' ')[0]);
        }

        public S.PvpEventInfo GetPvpEventInfo()
        {
            DateTime now = DateTime.Now;
            bool ffa = PvpMode == S.PvpRewardMode.FFA;
            List<string> alive = PvpPlayers.Where(x => !PvpOut.Contains(x)).ToList();
            string Fighter(int i) => PvpOut.Contains(PvpPlayers[i]) ? PvpPlayers[i] + " [OUT]" : PvpPlayers[i];
            List<string> bracket = new List<string>();
            for (int i = 0; i < PvpPlayers.Count; i += 2)
                bracket.Add(i + 1 < PvpPlayers.Count ? $"Round 1: {Fighter(i)} vs {Fighter(i + 1)}" : $"Round 1: {Fighter(i)} (bye)");
            int rank = 0;
            return new S.PvpEventInfo
            {
                State = PvpState,
                Mode = PvpMode,
                RegistrationRemaining = PvpState == S.PvpEventState.RegistrationOpen ? PvpRegistrationEnd - now : TimeSpan.Zero,
                EventRemaining = PvpState == S.PvpEventState.Running ? PvpEventEnd - now : TimeSpan.Zero,
                MatchRemaining = PvpState == S.PvpEventState.Running ? TimeSpan.FromMinutes(3) : TimeSpan.Zero,
                Registered = PvpPlayers.Count,
                Alive = alive.Count,
                IsRegistered = PvpPlayers.Contains(Name),
                YourKills = PvpKills.TryGetValue(Name, out int k) ? k : 0,
                YourDeaths = PvpDeaths.TryGetValue(Name, out int d) ? d : 0,
                Slot1Day = (int)DayOfWeek.Saturday,
                Slot1Time = new TimeSpan(18, 0, 0),
                Slot1Mode = S.PvpRewardMode.Tournament1v1,
                Slot2Day = (int)DayOfWeek.Sunday,
                Slot2Time = new TimeSpan(20, 30, 0),
                Slot2Mode = S.PvpRewardMode.FFA,
                RewardLines = ffa
                    ? new List<string> { "TOP 1: 500 Fame Points", "TOP 2: 300 Fame Points", "TOP 3: 150 Fame Points", "Every kill: 10 Fame Points", "Leaving forfeits rewards." }
                    : new List<string> { "Winner: Dragon Blade", "Finalist: 300 Fame Points", "Semi-final: 150 Fame Points", "Each win: 20 Fame Points", "Leaving forfeits rewards." },
                CurrentMatchA = !ffa && alive.Count > 1 ? alive[0] : null,
                CurrentMatchB = !ffa && alive.Count > 1 ? alive[1] : null,
                BracketLines = bracket,
                LeaderboardLines = PvpPlayers.OrderByDescending(x => PvpKills.TryGetValue(x, out int n) ? n : 0)
                    .Select(x => $"#{++rank} {x} K:{(PvpKills.TryGetValue(x, out int n) ? n : 0)} {(PvpOut.Contains(x) ? "[OUT]" : "[ALIVE]")}").ToList(),
            };
        }

        public S.DailyRewardInfo GetDailyRewardInfo(bool open)
        {
            return new S.DailyRewardInfo
            {
                DayIndex = DailyDay,
                Claimed = DailyClaimed,
                LastClaimDate = LastDailyClaim,
                ProgressionTier = DailyTier,
                Rebirth = DailyRebirth,
                OutsideSafeSeconds = OutsideSafeSeconds,
                RequiredOutsideSafeSeconds = RequiredOutsideSafeSeconds,
                ActiveHuntEnabled = true,
                ActiveHuntSeconds = 5400,
                ActiveHuntRewardMask = 1,
                ActiveHuntMilestone1Seconds = 3600, ActiveHuntMilestone1ExpPercent = 10, ActiveHuntMilestone1BuffMinutes = 30,
                ActiveHuntMilestone2Seconds = 7200, ActiveHuntMilestone2ExpPercent = 20, ActiveHuntMilestone2BuffMinutes = 30,
                ActiveHuntMilestone3Seconds = 10800, ActiveHuntMilestone3ExpPercent = 30, ActiveHuntMilestone3BuffMinutes = 60,
                OpenDialog = open,
            };
        }
    }
}
