using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// The main goal of this interface is to implement bonus game in Progress panel.
    /// </summary>
    internal interface ISlotBonus
    {
        /// <summary>
        /// Returns ids of bonus icons.
        /// </summary>
        List<int> BonusIds { get; }

        /// <summary>
        /// Loads the resources and initializes data for ProgressBonus.
        /// </summary>
        void InitializeData(MachineEnvironment machineEnvironment);
        
        /// <summary>
        /// Invokes Bonus game.
        /// </summary>
        Task<ProgressBonusResult> Run(SpinResult spinResult);

        /// <summary>
        /// Unloads resources fot the ProgressBonus.
        /// </summary>
        void UnloadBonus();
    }
}
