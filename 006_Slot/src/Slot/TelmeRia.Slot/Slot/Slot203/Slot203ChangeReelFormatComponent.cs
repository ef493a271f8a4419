/*
 * Keeps the Slot203 reel-format widgets in step with the server's active game zone and with the
 * current bet. Initialize looks up the scene nodes, reads the denomination bet from the start-game
 * response, and wraps the actions of several game-state-machine transitions. Transitions into
 * MakeRequest and out of MakeRequest get different wrappers. When the current response reports a
 * non-zero active game zone, the reels and info widgets are animated around the transition's own
 * action. A BetChanged handler and Initialize both refresh the tooltip darkening, by comparing the
 * bet with the denomination bet.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot203;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.Actions;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot203
{
    public class Slot203ChangeReelFormatComponent : ListenerSlotComponent, IListener<BetChanged>
    {
        private readonly Slot203Config _config;
        private readonly Slot203Helper _slotHelper;

        /// <summary>
        /// Both control actions are built once and reused in every sequence. The disable action
        /// sends PopupIsOpened and the enable action sends Decelerate, each through the event
        /// aggregator.
        /// </summary>
        private readonly AbstractIntervalAction _disableControllsAction;
        private readonly AbstractIntervalAction _enableControllsAction;

        protected ControlNode _lockedReels;
        private ControlNode _infoProgress;
        private ControlNode _infoTooltipReels;
        private AbstractNode _infoTooltipReelsDarkening;
        private ControlNode _infoBetPopup;
        private ControlNode _goblinProgress;
        private ControlNode _jackpotPanel;
        /// <summary>
        /// Bet value of the last denomination feature code in the start-game spin response. Bets at
        /// or above it switch the tooltip darkening.
        /// </summary>
        private double _denominationBet;

        public Slot203ChangeReelFormatComponent(Slot203Config config, Slot203Helper slotHelper)
        {
            _config = config;
            _slotHelper = slotHelper;

            _disableControllsAction = new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>());
            _enableControllsAction = new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<Decelerate>());
        }

        public override void Initialize()
        {
            base.Initialize();

            _lockedReels = MachineEnvironment.SlotScene.FindById<ControlNode>("locked_reels");
            _infoProgress = MachineEnvironment.SlotScene.FindById<ControlNode>("info_progress");
            _infoTooltipReels = MachineEnvironment.SlotScene.FindById<ControlNode>("info_tooltip_reels");
            _infoTooltipReelsDarkening = MachineEnvironment.SlotScene.FindById<AbstractNode>("info_tooltip_reels_dimmed");
            _infoBetPopup = MachineEnvironment.SlotScene.FindById<ControlNode>("info_bet_popup");
            _goblinProgress = MachineEnvironment.SlotScene.FindById<ControlNode>("progress_goblin");
            _jackpotPanel = MachineEnvironment.SlotScene.FindById<ControlNode>("jackpot");

            // Last() throws if the start-game response carries no denomination feature, so
            // Initialize depends on at least one being present.
            var denominationCode = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.GetDenominationFeature().Last();
            _denominationBet = MachineEnvironment.BetManager.GetBetValue(denominationCode);

            // The transitions are wrapped only after the scene nodes are found, because the lazy
            // builders use those nodes.
            AddAnimationOnTransitionBeforeMakeRequest(GameStateMachine.IdleToMakeRequest);
            AddAnimationOnTransitionBeforeMakeRequest(GameStateMachine.FreeSpinToMakeRequest);

            AddAnimationOnTransitionAfterMakeRequest(GameStateMachine.MakeRequestToStopRegularSpin);
            AddAnimationOnTransitionAfterMakeRequest(GameStateMachine.MakeRequestToStopBeginFreeSpin);
            AddAnimationOnTransitionAfterMakeRequest(GameStateMachine.MakeRequestToStopBonus);
            AddAnimationOnTransitionAfterMakeRequest(GameStateMachine.MakeRequestToStopFreeSpin);
            AddAnimationOnTransitionAfterMakeRequest(GameStateMachine.MakeRequestToStopScatter);

            // Sets the darkening once at start, before any BetChanged arrives.
            UpdateInfoTooltipReelsDarkening();
        }

        public void Handle(BetChanged message)
        {
            UpdateInfoTooltipReelsDarkening();
        }

        private void UpdateInfoTooltipReelsDarkening()
        {
            var bet = MachineEnvironment.BetManager.FeatureValue;
            // For example, with a denomination bet of 500, a bet of 1000 posts "encave" and a bet
            // of 200 posts "show".
            _infoTooltipReelsDarkening.PostStateMachineEvent(bet >= _denominationBet ? "encave" : "show");
        }

        private AbstractIntervalAction CreateAnimationActionsBeforeMakeRequest(SpinResponse response, AbstractIntervalAction baseAnimation)
        {
            // With no response or a zone of 0, the transition keeps its own action unchanged.
            if(response == null)
                return baseAnimation;

            var gameZone = response.GetActiveGameZone();

            if(gameZone == 0)
                return baseAnimation;

            // The transition's own action plays first, then each widget returns to "default". The
            // goblin progress is the exception: it uses "hide" while the response is still in the
            // base-spin stage.
            return new SequenceInterval(new List<AbstractIntervalAction>
                                        {
                                            baseAnimation,
                                            _lockedReels.GetAnimation("default"),
                                            _infoProgress.GetAnimation("default"),
                                            _infoTooltipReels.GetAnimation("default"),
                                            _goblinProgress.GetAnimation(_slotHelper.IsGoblinBonusLocked(response) ? "hide" : "default"),
                                            _jackpotPanel.GetAnimation("default")
                                        });
        }

        private AbstractIntervalAction CreateAnimationActionsAfterMakeRequest(SpinResponse response, AbstractIntervalAction baseAnimation)
        {
            if(response == null)
                return baseAnimation;

            var gameZone = response.GetActiveGameZone();

            if(gameZone == 0)
                return baseAnimation;

            // The order matters. Controls are disabled first, then the widgets hide, and then the
            // locked reels play the zone animation, for example "zone_2" for zone 2.
            var actions = new List<AbstractIntervalAction>
            {
                _disableControllsAction,
                _infoProgress.GetAnimation("hide"),
                _infoTooltipReels.GetAnimation("hide"),
                _goblinProgress.GetAnimation("hide"),
                _jackpotPanel.GetAnimation("hide"),
                _lockedReels.GetAnimation($"zone_{gameZone}"),
            };

            // Only zone 1 also shows the bet info popup.
            if(gameZone == 1)
            {
                actions.Add(_infoBetPopup.GetAnimation("show"));
            }

            // Controls are re-enabled before the transition's own action, so the original action
            // always runs last.
            actions.Add(_enableControllsAction);
            actions.Add(baseAnimation);

            return new SequenceInterval(actions);
        }

        private void AddAnimationOnTransitionBeforeMakeRequest(ITransition transition)
        {
            // The current action is captured when the transition is registered, so the lazy
            // wrapper can still run it. The builder reads Stop.CurrentResponse only when the
            // animation is built, which means it sees the latest response rather than the one
            // present at registration.
            var baseAnimation = transition.TransitionAction;
            transition.SetLazyAnimation(() => CreateAnimationActionsBeforeMakeRequest(GameStateMachine.Stop.CurrentResponse, baseAnimation));
        }

        private void AddAnimationOnTransitionAfterMakeRequest(ITransition transition)
        {
            var baseAnimation = transition.TransitionAction;
            transition.SetLazyAnimation(() => CreateAnimationActionsAfterMakeRequest(GameStateMachine.Stop.CurrentResponse, baseAnimation));
        }
    }
}
