/*
 * Builds the reel-stop animation for the no-win-lines scatter flow. First it hands the state
 * machine's stop state and the injected landing animators to BaseLandingAnimator.ProcessResponse.
 * It then chains, in order: a reel stop sound, a per-reel landing animation, each reel's stop and
 * its wait, a wait for the whole slot, and a fade of the stop sound.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.NoWinLines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot322
{
    internal class Slot322NoWinLinesScatterAnimationComponent : NoWinLinesScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IReelEngine _reelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;


        public Slot322NoWinLinesScatterAnimationComponent(IList<ILandingAnimator> landingAnimators, IGameStateMachine<SpinResponse> gameStateMachine, IReelEngine reelEngine, IGameConfig gameConfig, IReelSoundModel soundModel
            )
        {
            this._landingAnimators = landingAnimators;
            this._gameStateMachine = gameStateMachine;
            this._reelEngine = reelEngine;
            this._gameConfig = gameConfig;
            this._soundModel = soundModel;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // This runs before the builder, so the landing animators have already processed the
            // stop state when the per-reel chain below refers to them.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            return
                new SlotStopActionBuilder(_reelEngine, _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb.AddLandingAnimation(_landingAnimators, 0, 0).AddReelStop(response.ViewReels[reelIndex]).AddWaitReelStop())
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
        }
    }
}
