/*
 * Makes the scatter spin's reels stop through a Slot210SlotStopAction, built the same way as the
 * regular spin's. It uses the regular spin config and sound model, the response's view reels, and
 * the constructor's config, animator and feature detector.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot210.Config;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot210.ReelAnticipator
{
    /// <summary>Slot 210's spin that ends on scatters: its reels stop through Slot210SlotStopAction.</summary>
    internal class Slot210ScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly Slot210Config _config;
        private readonly ISpecialReelAnimator _animator;
        private readonly ISlot210ReelFeatureDetector _reelFeatureDetector;

        public Slot210ScatterAnimationComponent(Slot210Config config, ISpecialReelAnimator animator, ISlot210ReelFeatureDetector reelFeatureDetector)
        {
            _config = config;
            _animator = animator;
            _reelFeatureDetector = reelFeatureDetector;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // A null or empty anticipator activator list passes null; otherwise only its first
            // entry is used.
            return new Slot210SlotStopAction(_config, _animator, _reelFeatureDetector, MachineEnvironment.ReelEngine, response.ViewReels,
                GetRegularSpinConfig(), MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator?.Count > 0 ? MachineEnvironment.AnticipatorActivator[0] : null);
        }
    }
}
