/*
 * Extends the base game state machine with slot 310's walking flow. ConfigureStates adds the
 * walking and outcome states and makes each one send a response event when entered.
 * ConfigureTransitions links them to each other and to states this class never adds (Stop,
 * MakeRequest, RegularSpin, BeginFreeSpins, FreeSpin, FreeSpinRecovery, Scatter, ExtraWin, Bonus,
 * BonusRecovery, Idle). A regular spin goes from Stop to Walking and then to an outcome state
 * chosen by named conditions. A free spin goes from Stop to JackpotOnFs or Nudge. Two helpers
 * repeat the common wiring: one adds a conditional edge out of Walking, the other gives a state
 * the usual exits after a stop.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ExternalBonusGame;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot310.Stm
{
    /// <summary>
    /// TResponse must be a SpinResponse; the ResponseHolder passed to the base is handed to every
    /// response transition built below, so they all test the same held response.
    /// </summary>
    public class Slot310WalkingStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// Supplies every condition by string name, so a misspelled name in this class is not
        /// caught by the compiler.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        public Slot310WalkingStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// Identifies this behavior as slot 310's among the state machine behaviors.
        /// </summary>
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot310;

        /// <summary>
        /// Lists Fsm and FreeSpin as the behaviors this one needs.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Fsm;
            yield return StateMachineBehavior.FreeSpin;
        }

        /// <summary>
        /// The state names given here are the same strings used in ConfigureTransitions; renaming
        /// one means changing every matching string there.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // EndOfFreeSpins is taken with OnState instead of AddResponseState, because it is not
            // added here; only the response event on entry is attached to it.
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            // Each of the 18 states added below, like EndOfFreeSpins, calls SendResponseEvent with
            // the machine when entered.
            builder.AddResponseState("Walking").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("JackpotFromChest").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("Nudge").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("JackpotOnFs").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("CoinsFromChest").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("StartHereBeMonstersFs").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("StartSkullCrossbonesFs").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("RecoveryHereBeMonstersFs").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("RecoverySkullCrossbonesFs").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("Coins").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("WheelBonus").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("PickBonus").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("Dig").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("Garbage").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("NothingWin").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("OutOfBoundsNotSavedOption").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("OutOfBoundsSavedOption").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState("Final").SubscribeOnEntered(() => { SendResponseEvent(stm); });
        }

        /// <summary>
        /// All conditions are fetched once at the start; the edges below capture them in lambdas
        /// and use them whenever their transitions are built.
        /// </summary>
        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Gates the Stop to Walking edge. It is also the second condition given to the
            // ExtraWin exit of the states whose common exits are built with it.
            var regularSpinCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsRegularSpins");

            // Combined with the free spins end condition by Or, so the JackpotOnFs and Nudge edges
            // hold both during free spins and on the spin that ends them.
            var freeSpinsCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpins");

            var freeSpinsEndCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsEnd");

            var isCoinWin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsCoinWin");

            var isNudge =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsNudge");

            var isPickBonusWin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsPickBonusWin");

            var isWheelBonusWin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsWheelBonusWin");

            var isCoinFromChestWin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsCoinFromChestWin");

            var isHereBeMonstersFsTrigger =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsHereBeMonstersFsTrigger");

            var isSkullCrossbonesFsTrigger =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsSkullCrossbonesFsTrigger");

            var isHereBeMonstersFs =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsHereBeMonstersFs");

            var isSkullCrossbonesFs =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsSkullCrossbonesFs");

            var isJackpotFromChestWin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsJackpotFromChestWin");

            // The conditions ending in AfterMermaid are used only on the edges out of
            // OutOfBoundsSavedOption.
            var isCoinWinAfterMermaid =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsCoinWinAfterMermaid");

            var isPickBonusWinAfterMermaid =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsPickBonusWinAfterMermaid");

            var isWheelBonusWinAfterMermaid =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsWheelBonusWinAfterMermaid");

            var isCoinFromChestWinAfterMermaid =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsCoinFromChestWinAfterMermaid");

            var isFsFromChestWinAfterMermaid =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFsFromChestWinAfterMermaid");

            var isJackpotFromChestWinAfterMermaid =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsJackpotFromChestWinAfterMermaid");

            // Leads to Dig both from Walking and from OutOfBoundsSavedOption.
            var isNoPrizeOnSurface =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsNoPrizeOnSurface");

            var isGarbage =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsGarbage");

            // Used on the Dig to NothingWin edge and as the second condition of NothingWin's
            // common exits; its counterpart below is used on the Walking to NothingWin edge.
            var isNothingNoVisited =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsNothingNoVisited");

            var isNothingVisited =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsNothingVisited");

            var isOutOfBoundsNotSavedOption =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsOutOfBoundsNotSavedOption");

            var isOutOfBoundsSavedOption =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsOutOfBoundsSavedOption");

            var isFinal =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFinal");

            var isJackpotOnFreeSpin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsJackpotOnFreeSpinsWin");

            // MakeRequest reaches Stop through a MakeRequestToStopBonus transition.
            builder.From("MakeRequest")
                .RefreshTransitionTo<MakeRequestToStopBonus<TResponse>>("Stop");

            // A stopped regular spin goes to Walking when IsRegularSpins holds. Stop's edges to
            // RegularSpin and BeginFreeSpins are set with StopToRegularSpin and
            // StopToBeginFreeSpin in the same chain.
            builder.From("Stop")
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("Walking",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, regularSpinCondition)).Then()
                .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin")
                .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins");
            // Walking gets the same exits as the outcome states: RegularSpin, FreeSpin,
            // EndOfFreeSpins, Scatter and ExtraWin.
            BuildAfterStopCommonTransitions(builder, "Walking", regularSpinCondition);
            // JackpotFromChest is reached from Walking. Besides the common exits it can go to
            // Final when IsFinal holds, and its ExtraWin edge is set again with StopToExtraWin.
            AddStateAfterWalking(builder, isJackpotFromChestWin, "JackpotFromChest");
            BuildAfterStopCommonTransitions(builder, "JackpotFromChest", regularSpinCondition);
            builder.From("JackpotFromChest")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Final",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFinal));
            builder.From("JackpotFromChest").RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");

            // CoinsFromChest has the same exits as JackpotFromChest, but its ExtraWin edge comes
            // only from the common exits.
            AddStateAfterWalking(builder, isCoinFromChestWin, "CoinsFromChest");
            BuildAfterStopCommonTransitions(builder, "CoinsFromChest", regularSpinCondition);
            builder.From("CoinsFromChest")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Final",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFinal));

            // Triggering the first free spins kind adds a BeginFreeSpins edge to the common exits.
            // The matching recovery state gets only the common exits; FreeSpinRecovery leads to
            // it.
            AddStateAfterWalking(builder, isHereBeMonstersFsTrigger, "StartHereBeMonstersFs");
            BuildAfterStopCommonTransitions(builder, "StartHereBeMonstersFs", regularSpinCondition);
            builder.From("StartHereBeMonstersFs").MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins",
                t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder));
            BuildAfterStopCommonTransitions(builder, "RecoveryHereBeMonstersFs", regularSpinCondition);

            // The Skull Crossbones trigger is wired the same way as the Here Be Monsters one
            // above.
            AddStateAfterWalking(builder, isSkullCrossbonesFsTrigger, "StartSkullCrossbonesFs");
            BuildAfterStopCommonTransitions(builder, "StartSkullCrossbonesFs", regularSpinCondition);
            builder.From("StartSkullCrossbonesFs").MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins",
                t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder));
            BuildAfterStopCommonTransitions(builder, "RecoverySkullCrossbonesFs", regularSpinCondition);

            // On free spin recovery, the running free spins kind picks which recovery state is
            // entered: IsHereBeMonstersFs or IsSkullCrossbonesFs.
            builder.From("FreeSpinRecovery")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("RecoveryHereBeMonstersFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isHereBeMonstersFs))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("RecoverySkullCrossbonesFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isSkullCrossbonesFs));

            // During free spins, Stop can lead to JackpotOnFs or Nudge. Example: on the last free
            // spin IsFreeSpins is false but IsFreeSpinsEnd is true, so the Or holds, and
            // JackpotOnFs is taken when IsJackpotOnFreeSpinsWin is true too. The JackpotOnFs edge
            // is chained with TakeActionToState for the StopToFreeSpin edge to FreeSpin.
            builder.From("Stop")
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("JackpotOnFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        freeSpinsCondition.Or(freeSpinsEndCondition)
                            .And(isJackpotOnFreeSpin)))
                .TakeActionToState<StopToFreeSpin<TResponse>>("FreeSpin")
                .Then()
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Nudge",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        freeSpinsCondition.Or(freeSpinsEndCondition)
                            .And(isNudge)));

            // Nudge gets the same free spin exits as Stop: EndOfFreeSpins, FreeSpin, and
            // JackpotOnFs under the same combined condition. Each is marked TakingActionFromOther
            // with Stop and its transition type, so a nudge can still end in a jackpot.
            builder.From("Nudge")
                .BuildTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins",
                    t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder, null))
                .TakingActionFromOther<StopToEndFreeSpin<TResponse>>("Stop")
                .Then()
                .BuildTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin",
                    t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToFreeSpin<TResponse>>("Stop")
                .Then()
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("JackpotOnFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        freeSpinsCondition.Or(freeSpinsEndCondition)
                            .And(isJackpotOnFreeSpin)))
                .TakingActionFromOther<ConditionalResponseTransition<TResponse>>("Stop");

            // JackpotOnFs goes on to EndOfFreeSpins or FreeSpin; no condition is given here
            // besides the transition types.
            builder.From("JackpotOnFs")
                .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins",
                    t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder, null))
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin",
                    t => new StopToFreeSpin<TResponse>(t, ResponseHolder));

            // The condition is the constant true, so Final always leads on to Idle.
            builder.From("Final")
                .MakeTransitionTo<ConditionalTransition>("Idle",
                    t => new ConditionalTransition(t, ConditionExtensions.ToCondition(true)));

            // WheelBonus has no common exits. It leaves only to Bonus, when IsExternalBonus holds,
            // marked TakingActionFromOther with Stop's StopToBonus edge. PickBonus below is wired
            // the same way.
            AddStateAfterWalking(builder, isWheelBonusWin, "WheelBonus");
            builder.From("WheelBonus")
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("Bonus",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        new IsExternalBonus<TResponse>()))
                .TakingActionFromOther<StopToBonus<TResponse>>("Stop");

            // Plain coin wins get only the common exits.
            AddStateAfterWalking(builder, isCoinWin, "Coins");
            BuildAfterStopCommonTransitions(builder, "Coins", regularSpinCondition);

            AddStateAfterWalking(builder, isPickBonusWin, "PickBonus");
            builder.From("PickBonus")
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("Bonus",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        new IsExternalBonus<TResponse>()))
                .TakingActionFromOther<StopToBonus<TResponse>>("Stop");

            // For the out of bounds states, their own condition is passed as the second ExtraWin
            // condition instead of IsRegularSpins; Garbage and NothingWin below do the same.
            AddStateAfterWalking(builder, isOutOfBoundsNotSavedOption, "OutOfBoundsNotSavedOption");
            BuildAfterStopCommonTransitions(builder, "OutOfBoundsNotSavedOption",
                isOutOfBoundsNotSavedOption);
            BuildAfterStopCommonTransitions(builder, "OutOfBoundsSavedOption",
                isOutOfBoundsSavedOption);
            // After the saved option, the AfterMermaid conditions pick the prize state. A free
            // spins win from a chest leads only to StartHereBeMonstersFs. When no prize is on the
            // surface, the flow goes to Dig.
            builder.From("OutOfBoundsSavedOption")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Coins",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isCoinWinAfterMermaid))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("PickBonus",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isPickBonusWinAfterMermaid))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("WheelBonus",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isWheelBonusWinAfterMermaid))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("CoinsFromChest",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isCoinFromChestWinAfterMermaid))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("JackpotFromChest",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isJackpotFromChestWinAfterMermaid))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("StartHereBeMonstersFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isFsFromChestWinAfterMermaid))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Dig",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isNoPrizeOnSurface));

            // Walking's edges to Dig and OutOfBoundsSavedOption are added here, after
            // OutOfBoundsSavedOption's own edges.
            AddStateAfterWalking(builder, isNoPrizeOnSurface, "Dig");
            AddStateAfterWalking(builder, isOutOfBoundsSavedOption, "OutOfBoundsSavedOption");

            // Dig settles the dig result: nothing, coins, chest coins or jackpot, garbage, either
            // free spins trigger, or an external bonus through Stop's StopToBonus edge. Dig has no
            // common exits.
            builder.From("Dig")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("NothingWin",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isNothingNoVisited))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Coins",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isCoinWin))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("CoinsFromChest",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isCoinFromChestWin))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("JackpotFromChest",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isJackpotFromChestWin))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Garbage",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isGarbage))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("StartHereBeMonstersFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isHereBeMonstersFsTrigger))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("StartSkullCrossbonesFs",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isSkullCrossbonesFsTrigger))
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("Bonus",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        new IsExternalBonus<TResponse>()))
                .TakingActionFromOther<StopToBonus<TResponse>>("Stop");

            // NothingWin has two routes in: from Walking when IsNothingVisited holds, and from Dig
            // when IsNothingNoVisited holds.
            AddStateAfterWalking(builder, isNothingVisited, "NothingWin");
            BuildAfterStopCommonTransitions(builder, "Garbage", isGarbage);
            BuildAfterStopCommonTransitions(builder, "NothingWin", isNothingNoVisited);

            // A recovered bonus goes back to Idle through BonusRecoveryToInit, or to ExtraWin
            // through StopToExtraWin.
            builder.From("BonusRecovery")
                .MakeTransitionTo<BonusRecoveryToInit<TResponse>>("Idle",
                    t => new BonusRecoveryToInit<TResponse>(t, ResponseHolder));
            builder.From("BonusRecovery").RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");

            // After free spins end, the flow goes to Final when IsFinal holds. Its ExtraWin edge
            // uses the end-of-free-spins variant instead of StopToExtraWin.
            builder.From("EndOfFreeSpins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Final",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFinal));
            builder.From("EndOfFreeSpins").RefreshTransitionTo<EndOfFreeSpinExtraWinTransition<TResponse>>("ExtraWin");

            // ExtraWin goes to Final only under IsFinal.
            builder.From("ExtraWin").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Final",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFinal));
        }

        /// <summary>
        /// Adds one conditional edge from Walking to the given state, tested against the held
        /// response. The target state's own exits must be wired separately.
        /// </summary>
        private void AddStateAfterWalking(IStateMachineBehaviorBuilder builder, ICondition<TResponse, TResponse> condition, string stateName)
        {
            builder.From("Walking")
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>(stateName,
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, condition));
        }

        /// <summary>
        /// The parameter named regularSpinCondition receives IsRegularSpins from most callers but
        /// the state's own condition from OutOfBoundsNotSavedOption, OutOfBoundsSavedOption,
        /// Garbage and NothingWin. It is used only as the second condition of the ExtraWin edge.
        /// </summary>
        private void BuildAfterStopCommonTransitions(IStateMachineBehaviorBuilder builder, string stateName, ICondition<TResponse, TResponse> regularSpinCondition)
        {
            // Fetched again on every call as the non-generic ICondition, unlike the typed
            // conditions above. The Scatter edge is marked TakeActionFromState with Stop.
            var extraWinCondition =
                _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            builder.From(stateName)
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin",
                    t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin",
                    t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins",
                    t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder, null))
                .BuildTransitionTo<StopToScatter<TResponse>>("Scatter",
                    t => new StopToScatter<TResponse>(t, ResponseHolder))
                .TakeActionFromState("Stop")
                .Then()
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                    t => new StopToExtraWin<TResponse>(t, ResponseHolder,
                        extraWinCondition, regularSpinCondition));
        }
    }
}
