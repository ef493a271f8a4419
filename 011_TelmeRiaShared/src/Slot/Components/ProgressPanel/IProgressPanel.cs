using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using JetBrains.Annotations;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// The main goal of this interface is to control the progress panel functionality.
    /// </summary>
    internal interface IProgressPanel
    {
        void Initialize(ProgressiveState progressiveState, MachineEnvironment machineEnvironment);

        /// <summary>
        /// Increments the Progress panel by the specified spin results.
        /// </summary>
        Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState progressiveState);

        void SetLock(bool value);

        void SkipAnimation();

        void Reset(int size);
    }

    /// <summary>
    /// Describes the Progress panel control functionality.
    /// </summary>
    internal interface IProgressPanelView
    {
        /// <summary>
        /// Initializes the node.
        /// </summary>
        void Initialize(ProgressPanelViewParameters parameters);
        /// <summary>
        /// Activates or deactivates default values which is set in scene.
        /// </summary>
        void SetActive(bool isEnable);
        
        /// <summary>
        /// Initializes the start Progress value.
        /// </summary>
        void InitProgress(int value, int size, double coins);
        
        /// <summary>
        /// Increments Progress value.
        /// </summary>
        Task IncrementProgress(int value, int size, double coins, [NotNull] List<IconIndex> icons);

        /// <summary>
        /// Cancels all animation, sets all values.
        /// </summary>
        void Skip();
    }

    internal interface IProgressPanelViewWithBonus : IProgressPanelView
    {
        void BonusFinished(int value, int size, double coins, [NotNull] List<IconIndex> icons);
    }
}
