/*
 * Auto-spin game logic for this slot. Bet changes are blocked while the current spin response
 * reports any total free spins. Spins are routed by the state machine's active state: in "Idle"
 * the base spin flow runs. In any other state the reels spin directly and the returned task is
 * already complete.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.Response
{
    public class Slot315GameLogicComponent : AutoSpinAnimationComponent
    {
        private readonly IResponseProvider<SpinResponse> _response;

        /// <summary>
        /// Allowed only at exactly zero total free spins; any positive count locks the bet.
        /// </summary>
        protected override bool IsAllowedToChangeBet => _response.Current.TotalFreeSpins == 0;

        public Slot315GameLogicComponent(
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IResponseProvider<SpinResponse> response,
            IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _response = response;
        }

        protected override Task DoSpinAsync(CancellationToken token)
        {
            // With no active state the id is null, which is not "Idle", so the direct reel-spin
            // path is taken.
            var stateId = _gameStateMachine.GetActiveState()?.Id;

            if (stateId == "Idle")
            {
                return base.DoSpinAsync(token);
            }

            // Outside Idle only the reels are spun, without the base spin flow.
            _reelsGame.DoSpin();

            return Task.CompletedTask;
        }
    }
}
