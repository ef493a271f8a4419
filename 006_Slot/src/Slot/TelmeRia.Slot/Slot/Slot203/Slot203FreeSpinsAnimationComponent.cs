using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.Slot.Slot234.Progressive;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot203
{
    /// <summary>
    /// The free spins of slot 203 (wins shown by scaling the icons): the landing animators hear each stop's response; after the last free spin's lines
    /// the jackpot panel's end of free spins action (the presents left) is shown.
    /// </summary>
    internal class Slot203FreeSpinsAnimationComponent : MultiEngineScaleFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot203JackpotPanelProgressiveComponent _jackpotPanel;

        public Slot203FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators,
            Slot203JackpotPanelProgressiveComponent jackpotPanel)
        {
            _landingAnimators = landingAnimators;
            _jackpotPanel = jackpotPanel;
        }

        public override void Initialize()
        {
            base.Initialize();

            GameStateMachine.StopToEndFreeSpin.SetLazyAnimation(response =>
                new SequenceInterval(CreateFreeSpinAnimation(response), _jackpotPanel.FreeSpinsEndAction));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return base.CreateSlotStopAction(response, spinConfig, soundModel);
        }
    }
}
