/*
 * Makes landing anticipation animations on an icon replace one another instead of queueing, by
 * storing each new parallel action under the icon's empty-string action key.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot180
{
    internal class Slot180LandedIconComponent : LandedIconComponent
    {
        //animation needs to be played without waiting for the previous to finish
        public Slot180LandedIconComponent(IList<int> iconIndexes, string repeatedAnimName,
            params string[] additionalAnimations)
            : base(iconIndexes, repeatedAnimName, additionalAnimations)
        {
        }

        protected override void CollectAnticipationActions(ControlNode icon, string animationName)
        {
            var anticipationAction = (AbstractIntervalAction) icon.CollectParallelAction(animationName);

            // An empty action is skipped so it does not evict an animation that is already stored.
            if (anticipationAction is EmptyIntervalAction)
            {
                return;
            }

            icon.Actions.Remove(string.Empty);
            icon.Actions.Add(string.Empty, anticipationAction);
        }
    }
}
