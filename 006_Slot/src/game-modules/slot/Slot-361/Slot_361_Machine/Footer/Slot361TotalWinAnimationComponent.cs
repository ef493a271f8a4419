/*
 * Adapts the base total-win component for this slot. When general free spins start, it only
 * switches the footer to its free-spin texts, and Run does nothing.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot361.Footer
{
    internal class Slot361TotalWinAnimationComponent : TotalWinAnimationComponentNew
    {
        private readonly IFooterWithTotalWin _footer;

        public Slot361TotalWinAnimationComponent(
            IFooterWithTotalWin footer,
            IFooterFreeSpinsTotalWinController totalWinController,
            IFaceliftFeatureChecker faceliftFeatureChecker) : base(footer, totalWinController, faceliftFeatureChecker)
        {
            _footer = footer;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Removing OnStartGeneralFreeSpins before adding BeginFreeSpins keeps the base handler
            // from reacting to that event.
            _slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
            _slotState.StartGeneralFreeSpins += BeginFreeSpins;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            // Only BeginFreeSpins is removed here, because the base handler was already detached
            // in Initialize.
            _slotState.StartGeneralFreeSpins -= BeginFreeSpins;
        }

        private void BeginFreeSpins(SpinResponse spinResponse)
        {
            // A null response leaves the texts unchanged.
            if (spinResponse != null)
            {
                _footer.SetActiveFreeSpinsTexts(true);
            }
        }

        /// <summary>
        /// The empty override replaces the base Run and leaves the awaiter untouched.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter)
        {
        }
    }
}
