namespace Library.Network
{
    /// <summary>A message between client and server: its type id, then its public fields in declaration order.</summary>
    public abstract class Packet
    {
    }
}
