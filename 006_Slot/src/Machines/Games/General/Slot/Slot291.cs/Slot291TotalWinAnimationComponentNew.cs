/*
 * Total-win animation component whose initialization hooks only the general free spins start and
 * stop events and the make-request entry.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot291
{
     internal class Slot291TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
    {
        public Slot291TotalWinAnimationComponentNew(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker) : base(footer, totalWinController, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// Replaces the base initialization without calling it. It caches the slot state from
        /// MachineEnvironment, then attaches the free spins start/stop handlers and the
        /// make-request entry handler.
        /// </summary>
        public override void Initialize()
        {
            _slotState = MachineEnvironment.SlotState;
            _slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            _slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
            GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntered;
        }
    }
}
