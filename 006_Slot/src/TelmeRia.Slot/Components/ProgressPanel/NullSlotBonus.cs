using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>The bonus of a progress panel that starts no bonus game: it wins nothing and loads nothing.</summary>
    internal class NullSlotBonus : ISlotBonus
    {
        public List<int> BonusIds { get; set; } = new List<int>();

        public void InitializeData(MachineEnvironment machineEnvironment)
        {
        }

        public Task<ProgressBonusResult> Run(SpinResult spinResult)
        {
            return Task.FromResult(new ProgressBonusResult());
        }

        public void UnloadBonus()
        {
        }
    }
}
