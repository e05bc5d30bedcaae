namespace Client.Models
{
    public partial class PlayerObject
    {
        /// <summary>Costume shapes drawn in place of the body (no such costume in the game data yet).</summary>
        public static readonly HashSet<int> CostumeShapeHideBody = new HashSet<int>();
    }
}
