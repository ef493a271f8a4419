using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot264.ReSpins
{
    /// <summary>The win lines of the spin that begins the re-spins, shown before the switch to the re-spins.</summary>
    internal class Slot264WinLinesActionProvider : ISlotActionProvider
    {
        private readonly WinLineActionFactory _actionFactory;

        public Slot264WinLinesActionProvider(WinLineActionFactory actionFactory)
        {
            _actionFactory = actionFactory;
        }

        public AbstractIntervalAction GetAction()
        {
            return _actionFactory.Create(WinLineActionType.Regular);
        }
    }
}
