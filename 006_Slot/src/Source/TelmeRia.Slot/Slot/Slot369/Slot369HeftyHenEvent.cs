/*
 * Declares a class with no members, so it holds no data and does no work.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369HeftyHenEvent
    {
    }
}
