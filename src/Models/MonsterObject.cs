/*
 * Builds a monster from its info and takes its display name from it; a null info leaves Name null.
 */
using Library;
using Library.SystemModels;

namespace Client.Models
{
    public partial class MonsterObject : MapObject
    {
        public MonsterInfo MonsterInfo;

        public MonsterObject(MonsterInfo info)
        {
            MonsterInfo = info;
            Name = info?.MonsterName;
        }
    }
}
