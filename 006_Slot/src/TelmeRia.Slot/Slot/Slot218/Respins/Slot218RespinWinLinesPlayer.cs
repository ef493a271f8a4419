using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The respins' win lines player of slot 218's family (218's and 248's builders add it). Nothing in the sources
    /// says more of it than its name: the respins' win lines play as the machine's regular spin animation plays them,
    /// so it adds no behaviour of its own (a guess).
    /// </summary>
    public class Slot218RespinWinLinesPlayer : SlotComponent
    {
    }
}
