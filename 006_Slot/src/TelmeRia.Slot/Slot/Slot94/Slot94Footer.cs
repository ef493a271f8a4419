/*
 * Footer that runs the base skip handling and then resets _isSkip to false, so a skip request does
 * not leave the flag set after ToSkip returns.
 */
using System;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Monosyne.Actions;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94Footer : SpinStopFooter
    {
        public Slot94Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void ToSkip()
        {
            base.ToSkip();
            _isSkip = false;
        }
    }
}
