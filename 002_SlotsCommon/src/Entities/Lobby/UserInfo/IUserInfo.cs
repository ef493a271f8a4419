/*
 * Exposes a user's first and last name as read-only properties.
 */
namespace Slots.Common.Entities.Lobby.UserInfo
{
    public interface IUserInfo
    {
        string FirstName { get; }
        string LastName { get; }
    }
}
