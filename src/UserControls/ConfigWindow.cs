namespace Client.UserControls
{
    /// <summary>The settings window; its tabs come with the control framework.</summary>
    public sealed class ConfigWindow
    {
    }
}
