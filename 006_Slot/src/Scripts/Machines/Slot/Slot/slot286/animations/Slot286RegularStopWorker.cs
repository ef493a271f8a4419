/*
 * Stops the reels of every engine for a regular spin. DoWorkAsync hands the current and previous
 * responses to the landing animators, then builds one stop action per engine and runs them in
 * parallel on the frame pulse. Each engine's action plays the reel stop sound and stops each reel
 * on its column from SubViewReels, with a landing animation and a RegularDelay pause. It then
 * waits for the slot to stop and, outside autospins, fades the stop sound. Unlike the free-spin
 * stop worker, it neither modifies the response holder nor shows a badge, so reels land on the ids
 * as held.
 */
namespace TelmeRia.Slot.Slot.Slot286.Animations
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Actions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.Actions;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.Components.LandingAnimator;
    using TelmeRia.Slot.MultiEngine;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    /// <summary>
    /// Worker responsible for showing reel stop action regular spins.
    /// </summary>
    public class Slot286RegularStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot286ReelConfig _reelConfig;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Read only when a stop action is built, not while it plays.
        /// </summary>
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="Slot286RegularStopWorker" /> class.
        /// </summary>
        /// <param name="framePulse">Frame pulse is needed for the actions to be started.</param>
        /// <param name="landingAnimators">Landing animators pool.</param>
        /// <param name="responseProvider">Server response provider.</param>
        /// <param name="soundModel">Reel sound model.</param>
        /// <param name="multiReelEngine">Multi reel engine.</param>
        /// <param name="responseHolder">Multi response holder.</param>
        /// <param name="slotStateProvider">Slot state provider.</param>
        /// <param name="reelConfig">Reel config.</param>
        public Slot286RegularStopWorker(
            IFramePulse framePulse,
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            ISlotStateProvider slotStateProvider,
            Slot286ReelConfig reelConfig)
        {
            this._framePulse = framePulse;
            this._landingAnimators = landingAnimators;
            this._responseProvider = responseProvider;
            this._soundModel = soundModel;
            this._multiReelEngine = multiReelEngine;
            this._responseHolder = responseHolder;
            this._reelConfig = reelConfig;
            this._slotStateProvider = slotStateProvider;
        }

        /// <inheritdoc />
        public Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the stop actions are built because each reel stop adds a landing
            // animation taken from these animators.
            BaseLandingAnimator.ProcessResponse(this._responseProvider.Current, this._responseProvider.Previous, this._landingAnimators);

            // Every engine must have an entry in SubViewReels at its index, since each engine's
            // reel stops read it.
            var engine = MultiEngineUtils.CreateAllEnginesParallelAction(this._multiReelEngine.ReelEngines, i => this.GetEngineStopAction(i));

            return this._framePulse.StartActionSafeAsync(engine, token);
        }

        private AbstractIntervalAction GetEngineStopAction(int engineIndex)
        {
            var stopActionBuilder = new SlotStopActionBuilder(this._multiReelEngine.ReelEngines[engineIndex], this._soundModel, BuildType.Act)
                .AddReelStopSound()
                .AddReelStopAction((rb,
                                    reelIndex) =>
                                   {
                                       // The landing animation index is 0 here for every engine;
                                       // the pause after each reel uses RegularDelay (350 by
                                       // default).
                                       rb.AddLandingAnimation(this._landingAnimators, 0).AddReelStop(this._responseHolder.SubViewReels[engineIndex][reelIndex]).AddDelay(_reelConfig.RegularDelay);
                                   },
                    BuildType.Act)
                .AddWaitSlotStop();

            // IsAutospins is sampled once at build time, so switching autospins during a stop does
            // not add or remove the fade.
            if (!this._slotStateProvider.IsAutospins)
            {
                stopActionBuilder.AddFadeSlotStopSound();
            }

            // Build runs after the optional fade step so the fade comes after the wait for the
            // slot to stop.
            return stopActionBuilder.Build();
        }
    }
}
