namespace Client.Controls
{
    /// <summary>A group of settings that a DXConfigTab stacks below the one before it.</summary>
    public class DXConfigSection : DXControl
    {
    }
}
