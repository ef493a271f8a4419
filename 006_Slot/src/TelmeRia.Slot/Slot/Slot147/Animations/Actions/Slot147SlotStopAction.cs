using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot147.Animations.Actions
{
    /// <summary>
    /// The reels' stop of one engine of slot 147 (and the machines built on it): the reels stop one after the other,
    /// anticipated as the spin config asks, each landing its icons through the landing animators.
    /// </summary>
    internal class Slot147SlotStopAction : SequentialAnticipatedSlotStopActionWithLandingAnimation
    {
        public Slot147SlotStopAction(int engineIndex, IReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator, IList<ILandingAnimator> landingAnimators)
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator,
                landingAnimators, spinConfig.UseAnticipation)
        {
        }

        /// <summary>Anticipated or not as the caller says, with the sound that starts the anticipation.</summary>
        public Slot147SlotStopAction(int engineIndex, IReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator, IList<ILandingAnimator> landingAnimators,
            bool isUseAnticipation, SoundPlayerNode anticipationSound = null)
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator,
                landingAnimators, isUseAnticipation, anticipationSound)
        {
        }
    }
}
