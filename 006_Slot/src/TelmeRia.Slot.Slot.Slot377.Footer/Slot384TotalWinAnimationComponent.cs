/*
 * Total-win footer component that switches the footer to its free-spin texts when free spins
 * start. Run is overridden with no body. Initialize attaches its own start handler and the base
 * stop handler to the slot state's free-spin events, and Unsubscribe detaches both.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    internal class Slot384TotalWinAnimationComponent : TotalWinAnimationComponentNew
    {
        public Slot384TotalWinAnimationComponent(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker) : base(footer, totalWinController, faceliftFeatureChecker)
        {
            this._footer = footer;
        }

        public override void Run(Awaiter<bool> awaiter)
        {
        }

        public override void Initialize()
        {
            // _slotState is assigned only here, so Unsubscribe depends on Initialize having run
            // first.
            this._slotState = MachineEnvironment.SlotState;
            this._slotState.StartGeneralFreeSpins += new Action<SpinResponse>(this.BeginFreeSpins);
            this._slotState.StopGeneralFreeSpins += new Action<SpinResponse>(base.OnStopGeneralFreeSpins);
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            this._slotState.StartGeneralFreeSpins -= new Action<SpinResponse>(this.BeginFreeSpins);
            this._slotState.StopGeneralFreeSpins -= new Action<SpinResponse>(base.OnStopGeneralFreeSpins);
        }

        /// <summary>
        /// A null response leaves the footer texts as they are.
        /// </summary>
        private void BeginFreeSpins(SpinResponse spinResponse)
        {
            if (spinResponse != null)
            {
                this._footer.SetActiveFreeSpinsTexts(true);
            }
        }

        private readonly IFooterWithTotalWin _footer;
    }
}
