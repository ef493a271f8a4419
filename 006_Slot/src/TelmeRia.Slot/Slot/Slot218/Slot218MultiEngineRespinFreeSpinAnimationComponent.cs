using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The re-spins' animations of slot 218's family, on every engine, with the landing of the slot's landing
    /// animators. As an action provider it gives the stop of the reels of the current re-spin.
    /// </summary>
    public class Slot218MultiEngineRespinFreeSpinAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent, ISlotActionProvider
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot218MultiEngineRespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            IList<ILandingAnimator> landingAnimators)
            : base(stateMachine)
        {
            _landingAnimators = landingAnimators;
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction(CurrentResponse, MachineEnvironment.GameConfig.FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return base.CreateSlotStopAction(response, spinConfig, soundModel);
        }
    }
}
