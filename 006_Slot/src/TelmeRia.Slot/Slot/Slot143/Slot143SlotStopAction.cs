/*
 * Gives slot 143 a reel stop action that adds nothing to its base; the constructor passes every
 * argument straight through to the sequential anticipated stop with landing animations.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The reels stop of slot 143's engines, anticipated reel by reel, with the landing animations.</summary>
    internal class Slot143SlotStopAction : SequentialAnticipatedSlotStopActionWithLandingAnimation
    {
        /// <summary>
        /// Takes the arguments in the base's own order, so any change to the base constructor's
        /// signature must be made here too.
        /// </summary>
        public Slot143SlotStopAction(int engineIndex, ReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator,
            IList<ILandingAnimator> landingAnimators)
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator, landingAnimators)
        {
        }
    }
}
