namespace ZALVETIA.Common.UserInterface.UserCenter.Inbox
{
    /// <summary>
    /// What the avatar holder of an inbox item shows: the default avatar or the sender's picture.
    /// </summary>
    public enum InboxAvatarHolderState
    {
        Default,
        Picture
    }
}
