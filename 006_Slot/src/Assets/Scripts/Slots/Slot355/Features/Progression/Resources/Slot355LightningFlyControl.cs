/*
 * Lightning fly effect tied to the icon_fly resource, which can move onto a target node and be
 * rotated.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot355.Configs;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Resources
{
    [NotUniquePerMoment(25)]
    [SlotResource("slot/sticky_icons/icon_fly.object")]
    public class Slot355LightningFlyControl : Slot355LightningControlBase
    {
        public Slot355LightningFlyControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The move and a DelayAction of the same duration run in parallel, so the returned action
        /// lasts at least duration even if the move finishes sooner.
        /// </summary>
        public AbstractIntervalAction GetFlyAction(AbstractNode flyTarget, int duration)
        {
            AbstractIntervalAction moveAction = RootControlNode.GetMoveAction(flyTarget, duration);
            AbstractIntervalAction delayAction = new DelayAction(duration);

            return new ParallelInterval(moveAction, delayAction);
        }

        public void SetAngle(float angle)
        {
            TransformModel.Angle = angle;
        }
    }
}
