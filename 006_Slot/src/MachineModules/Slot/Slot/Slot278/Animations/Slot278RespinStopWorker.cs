/*
 * Stops the reels of the Slot278 respin engine. DoWorkAsync takes the engine at the switcher
 * config's ReSpinsEngineIndex and builds a stop action. That action plays the reel stop sound,
 * issues each reel's stop on its target column followed by a fixed delay and a wait for the reel,
 * then waits for the whole slot and fades the stop sound. Before the action starts, the landing
 * animators receive the current and previous responses. The action then runs on the frame pulse
 * under the caller's token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.Animations
{
    public class Slot278RespinStopWorker : IWorker
    {
        /// <summary>
        /// Delay value passed to AddDelayIf after each respin reel's stop. Its condition is always
        /// true, so every reel gets it, unlike the anticipation-only delay in the regular stop
        /// worker.
        /// </summary>
        private const int RespinDelay = 750;

        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _engines;
        private readonly IReelSoundModel _soundModel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Written fully qualified because System.Collections.Generic is not imported in this file.
        /// </summary>
        private readonly System.Collections.Generic.IList<ILandingAnimator> _landingAnimators;
        private readonly Slot278SlotSwitcherConfig _switcherConfig;
        private readonly Slot278RespinConfig _respinConfig;

        public Slot278RespinStopWorker(
            IFramePulse framePulse,
            IMultiReelEngine engines,
            IReelSoundModel soundModel,
            IResponseProvider<SpinResponse> responseProvider,
            System.Collections.Generic.IList<ILandingAnimator> landingAnimators,
            Slot278SlotSwitcherConfig switcherConfig,
            Slot278RespinConfig respinConfig)
        {
            _engines = engines;
            _framePulse = framePulse;
            _soundModel = soundModel;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _switcherConfig = switcherConfig;
            _respinConfig = respinConfig;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var action = new SlotStopActionBuilder(_engines.ReelEngines[_switcherConfig.ReSpinsEngineIndex], _soundModel, BuildType.NotFreeSpins)
                .AddReelStopSound()
                .AddReelStopAction((rb, index) =>
                {
                    // The respin engine covers only part of the response's reels: index is the
                    // reel within this engine, and ReelOffset shifts it into ViewReels. For
                    // example, with ReelOffset 3 the engine's reel 0 stops on ViewReels[3], and
                    // ViewReels must be long enough for the last reel plus the offset.
                    rb.AddReelStop(_responseProvider.Current.ViewReels[index + _respinConfig.ReelOffset])
                        .AddDelayIf(RespinDelay, () => true)
                        .AddWaitReelStop();
                }, BuildType.NotFreeSpins)
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
            // This call comes before the action starts, so the landing animators have both
            // responses before any reel stop is issued.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
