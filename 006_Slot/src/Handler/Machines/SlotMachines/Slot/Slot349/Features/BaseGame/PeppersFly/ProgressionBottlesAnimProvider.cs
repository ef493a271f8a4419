/*
 * Creates the state-machine actions that animate the green and red progression bottles in the
 * scene. Each bottle root is found lazily by id and kept per colour. Each public method then finds
 * a child node named after the lowercased colour and posts a state event to it, waiting for the
 * result. Highlight, fill and splash each use their own child node, so their animations do not
 * share a state machine.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers
{
    public class ProgressionBottlesAnimProvider
    {
        private const string GreenBottleId = "green_bottle";
        private const string RedBottleId = "red_bottle";

        /// <summary>
        /// Holds exactly two entries, green and red; any other colour value throws on lookup.
        /// </summary>
        private readonly Dictionary<Slot349ProgressionColor, Lazy<AbstractNode>> _bottles =
            new Dictionary<Slot349ProgressionColor, Lazy<AbstractNode>>();

        public ProgressionBottlesAnimProvider(ISlotSceneProvider slotSceneProvider)
        {
            _bottles.Add(Slot349ProgressionColor.Green,
                new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(GreenBottleId)));
            _bottles.Add(Slot349ProgressionColor.Red,
                new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(RedBottleId)));
        }

        public AbstractIntervalAction HighLightAction(Slot349ProgressionColor color, string state)
        {
            // For green, this posts the given state to the "green_update" node and waits for it to
            // finish.
            return _bottles[color].Value.FindById<ControlNode>($"{color.ToString().ToLower()}_update")
                .PostStateMachineEventAndWait(state);
        }

        /// <summary>
        /// Progress is built into the event name; for example, red with progress 3 posts "fill_3"
        /// to "red_fill".
        /// </summary>
        public AbstractIntervalAction UpdateProgress(int progress, Slot349ProgressionColor color)
        {
            return _bottles[color].Value.FindById<ControlNode>($"{color.ToString().ToLower()}_fill")
                .PostStateMachineEventAndWait($"fill_{progress}");
        }

        public AbstractIntervalAction Splash(Slot349ProgressionColor color, string animState)
        {
            return GetAnimation(color, animState);
        }

        /// <summary>
        /// Goes through the same splash node as Splash; the result depends only on the animation
        /// state passed in.
        /// </summary>
        public AbstractIntervalAction Reset(Slot349ProgressionColor color, string animState)
        {
            return GetAnimation(color, animState);
        }

        private AbstractIntervalAction GetAnimation(Slot349ProgressionColor color, string animState)
        {
            var controlNode = _bottles[color].Value.FindById<ControlNode>($"{color.ToString().ToLower()}_splash");

            // Wrapped in a series so callers get a single action even if they chain it into other
            // actions.
            return new SeriesAction(controlNode.PostStateMachineEventAndWait(animState));
        }
    }
}
