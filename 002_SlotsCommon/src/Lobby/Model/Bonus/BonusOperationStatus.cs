/*
 * Result codes for a bonus operation; Successful is 0 and every other value is negative.
 */
namespace Slots.Common.Lobby.Model.Bonus
{
    public enum BonusOperationStatus
    {
        Undefined = -1,
        BonusNotFound = -2,
        UserHasNoBonuses = -3,
        BonusExpired = -7,
        BonusIsNotActiveYet = -8,
        Successful = 0,
    }
}
