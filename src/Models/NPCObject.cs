/*
 * An NPC on the map, carrying its NPCInfo record.
 */
using Library.SystemModels;

namespace Client.Models
{
    public partial class NPCObject : MapObject
    {
        public NPCInfo NPCInfo;
    }
}
