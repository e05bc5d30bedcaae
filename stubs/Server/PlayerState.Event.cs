// Stands in for the game server's anti-bot checks, jail, level milestones and tower runs of the one player.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Library;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerState
    {
        private static readonly Random Random = new Random();

        public int AntiBotChallengeId;
        public string AntiBotCode;
        public DateTime AntiBotDeadline;

        public DateTime JailEnd;

        public int MilestoneOfferLevel;
        public static readonly (string Text, Stat Stat, int Value)[] MilestoneChoices = { ("+50 Health", Stat.MaxHP, 50), ("+30 Mana", Stat.MaxMP, 30), ("+2 Accuracy", Stat.Accuracy, 2) };

        public const int TowerFloors = 3, TowerFloorMonsters = 12, TowerFloorSeconds = 300, TowerRunSeconds = 1800;
        public bool TowerActive, TowerWaiting, TowerCompleted;
        public int TowerFloor, TowerMonsters;
        public long TowerExperience;
        public DateTime TowerStart, TowerFloorEnd;

        /// <summary>Picks a new 4-digit code and draws it (with noise) as the picture the player must read.</summary>
        public S.AntiBotChallenge NewAntiBotChallenge(int seconds)
        {
            AntiBotChallengeId++;
            AntiBotCode = Random.Next(10000).ToString("0000");
            AntiBotDeadline = DateTime.Now.AddSeconds(seconds);
            const int width = 180, height = 44;
            byte[] pixels = new byte[width * height * 4];
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Font font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.FromArgb(255, 30, 30, 36));
                    for (int i = 0; i < 8; i++)
                        using (Pen pen = new Pen(Color.FromArgb(255, Random.Next(60, 140), Random.Next(60, 140), Random.Next(60, 140))))
                            g.DrawLine(pen, Random.Next(width), Random.Next(height), Random.Next(width), Random.Next(height));
                    for (int i = 0; i < AntiBotCode.Length; i++)
                    {
                        g.ResetTransform();
                        g.TranslateTransform(30 + i * 34, 22);
                        g.RotateTransform(Random.Next(-20, 21));
                        using (Brush brush = new SolidBrush(Color.FromArgb(255, Random.Next(170, 256), Random.Next(170, 256), Random.Next(90, 200))))
                            g.DrawString(AntiBotCode[i].ToString(), font, brush, -10, -16 + Random.Next(-3, 4));
                    }
                }
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                    Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), pixels, y * width * 4, width * 4);
                bitmap.UnlockBits(data);
            }
            return new S.AntiBotChallenge { ChallengeId = AntiBotChallengeId, Pixels = pixels, Width = width, Height = height, Seconds = seconds };
        }

        /// <summary>One answer per check: it is used up whether right or wrong.</summary>
        public S.AntiBotResult CheckAntiBot(int challengeId, string text)
        {
            string code = AntiBotCode;
            AntiBotCode = null;
            if (code == null || challengeId != AntiBotChallengeId) return new S.AntiBotResult { Message = "No such check." };
            if (DateTime.Now > AntiBotDeadline) return new S.AntiBotResult { Message = "Too late." };
            if (text != code) return new S.AntiBotResult { Message = "Wrong code." };
            return new S.AntiBotResult { Success = true };
        }

        public int JailSeconds => Math.Max(0, (int)Math.Ceiling((JailEnd - DateTime.Now).TotalSeconds));

        /// <summary>Raises the level to the next multiple of 10, which is a milestone level, and offers its choices.</summary>
        public S.LevelMilestoneOffer ReachMilestone()
        {
            MilestoneOfferLevel = Level = (Level / 10 + 1) * 10;
            return new S.LevelMilestoneOffer
            {
                Level = Level,
                Title = $"Level {Level} milestone",
                Message = "You reached a milestone level. Choose one lasting bonus.",
                Option0 = MilestoneChoices[0].Text,
                Option1 = MilestoneChoices[1].Text,
                Option2 = MilestoneChoices[2].Text,
            };
        }

        /// <summary>Applies the chosen bonus; returns null when there is no such offer.</summary>
        public string SelectMilestone(int level, int choice)
        {
            if (level <= 0 || level != MilestoneOfferLevel || choice < 0 || choice >= MilestoneChoices.Length) return null;
            MilestoneOfferLevel = 0;
            Stats[MilestoneChoices[choice].Stat] += MilestoneChoices[choice].Value;
            return $"Level {level} milestone: {MilestoneChoices[choice].Text}.";
        }

        /// <summary>One step of a tower run: start, kill 4 monsters, next floor once cleared, exit after the last, end.</summary>
        public void TowerStep()
        {
            DateTime now = DateTime.Now;
            if (!TowerActive)
            {
                TowerActive = true;
                TowerCompleted = TowerWaiting = false;
                TowerFloor = 1;
                TowerMonsters = TowerFloorMonsters;
                TowerExperience = 0;
                TowerStart = now;
                TowerFloorEnd = now.AddSeconds(TowerFloorSeconds);
            }
            else if (TowerCompleted)
                TowerActive = false;
            else if (TowerWaiting)
            {
                TowerWaiting = false;
                TowerFloor++;
                TowerMonsters = TowerFloorMonsters;
                TowerFloorEnd = now.AddSeconds(TowerFloorSeconds);
            }
            else
            {
                TowerMonsters = Math.Max(0, TowerMonsters - 4);
                TowerExperience += 250L * TowerFloor * 4;
                if (TowerMonsters > 0) return;
                TowerCompleted = TowerFloor >= TowerFloors;
                TowerWaiting = !TowerCompleted;
                TowerFloorEnd = now.AddSeconds(TowerCompleted ? 60 : 10);
            }
        }

        public S.TowerHudUpdate GetTowerHud()
        {
            DateTime now = DateTime.Now;
            int elapsed = (int)(now - TowerStart).TotalSeconds;
            if (elapsed >= TowerRunSeconds) TowerActive = false;
            if (!TowerActive) return new S.TowerHudUpdate();
            List<ClientTowerRewardInfo> rewards = new List<ClientTowerRewardInfo> { new ClientTowerRewardInfo { ItemIndex = 7, Amount = 5 * TowerFloor, Chance = 1000000, Target = TowerRewardTarget.AllPlayers } };
            if (TowerFloor >= 2) rewards.Add(new ClientTowerRewardInfo { ItemIndex = 15, Amount = 1, Chance = 15000, Target = TowerRewardTarget.AllPlayers });
            if (TowerFloor >= TowerFloors) rewards.Add(new ClientTowerRewardInfo { ItemIndex = 4, Amount = 1, Chance = 50, Target = TowerRewardTarget.RandomPlayer });
            return new S.TowerHudUpdate
            {
                Active = true,
                TowerName = "Hades Tower",
                Floor = TowerFloor,
                FinalFloor = TowerFloor >= TowerFloors,
                Completed = TowerCompleted,
                WaitingNextFloor = TowerWaiting,
                FloorSecondsRemaining = Math.Max(0, (int)(TowerFloorEnd - now).TotalSeconds),
                RunSecondsElapsed = elapsed,
                RunSecondsRemaining = TowerRunSeconds - elapsed,
                MonstersRemaining = TowerMonsters,
                MonstersTotal = TowerFloorMonsters,
                Experience = TowerExperience,
                Rewards = rewards,
            };
        }

        /// <summary>The raids of the Dungeon Finder, open or closed by the clock: the tower opens for the first 45 minutes of each hour, the abyss from 20:00 to 21:00.</summary>
        public List<ClientTowerRaidInfo> GetRaids(DateTime now)
        {
            DateTime hour = now.Date.AddHours(now.Hour), evening = now.Date.AddHours(20);
            bool towerOpen = now.Minute < 45, abyssOpen = now.Hour == 20;
            return new List<ClientTowerRaidInfo>
            {
                new ClientTowerRaidInfo
                {
                    Name = "Hades Tower", TowerType = TowerType.Solo, ScheduleText = "hourly, :00-:45", HasSchedule = true,
                    IsOpen = towerOpen, GateCloseTime = hour.AddMinutes(45), NextOpenTime = hour.AddHours(1), GateMapName = "Hades Gate",
                    ActiveRuns = TowerActive ? 1 : 0, ActivePlayers = TowerActive ? 1 : 0,
                    MinimumLevel = 10, MinPlayers = 1, MaxPlayers = 1, WeeklyEntryLimit = 5,
                },
                new ClientTowerRaidInfo
                {
                    Name = "Abyss Raid", TowerType = TowerType.Group, ScheduleText = "daily 20:00-21:00", HasSchedule = true,
                    IsOpen = abyssOpen, GateCloseTime = evening.AddHours(1), NextOpenTime = now < evening ? evening : evening.AddDays(1),
                    MinimumLevel = 40, MinimumRebirth = 1, MinPlayers = 3,
                },
                new ClientTowerRaidInfo { Name = "Ancient Crypt", TowerType = TowerType.Group, MinimumLevel = 20, MinPlayers = 2, MaxPlayers = 5 },
            };
        }
    }
}
