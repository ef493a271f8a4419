/*
 * Plays the free-spins total-win digit animation for this slot, with re-spin filtering added to
 * the base component. Initialize subscribes to the slot state's general free-spin start and stop
 * events. It also replaces the base handler on the state machine's make-request state with a
 * filtered one, which skips the base request logic while the re-spins end condition holds.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot320.Footer
{
    internal class Slot320TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ICondition _endOfReSpinsCondition;
        private readonly ICondition _reSpinsCondition;

        public Slot320TotalWinAnimationComponentNew(IConditionProvider conditionProvider,
            IGameStateMachine<SpinResponse> stateMachine, IFooterWithTotalWin footer,
            IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker) :
            base(footer, totalWinController, faceliftFeatureChecker)
        {
            _stateMachine = stateMachine;
            _endOfReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
            _reSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpins");
        }

        public override void Initialize()
        {
            _slotState = MachineEnvironment.SlotState;
            _slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            _slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;

            // The base handler is detached first, so of the two handlers only the filtered one
            // below runs on each request.
            _stateMachine.GetMakeRequest().ParamedEntered -= base.MakeRequestOnParamedEntered;
            _stateMachine.GetMakeRequest().ParamedEntered += OnMakeRequestOnParamedEntered;
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // The animation starts only in regular free spins outside re-spins, and only if the
            // last response had a win or a free-spins minimal win above zero. Otherwise Run
            // returns without starting anything.
            if (_slotState.IsRegularFreespins && !_reSpinsCondition.IsSatisfied())
            {
                var lastResponse = LastResponse;
                if (lastResponse.WinAmount > 0 || lastResponse.FreeSpinsMinimalWin > 0)
                {
                    _totalWinController.StartDigitAnimation(FreeSpinsAmount);
                }
            }
        }

        private new void OnMakeRequestOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            if (!_endOfReSpinsCondition.IsSatisfied())
                base.MakeRequestOnParamedEntered(current, previous);
        }
    }
}
