/*
 * The player's current and stabled horse types, HorseUnlockMask and the horse's name, kept as
 * plain settable values.
 */
using Library;

namespace Client.Models
{
    public partial class UserObject
    {
        public HorseType Horse { get; set; }
        public HorseType StableHorse { get; set; }
        public int HorseUnlockMask { get; set; }
        public string HorseName { get; set; }
    }
}
