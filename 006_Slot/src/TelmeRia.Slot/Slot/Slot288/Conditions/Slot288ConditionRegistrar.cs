using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

namespace TelmeRia.Slot.Slot.Slot288.Conditions
{
    /// <summary>
    /// The conditions of slot 288's state machine: a spin whose icons expand (<see cref="Slot288Conditions.HasExpandedIcons"/>)
    /// and a spin that begins the free spins (<see cref="Slot288Conditions.BeginFreeSpins"/>).
    /// </summary>
    public class Slot288ConditionRegistrar : IConditionRegistrar
    {
        private readonly Slot288ExpandedIconCalculator _expandedIconCalculator;

        public Slot288ConditionRegistrar(Slot288ExpandedIconCalculator expandedIconCalculator)
        {
            _expandedIconCalculator = expandedIconCalculator;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            provider.RegisterCondition(Slot288Conditions.HasExpandedIcons,
                new ResponseFuncCondition<SpinResponse>((current, previous) => _expandedIconCalculator.ContainsExpandedIcons(current)));
            provider.RegisterCondition(Slot288Conditions.BeginFreeSpins,
                new ResponseFuncCondition<SpinResponse>((current, previous) =>
                    current.FreeSpins.Count > 0 && (previous == null || previous.FreeSpins.Count == 0)));
        }
    }
}
