/*
 * Wires one icon index into the anticipation handling. ProcessEnvironment adds an anticipation
 * activator for that icon to the first anticipator activator, but only when that one is a
 * composite. Initialize rebuilds the icon's named actions from its child actions. It registers a
 * combined animation under an empty name, a looping copy under "repeated", and a combined
 * "anticipation" action that the added activator plays by that name.
 */
using System;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94AnticipatorIconActivatorComponent : EnvironmentComponent
    {
        private readonly int _iconIndex;

        public Slot94AnticipatorIconActivatorComponent(int iconIndex)
        {
            _iconIndex = iconIndex;
        }

        public override void ProcessEnvironment()
        {
            // First throws if the environment has no anticipator activators; if the first one is
            // not a composite, nothing is added.
            var compositeActivator = ((GameEnvironment)MachineEnvironment).AnticipatorActivator.First() as CompositeReelAnimationActivator;
            if (compositeActivator != null)
            {
                var composition = new Slot94AnticipateIconActivator(_iconIndex, MachineEnvironment, "anticipation");
                compositeActivator.WrapedActivators.Add(composition);
            }
        }

        public override void Initialize()
        {
            var icon = ((GameEnvironment)MachineEnvironment).IconModel.Icon(_iconIndex, true, 0) as ControlNode;
            CollectWinLineActions(icon, string.Empty);
            CollectScatterActions(icon, "anticipation");
        }

        private void CollectWinLineActions(ControlNode icon, string animationName)
        {
            var winLineAnimation = icon.CollectParallelAction("anim");
            // Removing before adding means the collected action takes the place of any action
            // already stored under the same name.
            icon.Actions.Remove(animationName);
            icon.Actions.Add(animationName, winLineAnimation);

            icon.Actions.Remove("repeated");
            icon.Actions.Add("repeated", new RepeatInterval(winLineAnimation, 0));
        }

        private void CollectScatterActions(ControlNode icon, string antisipationName)
        {
            var winLineAnimation = icon.CollectParallelAction(antisipationName);
            icon.Actions.Remove(antisipationName);
            icon.Actions.Add(antisipationName, winLineAnimation);
        }
    }
}
