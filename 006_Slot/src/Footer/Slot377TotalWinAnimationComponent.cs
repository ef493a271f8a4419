/*
 * Total-win animation component for this slot whose Run does nothing. Instead it reacts to the
 * general free-spin start and stop events on the shared slot state. Initialize attaches both
 * handlers to MachineEnvironment.SlotState and keeps that object so Unsubscribe can detach them.
 * On start, a non-null spin response switches on the footer's free-spin texts.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Components;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    internal class Slot377TotalWinAnimationComponent : TotalWinAnimationComponentNew
    {
        private readonly IFooterWithTotalWin _footer;
        public Slot377TotalWinAnimationComponent(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footer, totalWinController, faceliftFeatureChecker)
        {
            _footer = footer;
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // nothing happens here   
        }

        /// <summary>
        /// Replaces the base initialization entirely; OnStopGeneralFreeSpins is the base handler,
        /// attached here to the same slot state.
        /// </summary>
        public override void Initialize()
        {
            _slotState = MachineEnvironment.SlotState;
            _slotState.StartGeneralFreeSpins += BeginFreeSpins;
            _slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();

            // Covers Unsubscribe being called before Initialize, when no slot state has been
            // captured yet.
            if (_slotState == null)
                return;
            
            _slotState.StartGeneralFreeSpins -= BeginFreeSpins;
            _slotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
        }

        private void BeginFreeSpins(SpinResponse spinResponse)
        {
            if (spinResponse is null)
                return;
            
            _footer.SetActiveFreeSpinsTexts(true);
        }
    }
}
