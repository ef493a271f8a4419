using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// Gives each bonus spin answer the external bonus game feature of the type that the slot's
    /// <see cref="ISlotBonusGameTypeProvider"/> names for the bonus room (the modules that register this register one beside it).
    /// </summary>
    public class DefaultSpinBonusResponseProviderModifier : DefaultBonusGameTypeModifier
    {
        public DefaultSpinBonusResponseProviderModifier(ISlotBonusGameTypeProvider bonusGameTypeProvider)
            : base(default, bonusGameTypeProvider)
        {
        }
    }
}
