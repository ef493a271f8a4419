/*
 * Randomly adds a "good fortune" teaser before the animation of each stop transition. The stop
 * transitions are regular, begin-free-spin, bonus, free-spin and scatter. Each such transition
 * gets a lazy factory that is rebuilt from the current and previous spin responses whenever the
 * transition plays. That factory passes the roll only if a percentage chance succeeds and the spin
 * has a notable outcome. If so, it sends a start event, plays the show and default animations,
 * sends an end event, and then plays the transition's own animation.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Minigame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.ReelsEvents;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot147
{
    using ReelNetAPI = TelmeRia.Core.ReelNetAPI;

    internal class Slot147GoodFortuneComponent : SlotComponent
    {
        /// <summary>
        /// Percentage chance from 0 to 100 that the teaser can play at all.
        /// </summary>
        private readonly int _probability;
        private readonly System.Random _random = new System.Random();
        /// <summary>
        /// The win must be strictly greater than this multiple of the total bet.
        /// </summary>
        protected readonly int _minimalWinMultiplier;
        protected ActionActivator _actionActivator;

        /// <summary>
        /// These two actions are created once and reused as the first and fourth steps of every
        /// teaser sequence.
        /// </summary>
        protected AbstractIntervalAction _featureStartAction;
        protected AbstractIntervalAction _featureEndAction;
        protected ControlNode _goodFortuneAnimationHolderNode;

        public Slot147GoodFortuneComponent(int probability, int minimalWinMultiplier)
        {
            _probability = probability;
            _minimalWinMultiplier = minimalWinMultiplier;
        }

        public override void Initialize()
        {
            base.Initialize();
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _goodFortuneAnimationHolderNode = MachineEnvironment.SlotScene.FindById<ControlNode>("good_fortune_animation");

            _featureStartAction = new FuncIntervalAction(OnFeatureStart);
            _featureEndAction = new FuncIntervalAction(OnFeatureEnd);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopRegularSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBeginFreeSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBonus);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopFreeSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopScatter);
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        protected void OnActiveChanged(GameComponent pulser)
        {
            _actionActivator.Pause = !pulser.Active;
        }

        protected void OnFeatureStart()
        {
            // PopupIsOpened is sent synchronously, and GoodFortuneStart is queued, which
            // Slot147FloatingTextComponent uses to show the good-fortune text.
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            MachineEnvironment.EventAggregator.SendMessageAsync<Slot147Events.GoodFortuneStart>();
        }

        protected void OnFeatureEnd()
        {
            MachineEnvironment.EventAggregator.SendMessage<Decelerate>();
            MachineEnvironment.EventAggregator.SendMessageAsync<Slot147Events.GoodFortuneEnd>();
        }

        protected virtual AbstractIntervalAction CreateAnimationActions(
            ReelNetAPI.SpinResponse current, ReelNetAPI.SpinResponse previous, AbstractIntervalAction baseAnimation)
        {
            // When the teaser does not qualify, the transition plays exactly its original
            // animation.
            if (!IsStartGoodFortuneAnimation(current, previous))
            {
                return baseAnimation;
            }

            return new SequenceInterval(
                _featureStartAction,
                _goodFortuneAnimationHolderNode.GetAnimation("show"),
                _goodFortuneAnimationHolderNode.GetAnimation("default"),
                _featureEndAction,
                baseAnimation);
        }

        protected virtual bool IsStartByProbability()
        {
            // Next(0, 100) yields 0 to 99, so a probability of 30 passes about 30% of the time, 0
            // never passes and 100 always passes.
            return _random.Next(0, 100) < _probability;
        }

        protected virtual bool IsStartByFreeSpins(ReelNetAPI.SpinResponse current, ReelNetAPI.SpinResponse previous)
        {
            // True only on the spin that enters free spins, not on later free spins.
            return current.FreeSpins.Count > 0 && previous.FreeSpins.Count == 0;
        }

        protected virtual bool IsStartByReSpins(ReelNetAPI.SpinResponse current, ReelNetAPI.SpinResponse previous)
        {
            return current.ReSpinCount > 0 && previous.ReSpinCount == 0;
        }

        protected virtual bool IsStartByWinAmount(ReelNetAPI.SpinResponse current)
        {
            // With a total bet of 10 and a multiplier of 5, a win of 50 does not qualify and 51
            // does.
            return current.WinAmount > current.GetTotalBet() * _minimalWinMultiplier;
        }

        protected virtual bool IsStartByBonusGame(ReelNetAPI.SpinResponse current)
        {
            return current.IsBonus;
        }

        protected virtual bool IsStartByBigMegaWin(ReelNetAPI.SpinResponse current)
        {
            return ReelNetAPI.ExtraWinHelper.IsAnyExtraWin(current.WinType);
        }

        protected virtual bool IsStartByJackpot(ReelNetAPI.SpinResponse current)
        {
            return current.IsJackpotReceived();
        }

        protected virtual bool IsStartGoodFortuneAnimation(
            ReelNetAPI.SpinResponse current, ReelNetAPI.SpinResponse previous)
        {
            // The roll comes first, so one random number is drawn on every evaluation, even when
            // no outcome would qualify.
            if (!IsStartByProbability())
            {
                return false;
            }

            // Triggers are checked in order, and the first match is enough.
            if (IsStartByFreeSpins(current, previous))
            {
                return true;
            }

            if (IsStartByReSpins(current, previous))
            {
                return true;
            }

            if (IsStartByWinAmount(current))
            {
                return true;
            }

            if (IsStartByBonusGame(current))
            {
                return true;
            }

            if (IsStartByBigMegaWin(current))
            {
                return true;
            }

            if (IsStartByJackpot(current))
            {
                return true;
            }

            return false;
        }

        protected void AddAnimationOnTransition(ITransition transition)
        {
            // The transition's existing action, or an empty one, is captured once here. An action
            // assigned to the transition after this call is not wrapped.
            var baseAnimation = transition.TransitionAction ?? new EmptyIntervalAction(0);

            transition.SetLazyAnimation(() =>
            {
                // Responses are read when the animation is requested, so each stop uses that
                // spin's result.
                return CreateAnimationActions(GameStateMachine.Stop.CurrentResponse,
                    GameStateMachine.Stop.PreviousResponse, baseAnimation);
            });
        }
    }
}
