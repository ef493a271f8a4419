/*
 * Experience modes whose values equal their factor: 1, 2 or 3.
 */
namespace Slots.Common.Lobby.Model.UserInfo
{
    public enum XpMode
    {
        Default = 1,
        Double = 2,
        Triple = 3,
    }
}
