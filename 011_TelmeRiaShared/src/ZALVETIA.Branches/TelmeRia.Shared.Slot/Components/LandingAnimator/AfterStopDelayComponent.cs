/*
 * Holds the end of a spin for as long as the longest landing animation still needs. Run asks every
 * landing animator for its slot stop delay, and when the largest one is positive it plays an empty
 * interval action of that length. An activator driven by the slot game's frame pulse runs that
 * action. The caller's awaiter gains a reference before the action starts and is released once the
 * action reports Done. The activator pauses while the game scene is inactive, so the wait
 * stretches over that time.
 */
using TelmeRia.Core;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Actions.Timers;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    internal class AfterStopDelayComponent : SlotComponent, IRunnerComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private ActionActivator _actionActivator;

        public AfterStopDelayComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            _actionActivator = new ActionActivator(MachineEnvironment.SlotScene.Game.FramePulse, null);
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            _actionActivator.Pause = !pulser.Active;
        }

        private AbstractIntervalAction GetDelayAction()
        {
            // Takes the largest delay of all animators; for example, delays 0, 600 and 350 give a
            // wait of 600.
            var maxDelay = _landingAnimators.Max(x => x.GetSlotStopDelay());
            if (maxDelay <= 0)
                return null;

            return new EmptyIntervalAction(maxDelay);
        }

        public void Run(Awaiter<bool> awaiter = null)
        {
            var action = GetDelayAction();
            if (action == null)
                return;

            // The reference is taken only once a real delay exists, so a zero delay returns
            // without touching the awaiter.
            awaiter?.AddRef();
            _actionActivator.Stop();
            _actionActivator.Action = action;
            EventUtils.SubscribeFireOnceEvent(
                onSubscribe: a => { action.Done += a; },
                onUnSubscribe: a => { action.Done -= a; },
                onEvent: () => awaiter?.Release());
            _actionActivator.Start();
        }
    }
}
