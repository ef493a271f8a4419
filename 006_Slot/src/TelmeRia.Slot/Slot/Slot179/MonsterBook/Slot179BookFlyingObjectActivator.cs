using System.Collections.ObjectModel;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot125;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot179.MonsterBook
{
    /// <summary>
    /// The monster book's flying objects: the feed (gems) flying from the feed holder to the dragon, the win flying to the
    /// win box. Nothing flies for an amount of zero.
    /// </summary>
    internal class Slot179BookFlyingObjectActivator : Slot125FlyingObjectActivatorBase
    {
        public Slot179BookFlyingObjectActivator(
            AbstractNode scene,
            Game game,
            IResourceFactory resourceFactory,
            ReadOnlyCollection<ReelEngine> reelEngines,
            string flyObjectName,
            string flyHolderName,
            string flyTargetName) : base(scene, game, resourceFactory, reelEngines, flyObjectName, flyHolderName, flyTargetName)
        {
        }

        public AbstractIntervalAction GetFlyAnimation(double amount)
        {
            if (amount <= 0)
            {
                return new EmptyIntervalAction(0f);
            }

            var flyObject = GetFlyObject();
            var flyAction = GetFlyAction(flyObject, 0, 0, 0);

            flyAction.Done += () => ReturnFlyObject(flyObject);

            return flyAction;
        }

        protected override Vector2D GetPosition(ControlNode flyObject, int engineIndex, int reelIndex, int lineIndex)
        {
            return Vector2D.Zero;
        }

        protected override float GetRotation(ControlNode flyObject, int engineIndex, int reelIndex, int lineIndex)
        {
            return 0;
        }
    }
}
