namespace Client.UserModels
{
    /// <summary>Which window a saved window setting (size, location, visibility) belongs to.</summary>
    public enum WindowType
    {
        None,
        ActivityBox,
        DailyRewardBox,
        HelpBox,
        JailTime,
        MailBox,
        PvpEventBox,
        TowerHudBox,
    }
}
