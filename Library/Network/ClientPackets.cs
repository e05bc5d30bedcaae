namespace Library.Network.ClientPackets
{
    /// <summary>Asks to enter the game with the named character.</summary>
    public sealed class StartGame : Packet
    {
        public string CharacterName;
    }
}
