using Library;

namespace Client.Models
{
    /// <summary>An item lying on the ground.</summary>
    public partial class ItemObject : MapObject
    {
        public ClientUserItem Item;

        /// <summary>Rarer items stand above common ones in a pile.</summary>
        public int VisualPriority => (int)(Item?.Info?.Rarity ?? 0);
    }
}
