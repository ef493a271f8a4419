/*
 * Wraps the multi-engine spin requestor so that a scatter result is followed by a locally built
 * feature spin. When a real response has a scatter, PrepareForFeatureSpin records the state in the
 * shared feature holder, corrects the response and sends events. The next DoRequest then bypasses
 * the wrapped requestor and builds the feature spin from the current response in
 * DoFeaturedSpinAsync. The holder also keeps the auto-spin count, so auto-spin can resume when
 * free spins end unless a scatter retriggered them. The listener registered in the constructor is
 * removed in Dispose.
 */
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
namespace TelmeRia.Slot.Slot.Slot167.Requestor {
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
    using TelmeRia.Slot.Events;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot167.Events;
    using TelmeRia.Slot.Slot.Slot167.Spins;
    using TelmeRia.Slot.Slot.Slot167.StateMachine;

    using Monosyne;

    using Slots.Common;

    using System;
    using System.Threading.Tasks;

    using Core.EventArgs;
    using TelmeRia.Shared.Slot.Events;

    internal class Slot167SpinRequestorDecorator
        : MultiEngineDecoratorSpinRequestor,
          IListener<AutoSpinEvents.CountUpdate>,
          IListener<Core.EventArgs.FreeSpins.End>,
          IDisposable
    {
        private readonly Slot167SpinResponseDetailsHolder _spinResponseHolder;
        private readonly Slot167FeaturedSpinStateHolder _featureSpinStateHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFramePulse _framePulse;


        public Slot167SpinRequestorDecorator
            (
             ISpinRequestor<SpinResponse> spinRequestor,
             IMultiEngineResponseHolder responseHolder,
             IMultiEngineReelMapping reelMapping,
             IMultiReelEngine reelEngines,
             IMultiEngineSlotParams slotParams,
             IResponseProvider<SpinResponse> responseProvider,
             Slot167SpinResponseDetailsHolder spinResponseHolder,
             Slot167FeaturedSpinStateHolder featureSpinStateHolder,
             IEventAggregator eventAggregator,
             IFramePulse framePulse,
             int animEngineIndex = -1)
            : base(spinRequestor, responseHolder, reelMapping, reelEngines, slotParams, responseProvider, animEngineIndex)
        {
            _spinResponseHolder = spinResponseHolder;
            _featureSpinStateHolder = featureSpinStateHolder;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            // Registered here and removed in Dispose, so the instance must be disposed to stop
            // receiving events.
            _eventAggregator.AddListener(this);
        }

        public override async Task<SpinResponse> DoRequest()
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;
            // A featured spin never calls base.DoRequest; cancellation during it returns null
            // instead of throwing.
            if (_featureSpinStateHolder.IsNextSpinFeatured) {
                try {
                    return await DoFeaturedSpinAsync(current, previous);
                }
                catch (OperationCanceledException) {
                    return null;
                }
            }

            var response = await base.DoRequest();
            // Null and non-scatter responses pass through unchanged.
            if (response?.IsScatter == true)
                PrepareForFeatureSpin(response, previous);
            return response;
        }

        private void PrepareForFeatureSpin(SpinResponse current, SpinResponse previous)
        {
            _featureSpinStateHolder.IsNextSpinFeatured = true;
            // The retrigger flag is computed from the response as received, before CorrectResponse
            // changes it.
            _featureSpinStateHolder.IsScatterRetriggered = GetRetriggerFlag(current, previous);
            _eventAggregator.SendMessage<TelmeRia.Shared.Slot.Events.SlotEvents.FreeSpinInResult>();
            _spinResponseHolder.CorrectResponse(current);
            _eventAggregator.SendMessage(new Slot167SubscriptionEvents.MakeRequest());
            // Auto-spin is stopped here; the FreeSpins.End handler may restart it with the saved
            // count.
            _eventAggregator.SendMessage<TelmeRia.Slot.Events.FooterEvents.StopAutoSpinPressed>();
        }

        private async Task<SpinResponse> DoFeaturedSpinAsync(SpinResponse current, SpinResponse previous)
        {
            var previousFs = previous.FreeSpins.Count;
            // Both flags are cleared before any await, so the feature runs once per scatter even
            // if it is cancelled.
            _featureSpinStateHolder.IsScatterRetriggered = false;
            _featureSpinStateHolder.IsNextSpinFeatured = false;
            _eventAggregator.SendMessage(new Slot167SubscriptionEvents.Stop());
            // Keeps the previous free-spin count while free spins were running; otherwise it
            // zeroes the current free spins. For example, a previous count of 4 sets
            // current.FreeSpins.Count to 4.
            if (previousFs > 0) {
                current.FreeSpins.Count = previousFs;
            }
            else {
                current.CurrentFreeSpins = 0;
            }
            // The clone, not the mutated current response, is restored in the holder and returned.
            var next = Slot167Helper.Clone(current);
            _spinResponseHolder.RestoreResponse(next);
            // A 500 ms pause on the frame pulse comes before the base is updated with the feature
            // response.
            await GameTimer.Wait(500, _framePulse);
            UpdateOnResponseReceived(next);
            return next;
        }

        public void Dispose()
        {
            _eventAggregator.SendMessage(new Slot167SubscriptionEvents.Unsubscribe());
            _eventAggregator.RemoveListener(this);
        }

        public void Handle(AutoSpinEvents.CountUpdate message)
        {
            // Stored on every update so FreeSpins.End can resume with the latest count.
            _featureSpinStateHolder.AutoSpinCount = message.Count;
        }

        public void Handle(Core.EventArgs.FreeSpins.End message)
        {
            // Resumes auto-spin only with more than one spin left and no retrigger. For example, a
            // count of 5 with no retrigger sends Start(5), while a count of 1 sends nothing.
            if (_featureSpinStateHolder.AutoSpinCount > 1 &&
                !_featureSpinStateHolder.IsScatterRetriggered) {
                _eventAggregator.SendMessage(new AutoSpinEvents.Start(_featureSpinStateHolder.AutoSpinCount));
            }
        }

        /// <summary>
        /// True when the previous response still had at least two free spins and this one is a
        /// scatter, or when free spins are being recovered with no previous response.
        /// </summary>
        private bool GetRetriggerFlag(SpinResponse current, SpinResponse previous)
            => (IsNotEndOfFreeSpins(previous) && current.IsScatter) || IsFreeSpinsRecovery(current, previous);

        private bool IsNotEndOfFreeSpins(SpinResponse previous)
        {
            return previous != null && previous.FreeSpins.Count >= 2;
        }

        private bool IsFreeSpinsRecovery(SpinResponse current, SpinResponse previous)
        {
            // Recovery means there is no previous response, the free-spin count is above zero, and
            // IsBegin is false.
            return previous == null && current.FreeSpins.Count > 0 && !current.FreeSpins.IsBegin;
        }
    }
}
