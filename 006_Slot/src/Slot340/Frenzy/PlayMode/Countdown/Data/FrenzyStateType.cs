/*
 * Frenzy countdown states; Unknown comes first, so it is the default value.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Data;

public enum FrenzyStateType
{
    Unknown,

    Created,

    InProgress,

    Expired,

    Completed,

    Restored
}
