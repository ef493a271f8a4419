/*
 * Stops the reels of every engine during free spins. DoWorkAsync first runs three synchronous
 * steps in a fixed order: it feeds the current and previous responses to the landing animators,
 * rewrites icon ids in the shared response holder through Slot286ResponseHolderModifier, and shows
 * the multiplier badge. Only then does it build one stop action per engine and run them in
 * parallel on the frame pulse. The order matters because each reel stop reads SubViewReels from
 * the same holder the modifier edits, so reels land on the substituted icons.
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
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.Components.LandingAnimator;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot286.FreeSpins;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    /// <inheritdoc />
    public class Slot286FreeSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot286MultiplierBadgeController _multiplierController;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot286ResponseHolderModifier _responseHolderModifier;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot286ReelConfig _reelConfig;

        /// <inheritdoc />
        public Slot286FreeSpinStopWorker(
            IFramePulse framePulse,
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            Slot286ResponseHolderModifier responseHolderModifier,
            Slot286MultiplierBadgeController multiplierController,
            Slot286ReelConfig reelConfig)
        {
            this._framePulse = framePulse;
            this._landingAnimators = landingAnimators;
            this._responseProvider = responseProvider;
            this._soundModel = soundModel;
            this._multiReelEngine = multiReelEngine;
            this._responseHolder = responseHolder;
            this._responseHolderModifier = responseHolderModifier;
            this._multiplierController = multiplierController;
            this._reelConfig = reelConfig;
        }

        /// <inheritdoc />
        public Task DoWorkAsync(CancellationToken token)
        {
            // Must come before the stop actions are built, since each reel stop adds a landing
            // animation from these same animators.
            BaseLandingAnimator.ProcessResponse(this._responseProvider.Current, this._responseProvider.Previous, this._landingAnimators);

            // Edits the holder's lists in place; placed before GetSlotStopAction so the reel stops
            // use substituted ids rather than the raw server ids.
            this._responseHolderModifier.Modify(this._responseHolder);

            this._multiplierController.ShowBadge();

            var engine = MultiEngineUtils.CreateAllEnginesParallelAction(this._multiReelEngine.ReelEngines, i => this.GetSlotStopAction(i));

            return this._framePulse.StartActionSafeAsync(engine, token);
        }

        /// <summary>
        /// Per engine: reel stop sound, then for each reel a landing animation, a stop on that
        /// reel's column from SubViewReels and a FreeSpinDelay pause (300 by default), then a wait
        /// for the whole slot to stop.
        /// </summary>
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return new SlotStopActionBuilder(this._multiReelEngine.ReelEngines[engineIndex], this._soundModel, BuildType.Act)
                   .AddReelStopSound()
                   .AddReelStopAction((rb,
                                       reelIndex) =>
                                      {
                                          // Passes engineIndex to AddLandingAnimation, so each
                                          // engine gets landing animations for its own index.
                                          rb.AddLandingAnimation(this._landingAnimators, engineIndex).AddReelStop(this._responseHolder.SubViewReels[engineIndex][reelIndex]).AddDelay(_reelConfig.FreeSpinDelay);
                                      },
                       BuildType.Act)
                   .AddWaitSlotStop()
                   .Build();
        }
    }
}
