namespace Library
{
    /// <summary>The client's image libraries (art files, absent here).</summary>
    public enum LibraryFile
    {
        None,
        Interface,
        Interface2,
        GameInter,
        ProgUse,
        ItemInfo,
        MagIcon2,
        Effect,
        Equipment,
        Humanoid,
        Monster,
    }
}
