/*
 * Three bonus states. Open is 0, so an unset BonusState reads as Open.
 */
namespace TelmeRia
{
    public enum BonusState
    {
        Open,
        Closed,
        Restored,
    }
}
