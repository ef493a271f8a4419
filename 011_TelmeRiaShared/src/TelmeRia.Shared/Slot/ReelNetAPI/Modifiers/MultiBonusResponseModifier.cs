using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using Slots.Common.API.Model.Machine;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    /// <summary>
    /// A machine whose bonus symbols fill a bonus progress (the config's <see cref="IMultiBonusConfiguration.BonusProgressId"/>):
    /// the spin answer that fills it gets the external bonus game feature of the machine's bonus game type.
    /// </summary>
    public class MultiBonusResponseModifier : ISpinResponseModifier
    {
        private readonly ExternalBonusGameType _bonusGameType;
        private readonly IMultiBonusConfiguration _configuration;

        public MultiBonusResponseModifier(ExternalBonusGameType bonusGameType, IMultiBonusConfiguration configuration)
        {
            _bonusGameType = bonusGameType;
            _configuration = configuration;
        }

        public void Modify(SpinResponse response)
        {
            if (response != null && response.TryGetProgressiveState(_configuration.BonusProgressId, out var state) && state != null && state.IsFilled())
            {
                response.AddExternalBonusGame(_bonusGameType);
            }
        }
    }
}
