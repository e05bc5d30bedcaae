using Library;

namespace Client.Models
{
    /// <summary>An object on the map as the server reports it in view.</summary>
    public abstract partial class MapObject
    {
        public static UserObject User;

        public uint ObjectID;
        public string Name;
        public Point CurrentLocation;
        public MirDirection Direction;
    }
}
