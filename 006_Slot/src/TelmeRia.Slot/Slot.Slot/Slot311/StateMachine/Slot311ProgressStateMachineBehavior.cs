/*
 * Adds the Slot311 states and transitions to a shared spin state machine, on top of the Core,
 * ExtraWin, Bonus and MiniGame behaviors it declares as required. ConfigureStates adds four
 * response states and hooks the existing RegularSpin state, and each of them sends the response
 * event through stm when entered. ConfigureTransitions wires the flow: Stop leads to Progress on a
 * regular spin, and Progress branches to free spins, Bonus, RegularSpin, MiniGame, BigIcons or
 * ExtraWin. ExtraWin can go on to BonusReset or MiniGame, BigIcons can go to MiniGame, and
 * MiniGame leads to RegularSpin or TriggerFreeSpins. InitGame diverts into MiniGameRecovery when
 * the response passes IsMiniGame.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot311.StateMachine
{
    public class Slot311ProgressStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// Used only by the BigIcons condition, which ignores both responses it is given, so its
        /// answer rests entirely on the calculator's state when the condition is evaluated.
        /// </summary>
        private readonly IBigIconCalculator _bigIconCalculator;
        /// <summary>
        /// Supplies the conditions that gate the transitions, each looked up by a string key.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        public Slot311ProgressStateMachineBehavior(
            ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider,
            IBigIconCalculator bigIconCalculator)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            _bigIconCalculator = bigIconCalculator;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot311Progress;

        /// <summary>
        /// States such as InitGame, Stop, TriggerFreeSpins, Bonus and ExtraWin are used below but
        /// not added here, so other behaviors in the machine must provide them.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Core;
            yield return StateMachineBehavior.ExtraWin;
            yield return StateMachineBehavior.Bonus;
            yield return StateMachineBehavior.MiniGame;
        }

        /// <summary>
        /// Every hook passes the same stm to SendResponseEvent, so each of these states reports the
        /// response event to one machine when it is entered.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState("Progress")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState("MiniGame")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState("MiniGameRecovery")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState("BonusReset")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            // OnState attaches to a RegularSpin state that already exists instead of creating one,
            // giving it the same entry event.
            builder.OnState("RegularSpin")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Both response arguments are ignored, so whether BigIcons is taken depends only on
            // what the calculator reports at that moment.
            var stackedIconsCondition = new ResponseFuncCondition<TResponse>(
                (current, previous) => _bigIconCalculator.IsBigIcons());
            // IsRegularSpins, IsScatter, IsBonus and IsMiniGame are typed on two responses, while
            // IsExtraWin and IsBonusRecovery are plain conditions and are passed through
            // WrapForResponse below wherever they are combined with response conditions.
            var isRegularSpinCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsRegularSpins");
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var isScatter = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsScatter");
            var isBonus = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsBonus");
            var isBonusRecovery = _conditionProvider.GetCondition<ICondition>("IsBonusRecovery");
            var isMiniGame = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsMiniGame");
            // Resolves the same IsExtraWin key as isExtraWin, and this copy goes unwrapped into
            // StopToExtraWin.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            // From InitGame, a response that passes IsMiniGame diverts into MiniGameRecovery.
            builder.From("InitGame")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGameRecovery", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isMiniGame));

            builder.From("MiniGameRecovery")
                .MakeTransitionTo<InitToFreeSpinRecovery<TResponse>>("FreeSpinRecovery", t =>
                    new InitToFreeSpinRecovery<TResponse>((AbstractState)t, ResponseHolder))
                .MakeTransitionTo<InitToIdle<TResponse>>("RegularSpin", t =>
                    new InitToIdle<TResponse>((AbstractState)t, ResponseHolder));

            builder.From("BigIcons")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGame", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isMiniGame));

            // Progress is entered from Stop only when IsRegularSpins holds.
            builder.From("Stop")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Progress", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isRegularSpinCondition));

            // A scatter alone is not enough: the inverted IsMiniGame is ANDed in, so a response
            // with both a scatter and a mini game does not trigger free spins from here.
            builder.From("BonusReset")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("TriggerFreeSpins", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder,
                        isScatter.And(isMiniGame.GetInverted())))
                .MakeTransitionTo<InitToFreeSpinRecovery<TResponse>>("FreeSpinRecovery", t =>
                    new InitToFreeSpinRecovery<TResponse>((AbstractState)t, ResponseHolder))
                .MakeTransitionTo<BonusToRegularSpin<TResponse>>("RegularSpin", t =>
                    new BonusToRegularSpin<TResponse>((AbstractState)t, ResponseHolder))
                .MakeTransitionTo<BonusRecoveryToInit<TResponse>>("InitGame", t =>
                    new BonusRecoveryToInit<TResponse>((AbstractState)t, ResponseHolder));

            // The MiniGame and BigIcons branches both AND in the inverted IsExtraWin, so neither
            // is taken straight from Progress when an extra win is present, and ExtraWin then
            // offers MiniGame and BigIcons after it.
            builder.From("Progress")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("TriggerFreeSpins", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isScatter.And(isMiniGame.GetInverted())))
                .MakeTransitionTo<StopToBonus<TResponse>>("Bonus", t =>
                    new StopToBonus<TResponse>((AbstractState)t, ResponseHolder))
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t =>
                    new StopToRegularSpin<TResponse>((AbstractState)t, ResponseHolder))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGame", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder,
                        isMiniGame.And(isExtraWin.GetInverted().WrapForResponse())))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BigIcons", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder,
                        stackedIconsCondition.And(isExtraWin.GetInverted().WrapForResponse())))
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t =>
                    new StopToExtraWin<TResponse>((AbstractState)t, ResponseHolder, extraWinCondition, isRegularSpinCondition));

            // ExtraWin goes to BonusReset for a bonus or bonus-recovery response and to MiniGame
            // on a mini game, and it reuses the ConditionalResponseTransition type toward BigIcons
            // through RefreshTransitionTo, with no factory given.
            builder.From("ExtraWin")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BonusReset", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder,
                        isBonus.Or(isBonusRecovery.WrapForResponse())))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGame", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, isMiniGame))
                .RefreshTransitionTo<ConditionalResponseTransition<TResponse>>("BigIcons");

            // The RegularSpin transition wraps a constant true ValueCondition, so its condition
            // never blocks, and TriggerFreeSpins uses StopToScatter instead of a named condition.
            builder.From("MiniGame")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("RegularSpin", t =>
                    new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder,
                        new ValueCondition<TResponse, TResponse>(true).ToResponseCondition<TResponse>()))
                .MakeTransitionTo<StopToScatter<TResponse>>("TriggerFreeSpins", t =>
                    new StopToScatter<TResponse>((AbstractState)t, ResponseHolder));
        }
    }
}
