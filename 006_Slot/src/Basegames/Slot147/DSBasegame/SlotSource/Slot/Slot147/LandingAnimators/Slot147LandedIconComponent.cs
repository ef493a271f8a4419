/*
 * Adds one step to the base anticipation collection. Only for the "scatter_wild" animation, it
 * gathers the icon's parallel action under that name and stores a repeating copy under
 * "scatter_wild_repeated", replacing any earlier one.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot147.LandingAnimators;

internal class Slot147LandedIconComponent : LandedIconComponent
{
    public Slot147LandedIconComponent(IList<int> iconIndexes, string repeatedAnimName, params string[] additionalAnimations)
        : base(iconIndexes, repeatedAnimName, additionalAnimations)
    {
    }

    protected override void CollectAnticipationActions(ControlNode icon, string animationName)
    {
        base.CollectAnticipationActions(icon, animationName);

        if (animationName != "scatter_wild")
        {
            return;
        }

        // An EmptyIntervalAction means the icon has no such animation, so nothing is repeated.
        var action = icon.CollectParallelAction(animationName);
        if (action is EmptyIntervalAction)
        {
            return;
        }

        // Removing the key first lets the new repeat replace one stored by an earlier landing,
        // instead of colliding with it.
        icon.Actions.Remove("scatter_wild_repeated");
        icon.Actions.Add("scatter_wild_repeated", new RepeatInterval(action));
    }
}
