/*
 * Database records for monsters and where they appear. DropInfo pairs a monster with an item, a
 * drop chance and an amount. RespawnInfo pairs a monster with a MapRegion, a count and a delay,
 * and each region points to its MapInfo.
 */
using MirDB;

namespace Library.SystemModels
{
    public sealed class MonsterInfo : DBObject
    {
        public string MonsterName { get; set; }
        public int Level { get; set; }
        public bool IsBoss { get; set; }
        public bool IsSub { get; set; }
        public bool SpecMob { get; set; }
        public bool WorldBoss { get; set; }
        /// <summary>
        /// Each monster gets its own Stats object, so edits to one monster never change another.
        /// </summary>
        public Stats Stats { get; set; } = new Stats();
    }

    public sealed class DropInfo : DBObject
    {
        public MonsterInfo Monster { get; set; }
        public ItemInfo Item { get; set; }
        /// <summary>One in Chance kills drops it.</summary>
        public int Chance { get; set; }
        /// <summary>
        /// With Chance 50 an item drops on average once per 50 kills, which is 2%.
        /// </summary>
        public int Amount { get; set; }
        public bool PartOnly { get; set; }
        public bool EasterEvent { get; set; }
    }

    public sealed class MapInfo : DBObject
    {
        public string FileName { get; set; }
        public string Description { get; set; }
    }

    public sealed class MapRegion : DBObject
    {
        public MapInfo Map { get; set; }
        public string Description { get; set; }
    }

    public sealed class RespawnInfo : DBObject
    {
        public MonsterInfo Monster { get; set; }
        public MapRegion Region { get; set; }
        /// <summary>Minutes between respawns.</summary>
        public int Delay { get; set; }
        public int Count { get; set; }
    }
}
