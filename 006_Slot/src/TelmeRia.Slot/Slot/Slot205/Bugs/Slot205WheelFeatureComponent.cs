/*
 * Reads the won wheel features from the injected detector when a spin is requested, and plays them
 * when the runner calls Run. OnMakeRequest fills the features list and Run empties it, so Run does
 * nothing unless a request found features first. For each feature, Run plays a sound chosen from
 * the feature, runs the reel animation for its value, then awaits its trigger. Initialize must run
 * first, since both paths use the animations controller it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Slot.Slot205.Bugs.Animations;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot205.Bugs
{
    /// <summary>
    /// Slot 205's wheel feature: the bugs that the spin won (Slot205WheelFeatureDataComponent) fall on their reels while
    /// the reels spin (the spin is long, the footer busy) and, once the reels stopped, show on their reels' holders one
    /// after another: a jackpot bug in its colour (its jackpot on a full stack), a multiplier bug with its multiplier, each
    /// triggered then. The bugs stay shown until the next spin. (Guesses: when the sounds play, the x10 sound on the
    /// highest multiplier.)
    /// </summary>
    internal class Slot205WheelFeatureComponent : SlotComponent, IRunnerComponent
    {
        private const string SoundsId = "sounds";

        private readonly IRandomFeatureDetector<IMultiWheelFeatureItem> _detector;
        private readonly List<RandomFeatureTriggerInfo<IMultiWheelFeatureItem>> _features = new List<RandomFeatureTriggerInfo<IMultiWheelFeatureItem>>();
        private Slot205ReelAnimationsController _animationsController;
        private ActionLauncher _actionLauncher;

        public Slot205WheelFeatureComponent(IRandomFeatureDetector<IMultiWheelFeatureItem> detector)
        {
            _detector = detector;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Actions are driven by the game's frame pulse and end with the machine's cancellation
            // source, the same source Run checks before each feature.
            _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse, MachineEnvironment.CancellationTokenSource);
            _animationsController = new Slot205ReelAnimationsController(MachineEnvironment.GameScene,
                MachineEnvironment.SlotScene.FindById<ContainerNode>(SoundsId), MachineEnvironment.SlotUiControlFactory);
            _animationsController.Initialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            }

            base.Unsubscribe();
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // The last spin's animations are stopped before the new features are read, so earlier
            // bugs stay shown until the next request.
            _animationsController.StopAnimations();
            _features.Clear();
            _features.AddRange(_detector.DetectFeatures(current));

            if (_features.Count == 0)
            {
                return;
            }

            // Both events and the fly sound are sent only when at least one feature was found.
            MachineEnvironment.EventAggregator.SendMessage(new Slot205Events.LongSpinRequested());
            MachineEnvironment.EventAggregator.SendMessage(new Slot205Events.AnimationOnSpinStarted());
            _animationsController.RestartFlySound();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            if (_features.Count == 0)
            {
                return;
            }

            // Run is async void and returns to its caller at the first await, so this added
            // reference keeps the runner's awaiter waiting. The finally releases it on every path,
            // including the return on cancellation.
            awaiter.AddRef();
            try
            {
                _animationsController.EnableRingSound(true);
                // Loops over a copy because a request arriving during an await clears and refills
                // _features, and changing a List while it is enumerated throws.
                foreach (var feature in _features.ToList())
                {
                    if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    PlaySound(feature);
                    await _actionLauncher.StartActionAsync(_animationsController.GetReelAnimAction(feature, feature.Feature.FeatureValue));
                    await feature.TriggerAsync();
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _animationsController.EnableRingSound(false);
                _features.Clear();
                awaiter.Release();
            }
        }

        /// <summary>
        /// The full stack check and the type check are separate, so a jackpot on the full stack
        /// line plays both the full stack and the jackpot sound. A multiplier gets the maximized
        /// sound only when its value reaches MaximumMultiplierValue.
        /// </summary>
        private void PlaySound(RandomFeatureTriggerInfo<IMultiWheelFeatureItem> feature)
        {
            if (feature.Line == Slot205Constants.FullStackLineId)
            {
                _animationsController.PlayFullStackSound();
            }

            if (feature.Feature.FeatureType == RandomFeatureType.JACKPOT)
            {
                _animationsController.RestartJackpotSound();
            }
            else if (feature.Feature.FeatureValue >= Slot205Constants.MaximumMultiplierValue)
            {
                _animationsController.RestartMaximizedSound();
            }
        }

        public override void Dispose()
        {
            _animationsController?.Dispose();
            _actionLauncher?.Dispose();
            base.Dispose();
        }
    }
}
