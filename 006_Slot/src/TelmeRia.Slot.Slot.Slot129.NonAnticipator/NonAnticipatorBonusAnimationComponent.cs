/*
 * Bonus animation component whose only override is the stop step. It builds a
 * NonAnticipatorSlotStopAction from the response's view reels, the regular spin config and the
 * regular sound model, and passes the landing animators so that each reel's stop delay includes
 * their landing delay. Unlike the free-spin, regular and scatter variants, it does not call
 * BaseLandingAnimator.ProcessResponse first.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorBonusAnimationComponent : BonusAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public NonAnticipatorBonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(Core.ReelNetAPI.SpinResponse response)
        {
            return new NonAnticipatorSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel(), _landingAnimators);
        }
    }
}
