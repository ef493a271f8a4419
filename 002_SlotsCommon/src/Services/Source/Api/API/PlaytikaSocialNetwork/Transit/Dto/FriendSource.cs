namespace Slots.Common.API.Model.PlaytikaSocialNetwork
{
    public enum FriendSource
    {
        Contest,
        Recommended,
        FaceBook
    }
}
