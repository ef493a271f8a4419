/*
 * Slot 270's variant of the auto-spin animation component, changing only GetIsMaxBetPressed: it is
 * true outside free spins and false during them.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using TelmeRia.Core.Sounds;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.Footer;
    using TelmeRia.Slot.Components.LandingAnimator;
    using TelmeRia.Slot.Footer;
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene;
    using ReelsEngine;
    using Slots.Common;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Machines.Resources;
    using Slots.Common.StagesBase;
    using TelmeRia.Shared.Slot.SlotCommon;

    internal class Slot270SpinGameLogicComponentListener : AutoSpinAnimationComponent
    {
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Looked up by name on every read rather than cached, so it always reflects the
        /// condition's state at that moment.
        /// </summary>
        private bool IsInFreeSpins => _conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied();

        protected override bool GetIsMaxBetPressed => !IsInFreeSpins;

        /// <summary>
        /// All other dependencies go straight to the base; only the condition provider is kept
        /// here.
        /// </summary>
        public Slot270SpinGameLogicComponentListener(
            FooterComponent footerComponent,
            IConditionProvider conditionProvider,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _conditionProvider = conditionProvider;
        }
    }
}
