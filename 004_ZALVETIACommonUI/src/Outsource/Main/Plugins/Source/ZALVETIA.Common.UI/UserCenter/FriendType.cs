/*
 * Friend source filter: Lantavex, Facebook, or all.
 */
namespace ZALVETIA.Common.UserInterface.UserCenter
{
    public enum FriendType
    {
        Lantavex,
        Facebook,
        All
    }
}
