/*
 * Drives the Slot112 footer. The indicator control shows or hides itself by posting named events
 * to its scene state machine. The footer component builds a Slot112Footer and switches its epic
 * streak border on or off from re-spin counts and state transitions. A flag set on the silent
 * re-spin path holds back one particular win update until the next request. The Win, Stop and
 * Decelerate handlers fall back to base behaviour for ordinary spins and use busy footer states
 * while re-spins run.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot112.Footer
{
    [SlotResource("slot/footer_fs_indicator.object")]
    public class Slot112FooterIndicator : UiControl
    {
        public Slot112FooterIndicator(Monosyne.Scene.V3.AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void Show()
        {
            // No visibility is tracked here, so calling Show or Hide twice simply posts the event
            // again.
            _sceneObject.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            _sceneObject.PostStateMachineEvent("hide");
        }
    }

    internal class Slot112FooterComponent : FooterWithTotalWinComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IDispatcher _dispatcher;

        /// <summary>
        /// Delay in milliseconds before the epic streak border turns on after the stop that begins
        /// re-spins.
        /// </summary>
        private const int PauseBeforeTurnEpicStreak = 300; //ms

        /// <summary>
        /// Set only in CreateFooter; SetEpicStreakMode dereferences it, so any handler that reaches
        /// it must run after the footer has been created.
        /// </summary>
        private Slot112Footer _slot112Footer;

        /// <summary>
        /// Set to true on the stop-to-silent-respin transition and cleared when a request starts
        /// from idle or from free spin.
        /// </summary>
        private bool _suspendWinAmountUpdate;

        public Slot112FooterComponent(IGameStateMachine<SpinResponse> stateMachine,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            ISlotUiControlFactory slotUiControlFactory,
            IDispatcher dispatcher,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _stateMachine = stateMachine;
            _slotUiControlFactory = slotUiControlFactory;
            _dispatcher = dispatcher;
        }

        private void OnStopToImmediatelyStopTriggered(Event obj)
        {
            // Checks the re-spin count of the init-game response rather than the Stop state's
            // response.
            if (_stateMachine.GetInitGame().CurrentResponse.ReSpinCount != 0)
            {
                SetEpicStreakMode(true);
            }
        }

        private void OnFreeSpinToMakeRequestTriggered(Event obj)
        {
            _suspendWinAmountUpdate = false;
        }

        private void OnIdleToMakeRequestTriggered(Event obj)
        {
            _suspendWinAmountUpdate = false;
        }

        private void OnStopToSilentRespinTriggered(Event obj)
        {
            _suspendWinAmountUpdate = true;
        }

        private void OnIdleEntering()
        {
            Footer.ToIdleSpin();
        }

        private void OnMakeRequestToEndRespinsFinished()
        {
            // After the epic streak border is turned off, free-spins mode is restored if the
            // footer is still in free spins.
            SetEpicStreakMode(false);

            if (Footer.IsFreeSpins)
            {
                SetFreeSpinsMode(true);
            }
        }

        /// <summary>
        /// async void, so the caller does not wait: the border turns on about 300 ms after the
        /// handler returns.
        /// </summary>
        private async void OnMakeRequestToStopBeginRespinsFinished()
        {
            await GameTimer.Wait(PauseBeforeTurnEpicStreak);

            SetEpicStreakMode(true);
        }

        private void OnInitGameExited()
        {
            if (_stateMachine.GetInitGame().CurrentResponse.ReSpinCount != 0)
            {
                SetEpicStreakMode(true);
            }
        }

        private void SetEpicStreakMode(bool enable)
        {
            _slot112Footer.SetEpicStreakBorderMode(enable);
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // The footer is kept in a typed field as well as returned, so the epic streak calls
            // can reach Slot112Footer members.
            _slot112Footer = PostConstructionFactory.Create<Slot112Footer, ISlotFooter>(() => 
                new Slot112Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _slotUiControlFactory, _dispatcher), footerScene);

            return _slot112Footer;
        }

        public override void Handle(Win message)
        {
            var previous = _stateMachine.GetStop().PreviousResponse;
            var current = _stateMachine.GetStop().CurrentResponse;
            // The update is skipped only when every condition holds together. Example: suspension
            // on, previous miniGameId 12 and current 13 skips it; any other combination, or a null
            // previous response, sets the win with FreeSpinsAmount cast to long.
            if (!_suspendWinAmountUpdate || previous == null || previous.miniGameId != 12 || current.miniGameId != 13)
            {
                _footer.SetWin(message.Count, (long)message.FreeSpinsAmount);
            }
        }

        public override void Handle(Stop message)
        {
            // An ordinary stop with ReSpinCount 0 uses base handling; during re-spins the footer
            // shows a busy spin instead.
            if (GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0)
            {
                base.Handle(message);
                return;
            }

            _footer.ToBusySpin();
        }
        public override void Handle(Decelerate message)
        {
            // Example: current 1 uses base handling, and previous 0 with current 0 does too. A
            // null previous response counts as 0. Current 2, or previous 3 with current 0, shows a
            // busy stop instead.
            var currentResponseReSpinCount = GameStateMachine.Stop.CurrentResponse.ReSpinCount;
            var previousResponseReSpinCount = GameStateMachine.Stop.PreviousResponse?.ReSpinCount ?? 0;
            if (currentResponseReSpinCount == 1 || (previousResponseReSpinCount == 0 && currentResponseReSpinCount == 0))
            {
                base.Handle(message);
                return;
            }

            _footer.ToBusyStop();
        }
    }
}
