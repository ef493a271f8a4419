/*
 * Reel stop action for Slot364 that behaves as the base SlotStopAction, passing the engine, view
 * reels, spin, anticipation, sound and animation-activator dependencies straight through. It also
 * takes a social jackpot anticipation controller and keeps it in a readonly field. The constructor
 * is internal, so instances are created only within this assembly.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot364
{
    internal class Slot364SocialJpSlotStopAction : SlotStopAction
    {
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;

        internal Slot364SocialJpSlotStopAction(
            ISocialJackpotItemAnticipationController socialJackpotController,
            IReelEngine engine,
            List<List<int>> viewReels, 
            ISpinConfig spinConfig, 
            IAnticipationConfig anticipationConfig, 
            IReelSoundModel sounds, 
            IReelAnimationActivator anticipatorActivator
            ) : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
            _socialJackpotController = socialJackpotController;
        }
    }
}
