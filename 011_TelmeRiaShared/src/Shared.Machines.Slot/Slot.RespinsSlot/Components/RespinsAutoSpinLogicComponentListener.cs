/*
 * Keeps the end-of-respins-to-idle transition in step with the regular spin-to-idle transition
 * whenever the auto spin listener rebuilds its animations. Both overrides let the base build first
 * and then copy the regular action, so the end of respins returns to idle the same way in auto and
 * regular play.
 */
namespace TelmeRia.Slot.RespinsSlot
{
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot;
    using TelmeRia.Shared.Slot.RespinsSlot;
    using TelmeRia.Slot.Footer;
    using Slots.Common;
    using Slots.Common.Scene.Resources;
    using Slots.Common.StagesBase;

    internal class RespinsAutoSpinLogicComponentListener : AutoSpinGameLogicComponentListener
    {
        private IRespinsStateMachine<SpinResponse> _stateMachine;

        public RespinsAutoSpinLogicComponentListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) 
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
        }

        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
        {
            // Caches the respins-typed machine for the overrides below; _gameStateMachine, from
            // the base class, supplies the regular idle action.
            return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        protected override void CreateAutoSpinAnimation()
        {
            base.CreateAutoSpinAnimation();
            // Copied after the base call, so any action the base has just assigned is the one
            // taken.
            _stateMachine.EndRespinsToIdle.TransitionAction = _gameStateMachine.RegularSpinToIdle.TransitionAction;
        }

        protected override void CreateRegularSpinAnimation()
        {
            base.CreateRegularSpinAnimation();
            _stateMachine.EndRespinsToIdle.TransitionAction = _gameStateMachine.RegularSpinToIdle.TransitionAction;
        }
    }
}
