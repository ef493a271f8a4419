/*
 * Blocks bet changes while the IsCurrentlyFreeSpins condition holds, and otherwise keeps the base
 * auto-spin behaviour. The condition is looked up once in the constructor and evaluated on every
 * check.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixGameLogicComponent : AutoSpinAnimationComponent
    {
        private ICondition IsFreeSpins { get; }

        public VellaTixGameLogicComponent(FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IConditionProvider conditionProvider,
            IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            // The name must be registered in the provider before this component is built.
            IsFreeSpins = conditionProvider.GetCondition<ICondition>("IsCurrentlyFreeSpins");
        }

        /// <summary>
        /// Re-evaluated on each access, so bets unlock as soon as free spins end.
        /// </summary>
        protected override bool IsAllowedToChangeBet => IsFreeSpins.IsSatisfied() == false;
    }
}
