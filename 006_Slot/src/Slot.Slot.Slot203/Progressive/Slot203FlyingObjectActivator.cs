/*
 * Gives Slot203's flying objects their motion settings on top of the shared Slot125 activator
 * base. It returns three overrides for the base to use: a fixed zero rotation, a per-reel "show"
 * animation, and a flight duration that grows with the distance the object covers. Only the
 * duration uses the Slot203 config.
 */
using System;
using System.Collections.ObjectModel;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot203.Progressive
{
    internal class Slot203FlyingObjectActivator : Slot125.Slot125FlyingObjectActivatorBase
    {
        /// <summary>
        /// Source of GiftFlyingSpeedMultiplier, which turns flight distance into the duration
        /// returned by GetFlyDuration.
        /// </summary>
        private readonly SlotCommon.Slot203.Slot203Config _slotConfig;

        public Slot203FlyingObjectActivator(AbstractNode scene,
                                            Game game,
                                            IResourceFactory resourceFactory,
                                            ReadOnlyCollection<TelmeRia.Core.ReelEngine> reelEngines,
                                            string flyObjectName,
                                            string flyHolderName,
                                            string flyTargetName, SlotCommon.Slot203.Slot203Config slotConfig)
            : base(scene, game, resourceFactory, reelEngines, flyObjectName, flyHolderName, flyTargetName)
        {
            _slotConfig = slotConfig;
        }

        protected override float GetRotation(ControlNode flyObject, int engineIndex, int reelIndex, int lineIndex)
        {
            // Flying objects are never rotated, whatever the engine, reel or line.
            return 0f;
        }

        protected override AbstractIntervalAction GetFlyAnimation(ControlNode flyObject,
                                                                  int engineIndex,
                                                                  int reelIndex,
                                                                  int lineIndex)
        {
            // The animation is picked by reel only, so reel 2 plays "show2"; the fly object must
            // hold an animation for every reel it can start from.
            return flyObject.GetAnimation("show" + reelIndex);
        }

        protected override int GetFlyDuration(AbstractIntervalAction animation,
                                              ControlNode flyObject,
                                              int engineIndex,
                                              int reelIndex,
                                              int lineIndex)
        {
            // Converts the holder's world position into the target's local space and adds the
            // object's start position from GetPosition, which gives the travel vector measured
            // from the target's origin.
            var end = FlyTarget.TransformModel.InvertTransformVector(FlyHolder.TransformModel.WorldTransform.Position) +
                      GetPosition(flyObject, engineIndex, reelIndex, lineIndex);

            // Plain 2D length of that vector; for example an end of (30, 40) gives a distance of
            // 50.
            var distance = Math.Sqrt((end.X * end.X) + (end.Y * end.Y));

            // Duration is the distance times the multiplier, truncated toward zero by the int
            // cast; distance 50 with a multiplier of 4.5 gives 225.
            return (int) (distance * _slotConfig.FreeSpins.GiftFlyingSpeedMultiplier);
        }
    }
}
