/*
 * Extends the shared cash icon component for this slot and passes every dependency straight on to
 * the base. Its only addition is the state named "BoxesFreeSpins", which it resolves from the game
 * state machine while it is being built.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using TelmeRia.Slot.Slot.Slot277.Icons;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.CashIcons
{
    public class VellaTixCashIconComponent : Slot277IconsCashComponent
    {
        private BaseState _boxesState;

        public VellaTixCashIconComponent(
            IMultiIconModel multiIconModel,
            IMultiReelEngine multiReelEngine,
            ICashIconsController cashIconsController,
            IConditionProvider conditionProvider,
            IGameStateMachine<Core.ReelNetAPI.SpinResponse> stateMachine,
            ITotalBetMultiplierService multiplierService,
            IAverageBetDataProvider averageBetProvider,
            IList<int> iconsIds,
            params int[] staticEngineIndexes
        ) : base(
            multiIconModel,
            multiReelEngine,
            cashIconsController,
            conditionProvider,
            stateMachine,
            multiplierService,
            averageBetProvider,
            iconsIds,
            staticEngineIndexes
        )
        {
            // The base constructor has already run when this body executes, so the inherited
            // _stateMachine it uses is the one passed in above. The state is looked up once here
            // and kept for the object's lifetime.
            _boxesState = _stateMachine.GetState<BaseState>("BoxesFreeSpins");
        }
   }
}
