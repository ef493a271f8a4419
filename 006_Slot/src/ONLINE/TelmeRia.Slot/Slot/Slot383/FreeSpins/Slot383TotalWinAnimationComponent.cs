/*
 * Drives this slot's free-spins total-win footer by tying win updates to the game state machine.
 * InitializeAsync finds the Stop-to-FreeSpin transition and the Scatter state and subscribes to
 * them. When that transition finishes, a win-update event carries the free-spins amount. Entering
 * Scatter at free-spins start sends the current response's win instead. Unsubscribe detaches both
 * handlers, so it relies on InitializeAsync having set those fields. Run starts the digit
 * animation during regular free spins.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Fsm;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins {
    internal class Slot383TotalWinAnimationComponent : TotalWinAnimationComponentNew
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine _gameStateMachine;
        private readonly ISlotStopPressedProvider _stopPressedProvider;

        private AbstractTransition _stopToFreeSpins;
        private BaseState _scatter;

        private ICondition _isAnyScatter;
        private ICondition _isFsStart;

        public Slot383TotalWinAnimationComponent(IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator,
            IGameStateMachine gameStateMachine, IFooterWithTotalWin footer, IConditionProvider conditionProvider,
            IFooterFreeSpinsTotalWinController totalWinController, ISlotStopPressedProvider stopPressedProvider,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footer, totalWinController, faceliftFeatureChecker)
         {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _gameStateMachine = gameStateMachine;
            _stopPressedProvider = stopPressedProvider;

            // Both conditions are fetched once here, but each IsSatisfied call later evaluates
            // them at that moment.
            _isAnyScatter = conditionProvider.GetCondition<ICondition>("AnyScattersOnFs");
            _isFsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
        }

        public async override Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            // The transition is looked up by its from and to state names, and the state by name.
            _stopToFreeSpins = _gameStateMachine.GetTransition<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin");
            _scatter = _gameStateMachine.GetState<BaseState>("Scatter");

            // Each handler attached here is removed in Unsubscribe, so the two lists of handlers
            // must stay in step.
            _stopToFreeSpins.Finished += SendWinMessage;
            _scatter.Entered += SendBeginFsWinMessage;
        }


        public override void Unsubscribe()
        {
            base.Unsubscribe();

            _stopToFreeSpins.Finished -= SendWinMessage;
            _scatter.Entered -= SendBeginFsWinMessage;
        }


        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
            // A null response leaves the footer text and free-spins labels unchanged.
            if (spinResponse == null)
                return;

            // A positive amount is shown formatted, while zero or a negative amount shows the
            // fixed message.
            Footer.TotalWinText.TextRenderer.Text = spinResponse.FreeSpinsAmount > 0 ? spinResponse.FreeSpinsAmount.ToCommaSeparatedString() : "Good  Luck  !";
            Footer.SetActiveFreeSpinsTexts(true);
        }


        private void SendWinMessage()
        {
            // FreeSpinsAmount is the base-class value when the stop-to-free-spin transition
            // finishes.
            _eventAggregator.SendMessage(new DefaultUpdateWinEvent(FreeSpinsAmount));
        }


        private void SendBeginFsWinMessage()
        {
            // Scatter entries outside free-spins start send nothing.
            if (_isFsStart.IsSatisfied())
                _eventAggregator.SendMessage(new DefaultUpdateWinEvent(_responseProvider.Current.WinAmount));
        }


        public override void Run(Awaiter<bool> awaiter)
        {
            if (_slotState.IsRegularFreespins)
            {
                // The animation is skipped only when stop was pressed and scatters are on the free
                // spin; either alone does not block it.
                if (!(_stopPressedProvider.HasStopPressed && _isAnyScatter.IsSatisfied()))
                {
                    var response = LastResponse;

                    // Either value being positive is enough, so WinAmount 0 with
                    // FreeSpinsMinimalWin 5 still animates FreeSpinsAmount.
                    if (response.WinAmount > 0 || response.FreeSpinsMinimalWin > 0)
                        _totalWinController.StartDigitAnimation(FreeSpinsAmount);
                }
            }
        }
    }
}
