/*
 * Replaces the base free spins start step: it refreshes spin progress data, awaits the current bet
 * state and then disables the progress facade. Any exception is logged through Trace, and the
 * facade is still disabled.
 */
namespace TelmeRia.Slot.Slot.Slot362.Progress
{
    using System;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Shared.Slot.ReelEngineTools;
    using TelmeRia.Slot.Slot.Slot261.Progress;
    using TelmeRia.Slot.Slot.Slot261;

    internal class Slot362FreeSpinsProgressComponent : Slot261FreeSpinsProgressComponent
    {
        public Slot362FreeSpinsProgressComponent(IGameStateMachine stm, Slot261ProgressFacade progressFacade, ReelEngineOverlappingIconsController overlappingIconsController) : base(stm, progressFacade, overlappingIconsController)
        {
        }

        /// <summary>
        /// async void, so every failure has to be handled here; nothing can reach a caller.
        /// </summary>
        protected override async void OnFreeSpinsBegin()
        {
            try
            {
                _progressFacade.UpdateSpinProgressData();
                await _progressFacade.SetCurrentBetStateAsync();
                _progressFacade.SetEnabled(false);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError(e.ToString());
                // The disable is repeated on failure, so the progress UI is disabled whether or
                // not the earlier steps finished.
                _progressFacade.SetEnabled(false);
            }
        }
    }
}
