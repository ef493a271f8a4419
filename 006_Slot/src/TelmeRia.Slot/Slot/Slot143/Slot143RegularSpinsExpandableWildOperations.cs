using TelmeRia.Slot.Actions.ExpandableWilds;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The expandable wilds of slot 143's regular spins.</summary>
    internal class Slot143RegularSpinsExpandableWildOperations : ExpandableWildOperations
    {
    }
}
