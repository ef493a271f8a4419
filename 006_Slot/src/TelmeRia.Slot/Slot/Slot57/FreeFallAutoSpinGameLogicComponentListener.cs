/*
 * Adapts auto-spin handling to the free-fall game. Stopping auto-spin is deferred while the
 * current idle response has wins. Both animation setups attach a lazily built line animation to
 * the RegularSpin-to-Respin transition. Because they write to the same transition, whichever setup
 * runs last decides the animation used.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Slot.SlotCommon.Slot57.Transitions;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot57
{
    internal class FreeFallAutoSpinGameLogicComponentListener : AutoSpinGameLogicComponentListener
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public FreeFallAutoSpinGameLogicComponentListener(FooterComponent footerComponent,
            IGameStateMachine<SpinResponse> stateMachine, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// With no win lines the base stop runs. Otherwise a Resume carrying the current auto-spin
        /// counter is sent instead of stopping.
        /// </summary>
        public override void Handle(StopAutoSpinPressed message)
        {
            if (_gameStateMachine.Idle.CurrentResponse.WinLines.Count == 0)
            {
                base.Handle(message);
            }
            else
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new Resume(_autoSpinCounter));
            }
        }

        protected override void CreateAutoSpinAnimation()
        {
            base.CreateAutoSpinAnimation();
            // Throws InvalidCastException unless the environment's builder is a
            // Slot57FreeFallActionPlanBuilder, such as the one FreeFallActionPlanBuilderComponent
            // installs.
            var actionPlanBuilder = (Slot57FreeFallActionPlanBuilder) ActionPlanBuilder;

            _stateMachine.GetTransition<RegularSpinToRespin<SpinResponse>>("RegularSpin",
                    "Respin")
                .SetLazyAnimation(r => actionPlanBuilder.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels,
                    _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
        }

        protected override void CreateRegularSpinAnimation()
        {
            base.CreateRegularSpinAnimation();
            var actionPlanBuilder = (Slot57FreeFallActionPlanBuilder) ActionPlanBuilder;
            _stateMachine.GetTransition<RegularSpinToRespin<SpinResponse>>("RegularSpin",
                    "Respin")
                .SetLazyAnimation(r => actionPlanBuilder.BuildRegularLineAnimation(r.WinLines, r.ViewReels,
                    _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
        }
    }
}
