/*
 * Another player on the map, with the class, gender and level kept for it.
 */
using Library;

namespace Client.Models
{
    public partial class PlayerObject : MapObject
    {
        public MirClass Class { get; set; }
        public MirGender Gender { get; set; }
        public int Level { get; set; }
    }
}
