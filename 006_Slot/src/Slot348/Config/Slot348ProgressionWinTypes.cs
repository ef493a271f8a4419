/*
 * Slot 348 progression win kinds; Undefined comes first, so it is the default.
 */
namespace TelmeRia.Slot.Slot.Slot348.Config;

public enum Slot348ProgressionWinTypes
{
    Undefined,
    Wild,
    MiniJackpot,
    MinorJackpot,
    MajorJackpot,
    Scatter
}
