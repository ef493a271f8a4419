/*
 * Dims the outer background and switches on the reel lights while random features play out. On
 * each request entry it asks the detector for the new response's features and fades in if there
 * are any. On stop it returns lights to default, except those on reels that carry a feature. Each
 * FeatureTriggered message counts one played feature. The fade-out and full light reset fire only
 * when that count reaches the number of features detected for the current spin.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot180
{
    internal class Slot180FadeComponent : ListenerSlotComponent,
        IListener<RandomFeatureEvents.FeatureTriggered<IRandomFeatureItem>>
    {
        private readonly System.Collections.Generic.List<RandomFeatureTriggerInfo<IRandomFeatureItem>>
            _lastTriggeredFeatures =
                new System.Collections.Generic.List<RandomFeatureTriggerInfo<IRandomFeatureItem>>();

        private readonly int _fadeDuration;
        /// <summary>
        /// The maximum fade as a 0–255 alpha; the default fade of 0.8 gives (int)(255 * 0.8) = 204.
        /// </summary>
        private readonly int _fade;
        private int _featureCounter;

        private readonly IRandomFeatureDetector<IRandomFeatureItem> _detector;
        private FaderSceneNode _fader;
        private ControlNode _background;
        private Monosyne.Actions.ActionActivator _activator;
        private Slot180LightController _lightController;

        public Slot180FadeComponent(IRandomFeatureDetector<IRandomFeatureItem> detector, float fade = .8f,
            int fadeDuration = 700)
        {
            _detector = detector;
            _fade = (int) (255 * fade);
            _fadeDuration = fadeDuration;
        }

        public override void Initialize()
        {
            _background = MachineEnvironment.SlotScene.FindById<ControlNode>("outer_bg");
            _fader = new FaderSceneNode(_background.Game).WithDuration(_fadeDuration).WithMaxFade(_fade);
            // Given an order past all current children, so the fader sorts after them and covers
            // the background.
            _fader.DrawOrder = _background.Children.Count + 1;

            _background.AddChild(_fader);
            // Actions run on the background's frame pulse; one activator is reused, so each new
            // fade ends the previous action first.
            _activator = new ActionActivator(_background.FramePulse);
            _lightController = new Slot180LightController(MachineEnvironment.SlotParams.ReelCount);
            _lightController.Initialize(MachineEnvironment.SlotScene);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += CheckFeatures;
            GameStateMachine.Stop.Entered += OnStop;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.MakeRequest.ParamedEntered -= CheckFeatures;
            GameStateMachine.Stop.Entered -= OnStop;
            base.Unsubscribe();
        }

        private void CheckFeatures(SpinResponse current, SpinResponse previous)
        {
            _lastTriggeredFeatures.Clear();
            // The list is replaced each request, so OnStop and Handle see only this spin's
            // detected features.
            _lastTriggeredFeatures.AddRange(_detector.DetectFeatures(current));

            if (_lastTriggeredFeatures.Count > 0)
            {
                FadeIn();
            }
        }

        private void FadeIn()
        {
            EndPreviousAction();
            var fadeAction = _fader.GetShowFadeAnimation();
            // Lights switch on halfway through the fade while it continues in parallel: if the
            // fade lasts 700 ms, HightlightAll runs after 350 ms.
            var buttonsAction = new SequenceInterval(new EmptyIntervalAction(fadeAction.DurationInMilliseconds / 2),
                new FuncIntervalAction(_lightController.HightlightAll));
            _activator.Action = new ParallelInterval(fadeAction, buttonsAction);
            _activator.Start();
        }

        private void FadeOut()
        {
            EndPreviousAction();
            _activator.Action = _fader.GetHideFadeAnimation();
            _activator.Start();
        }

        private void EndPreviousAction()
        {
            if (_activator.Action != null)
            {
                _activator.End();
            }
        }

        private void OnStop()
        {
            // Reel indexes match light indexes, so lights on feature reels stay lit until the last
            // feature message resets them.
            _lightController.ResetExcept(_lastTriggeredFeatures.Select(i => i.Reel).ToList());
        }

        public override void Dispose()
        {
            _background.RemoveChild(_fader);
            _fader.Dispose();
            base.Dispose();
        }

        public void Handle(RandomFeatureEvents.FeatureTriggered<IRandomFeatureItem> message)
        {
            _featureCounter++;
            // Example: with two features detected, the second message makes the counter 2, which
            // fades out, resets the lights and zeroes the counter.
            if (_featureCounter == _lastTriggeredFeatures.Count)
            {
                FadeOut();
                _lightController.Reset();
                _featureCounter = 0;
            }
        }
    }
}
