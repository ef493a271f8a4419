using System.Collections.Generic;
using JetBrains.Annotations;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.ProgressPanel.IconsFinders
{
    /// <summary>
    /// The main goal of this interface is to get the list of <see cref="IconIndex"/> for the Progress by spinResult.
    /// </summary>
    public interface IProgressIconsFinder
    {
        /// <summary>
        /// Method for initializing data.
        /// </summary>
        /// <seealso cref="MachineEnvironment"/> 
        void Initialize(MachineEnvironment machineEnvironment);
        
        /// <summary>
        /// Method which adds new values to the Progress from spinResult.
        /// </summary>
        [NotNull]IList<IconIndex> FindIcons([NotNull]ProgressiveState progressiveState);
        
    }
}
