/*
 * Adapts the base total-win animation for this slot. Initialize hooks the free-spin start and stop
 * events and the make-request state's ParamedEntered event, and Unsubscribe releases the same
 * three. Run hands off to the base animation only when a previous response exists and the current
 * response does not end re-spins.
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

namespace TelmeRia.Slot.Slot.Slot367.FreeSpins
{
    internal class Slot367TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        /// <summary>
        /// Looked up by the name "IsReSpinsEnd" in the constructor. Run evaluates it on the pair of
        /// current and previous responses.
        /// </summary>
        private IResponseCondition<SpinResponse> _endReSpinCondition;
        private IResponseProvider<SpinResponse> _responseProvider;

        public Slot367TotalWinAnimationComponentNew(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker, 
            IGameStateMachine<SpinResponse> gameStateMachine, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider)
            : base(footer, totalWinController, faceliftFeatureChecker)
        {
            _gameStateMachine = gameStateMachine;
            _responseProvider = responseProvider;
            _endReSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsEnd");
        }

        public override void Initialize()
        {
            // Initialize does not call the base version. It takes the slot state itself and
            // attaches the three handlers that Unsubscribe removes.
            _slotState = MachineEnvironment.SlotState;
            _slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            _slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
            _gameStateMachine.GetMakeRequest<SpinResponse>().ParamedEntered += MakeRequestOnParamedEntered;
        }

        public override void Unsubscribe()
        {
            // _slotState is only set by Initialize, so this guard skips removing handlers that
            // were never attached. base.Unsubscribe still runs in both cases.
            if (_slotState != null)
            {
                _slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
                _slotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
                _gameStateMachine.GetMakeRequest<SpinResponse>().ParamedEntered -= MakeRequestOnParamedEntered;
            }
            base.Unsubscribe();
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // On the first response Previous is null and the animation is skipped. It is also
            // skipped when the current response closes the re-spin round.
            if (_responseProvider.Previous != null && !_endReSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                base.Run(awaiter);
            }
        }
    }
}
