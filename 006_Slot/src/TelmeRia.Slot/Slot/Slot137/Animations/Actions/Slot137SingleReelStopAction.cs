/*
 * Stops one reel for game 137 using the sequential anticipated stop, and swaps in a
 * velocity-change step that targets the next reel instead. The constructor matches the argument
 * list that the slot stop action passes, and forwards a subset of those arguments to the base
 * class.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    /// <summary>
    /// Одиночный стоп барабана игры 137
    /// </summary>
    internal class Slot137SingleReelStopAction : SequentialAnticipatedSingleReelStopAction
    {
        public Slot137SingleReelStopAction(IReelEngine engine, int reelId, IEnumerable<int> iconsOnReel,
            int stopDelay, bool showAnticipation,
            ISpinConfig spinConfig, IAnticipationConfig config,
            bool accelerateReel, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators,
            bool needStartAnticipatorOnNextReel,
            bool currentReelHasAnticipatedIcon, bool nextReelHasAnticipatedIcon, bool prevReelWasAnticipated)
            : base(engine, reelId, iconsOnReel, stopDelay, spinConfig, config, sounds, anticipatorActivators,
                needStartAnticipatorOnNextReel,
                nextReelHasAnticipatedIcon, prevReelWasAnticipated)
        {
        }

        protected override AbstractIntervalAction GetChangeVelocityFromReelAction(IReelEngine engine, int reelId,
            Vector2D newVelocity,
            int duration)
        {
            // Passes the engine, reel index, velocity and duration straight through; the created
            // action adds one to the reel index itself and skips the last reel.
            return new Slot137ChangeVelocityFromReelAction(engine, reelId, newVelocity, duration);
        }
    }
}
