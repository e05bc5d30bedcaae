using Library.SystemModels;

namespace Library
{
    /// <summary>A skill's normal progression: its class, and the rebirth and level at which it unlocks by itself.</summary>
    public sealed class SkillProgressionRule
    {
        public MirClass Class;
        public int MinRebirth, MinLevel;
    }

    /// <summary>
    /// Levels 0-3 of a skill come by using it (natural training), each rank from a player level on; levels 4-7 are
    /// mastery levels bought at an NPC with the skill's own stones, each gated by rebirth and Discipline (D1 opens Lv4 ... D4 Lv7).
    /// </summary>
    public static class SkillProgressionRules
    {
        public const int TrainingMaxLevel = 3, MaxLevel = 7, TrainingLevelStep = 3;

        private static readonly int[] MasteryRebirth = { 0, 0, 2, 4 }, MasteryStones = { 1, 2, 3, 4 };

        private static readonly Dictionary<MagicType, SkillProgressionRule> NormalRules = new Dictionary<MagicType, SkillProgressionRule>
        {
            [MagicType.Swordsmanship] = new SkillProgressionRule { Class = MirClass.Warrior, MinLevel = 1 },
            [MagicType.Slaying] = new SkillProgressionRule { Class = MirClass.Warrior, MinLevel = 7 },
            [MagicType.FireBall] = new SkillProgressionRule { Class = MirClass.Wizard, MinLevel = 7 },
            [MagicType.Thundering] = new SkillProgressionRule { Class = MirClass.Wizard, MinLevel = 17 },
            [MagicType.Healing] = new SkillProgressionRule { Class = MirClass.Taoist, MinLevel = 7 },
            [MagicType.SoulFireBall] = new SkillProgressionRule { Class = MirClass.Taoist, MinLevel = 17 },
            [MagicType.PoisonousCloud] = new SkillProgressionRule { Class = MirClass.Taoist, MinRebirth = 1, MinLevel = 20 },
            [MagicType.WillowDance] = new SkillProgressionRule { Class = MirClass.Assassin, MinLevel = 1 },
        };

        public static bool TryGetNormalRule(MagicType magic, out SkillProgressionRule rule) => NormalRules.TryGetValue(magic, out rule);

        private static bool IsMastery(int nextLevel) => nextLevel > TrainingMaxLevel && nextLevel <= MaxLevel;

        public static int GetMasteryRequiredRebirth(int nextLevel) => IsMastery(nextLevel) ? MasteryRebirth[nextLevel - TrainingMaxLevel - 1] : 0;

        public static int GetMasteryRequiredDiscipline(int nextLevel) => IsMastery(nextLevel) ? nextLevel - TrainingMaxLevel : 0;

        /// <summary>Skill stones for the next level; training levels and levels past the maximum cost none.</summary>
        public static int GetMasteryStoneCost(int nextLevel) => IsMastery(nextLevel) ? MasteryStones[nextLevel - TrainingMaxLevel - 1] : 0;

        /// <summary>Use-experience to train from currentLevel to the next rank (0 once training is over).</summary>
        public static int GetNaturalTrainingExperienceTarget(MagicInfo info, int currentLevel)
        {
            if (info == null || currentLevel >= TrainingMaxLevel || !TryGetNormalRule(info.Magic, out SkillProgressionRule rule)) return 0;
            return (50 + rule.MinLevel * 10) * (currentLevel + 1);
        }

        /// <summary>Player level from which the next training rank can be trained; a rebirth past the skill's own has no level gate.</summary>
        public static int GetNaturalTrainingRequiredPlayerLevel(MagicInfo info, int currentLevel, int rebirth)
        {
            if (info == null || !TryGetNormalRule(info.Magic, out SkillProgressionRule rule) || rebirth > rule.MinRebirth) return 0;
            return rule.MinLevel + currentLevel * TrainingLevelStep;
        }
    }
}
