using System.Linq;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>Gives the win line action of the provider registered for a win line action type.</summary>
    public class WinLineActionFactory
    {
        private readonly ISlotActionProvider<WinLineActionType>[] _providers;

        public WinLineActionFactory(params ISlotActionProvider<WinLineActionType>[] providers)
        {
            _providers = providers ?? new ISlotActionProvider<WinLineActionType>[0];
        }

        public AbstractIntervalAction Create(WinLineActionType actionType = WinLineActionType.Regular)
        {
            var provider = _providers.FirstOrDefault(p => p.ActionType.Equals(actionType));
            return provider?.GetAction() ?? new EmptyIntervalAction(0);
        }
    }
}
