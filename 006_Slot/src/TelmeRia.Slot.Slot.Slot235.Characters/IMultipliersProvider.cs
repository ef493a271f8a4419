using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    /// <summary>
    /// The free spins win multipliers of slot 235's monsters, read from their progressives: a monster's own multiplier
    /// and the top multiplier of a stage.
    /// </summary>
    internal interface IMultipliersProvider
    {
        void ApplyMultiplier(Monster monster);

        double GetTopMultiplierForStage(int stageId);

        ProgressiveState GetProgressiveState(Monster monster, SpinResponse response);
    }
}
