/*
 * Maps an int jackpot id to a string; GetType(int) overloads object.GetType() rather than hiding
 * it.
 */
namespace TelmeRia.Shared.Popups.Jackpot.Mapping
{
    public interface IJackpotPopupTypeMapping
    {
        string GetType(int jackpotId);
    }
}
