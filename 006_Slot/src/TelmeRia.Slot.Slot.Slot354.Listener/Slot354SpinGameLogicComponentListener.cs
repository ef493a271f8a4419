/*
 * An auto-spin animation listener that allows bet changes only outside free spins and re-spins,
 * judged from the latest spin response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot354.Listener
{
    public class Slot354SpinGameLogicComponentListener : AutoSpinAnimationComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// True only when the current response has neither free spins nor re-spins left. A non-zero
        /// count on either one blocks bet changes.
        /// </summary>
        protected override bool IsAllowedToChangeBet => _responseProvider.Current.CurrentFreeSpins == 0 && _responseProvider.Current.ReSpinCount == 0;

        public Slot354SpinGameLogicComponentListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder, IResponseProvider<SpinResponse> responseProvider)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _responseProvider = responseProvider;
        }
    }
}
