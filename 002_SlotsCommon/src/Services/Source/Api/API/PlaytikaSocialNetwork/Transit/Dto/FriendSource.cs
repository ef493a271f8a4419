/*
 * Names where a friend came from. Contest is 0 and is the default.
 */
namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    public enum FriendSource
    {
        Contest,
        Recommended,
        FaceBook
    }
}
