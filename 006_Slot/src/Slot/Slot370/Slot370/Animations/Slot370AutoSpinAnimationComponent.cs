/*
 * Extends the shared auto-spin animation so that bet changes during auto-spin are allowed only
 * when the current spin response has no free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot370.Animations
{
    public class Slot370AutoSpinAnimationComponent : AutoSpinAnimationComponent
    {
        private readonly IResponseProvider<SpinResponse> _response;
        /// <summary>
        /// Reads the latest response on each access. For example, a FreeSpins count of 3 yields
        /// false and blocks bet changes until the count is 0.
        /// </summary>
        protected override bool IsAllowedToChangeBet => _response.Current.FreeSpins.Count == 0;

        /// <summary>
        /// Passes the first four dependencies to the base and keeps the response provider for
        /// IsAllowedToChangeBet.
        /// </summary>
        public Slot370AutoSpinAnimationComponent(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder, IResponseProvider<SpinResponse> response)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _response = response;
        }
    }
}
