/*
 * Kinds of bet change; Regular is 0 and the rest count up from it.
 */
namespace TelmeRia.Slot.Events;

public enum BetChangeType
{
    Regular,
    MaxBet,
    IncreaseMax,
    DecreaseMax,
    Increase,
    Decrease
}
