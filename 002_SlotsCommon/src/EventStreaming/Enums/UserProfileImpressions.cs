namespace Slots.Common.Analytics.EventStreaming.Enums
{
    /// <summary>
    /// Last action of UserProfile dialog
    /// </summary>
    public static class UserProfileActionId
    {
        public const int Xbutton = 0;
        public const int ActionButton = 1;
        public const int Name = 2;
        public const int ProfileStatus = 3;
        public const int DateOfBirth = 4;
        public const int Gender = 5;
        public const int Country = 6;
        public const int ProfileIcon = 7;
    }

    /// <summary>
    /// Which type of dialog during showing current impression event
    /// </summary>
    public static class UserProfileDialogTypeId
    {
        public const int EditWindow = 0;
        public const int EditImageWindow = 1;
        public const int OtherUsersWindow = 2;
        public const int TopPanelIcon = 3;
    }
}
