/*
 * Builds the action sequence that starts one reel spinning and controls an optional anticipation
 * effect for a reel. `SingleReelStartActionBuilder` appends start, sound, wait and delay actions
 * to the list it inherits, and returns itself so calls can be chained. `ReelAnticipatorController`
 * creates an anticipator from the provider, then starts it and ends it. Its own linked
 * cancellation token ends the anticipation when either the caller's token or the controller
 * cancels.
 */
using Monosyne;
using System;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Spin;
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core.Actions;
using System.Threading.Tasks;
using System.Threading;

namespace TelmeRia.Shared.Slot.Actions.ActionBuilders
{
    public class ReelAnticipatorController
    {
        private readonly int _reelIndex;
        private readonly IAnticipationProvider _anticipationProvider;

        private IReelAnticipator _anticipator;

        public CancellationTokenRegistration _registration;
        private readonly CancellationTokenSource _cts;

        private bool IsCreated { get; set; }
        public bool HasAnticipation { get; }
        public CancellationToken Token { get; }


        public ReelAnticipatorController(int reelIndex, IAnticipationProvider anticipationProvider, CancellationToken token)
        {
            _reelIndex = reelIndex;
            _anticipationProvider = anticipationProvider;

            // Read once here, so a later change in the provider's answer for this reel has no
            // effect on this controller.
            HasAnticipation = anticipationProvider.HasAnticipation(reelIndex);

            // The linked source cancels `Token` when the caller's token cancels, and it can also
            // be cancelled alone from `TryEndAnticipation`.
            _cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            Token = _cts.Token;

            // On cancellation the anticipation is ended automatically, whichever token triggered
            // it.
            _registration = Token.Register(() => TryEndAnticipation());
        }

        public async Task TryCreateAnticipatorAsync()
        {
            if (!HasAnticipation)
                return;

            // A result of -1 means there is no override; for example, an override of 2 on reel 4
            // loads reel 2's anticipation.
            var customIndex = _anticipationProvider.GetCustomReelOverride(_reelIndex);
            _anticipator = await _anticipationProvider.GetAnticipationAsync(customIndex != -1 ? customIndex : _reelIndex, Token);
            // Set only after the await finishes, so start and end calls made before then return
            // false and do nothing.
            IsCreated = true;
        }

        public bool TryStartAnticipation()
        {
            if (!CanUseAnticipator())
                return false;

            _anticipator.StartAnticipation();
            return true;
        }

        /// <summary>
        /// The registration is disposed before `Cancel` so that cancelling does not run this method
        /// a second time through the callback; cancelling also stops a pending
        /// `GetAnticipationAsync` that observes `Token`.
        /// </summary>
        public bool TryEndAnticipation()
        {
            _registration.Dispose();

            _cts.Cancel();

            if (!CanUseAnticipator())
                return false;

            _anticipator.EndAnticipation();
            return true;
        }

        private bool CanUseAnticipator() => HasAnticipation && IsCreated;
    }

    public class SingleReelStartActionBuilder : ActionBuilder<SingleReelStartActionBuilder>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly int _reelIndex;
        private readonly ISpinConfig _spinConfig;

        public SingleReelStartActionBuilder(IReelEngine reelEngine, IReelSoundModel soundModel, int reelIndex, ISpinConfig spinConfig, BuildType buildType = BuildType.Series) : base(buildType)
        {
            _reelIndex = reelIndex;
            _spinConfig = spinConfig;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
        }

        public SingleReelStartActionBuilder AddReelStartSound()
        {
            Actions.Add(new PlaySoundAction(_soundModel.GetReelAccelerationSound()));

            return this;
        }

        public SingleReelStartActionBuilder AddWaitReelAccelerated()
        {
            Actions.Add(new WaitForReelAccelerate(_reelEngine, _reelIndex));

            return this;
        }

        public SingleReelStartActionBuilder AddStartSpin(int accelerationDuration, int spinSpeed, int direction = 1)
        {
            // The velocity is vertical only; `direction` -1 reverses it, so speed 30 gives (0,
            // -30).
            Actions.Add(new FuncIntervalAction(() => _reelEngine.Start(_reelIndex, new Vector2D(0, spinSpeed * direction), accelerationDuration), true));

            return this;
        }

        public SingleReelStartActionBuilder AddStartSpinWithDelayBetweenReels(int accelerationDuration, int spinSpeed, int delay = 0, int direction = 1)
        {
            // The delay runs after the start call inside its own series, so anything that follows
            // in the outer sequence waits that long, which staggers successive reels.
            Actions.Add(new SeriesAction(
                new FuncIntervalAction(() => _reelEngine.Start(_reelIndex, new Vector2D(0, spinSpeed * direction), accelerationDuration), true),
                new DelayAction(delay)
            ));

            return this;
        }

        /// <summary>
        /// Gives the base class a builder with this reel's dependencies but the requested build
        /// type.
        /// </summary>
        protected override SingleReelStartActionBuilder GetInnerBuilder(BuildType type)
        {
            return new SingleReelStartActionBuilder(_reelEngine, _soundModel, _reelIndex, _spinConfig, type);
        }
    }
}
