/*
 * Builds the timed actions that move sticky watermark nodes onto a target node in the slot scene.
 * Both methods find the target and a sound node by id, read the move duration from a node's "fly"
 * animation, and return one parallel group. That group fires the fly sound, switches each node to
 * its "fly" state and moves it in a straight line to the target. GetFlyAction handles a batch and
 * GetSingleFlyAction handles one node.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292FlyActionProvider : IFlyActionProvider
    {
        /// <summary>
        /// Lazy defers both FindById lookups until the first fly action is built, and each lookup
        /// then runs only once.
        /// </summary>
        private readonly Lazy<AbstractNode> _soundObject;
        private readonly Lazy<AbstractNode> _watermarkAimHolder;

        public Slot292FlyActionProvider(ISlotSceneProvider slotSceneProvider, string animHolderName)
        {
            _soundObject = new Lazy<AbstractNode>(() => slotSceneProvider.SoundScene.FindById<AbstractNode>("sticky_icons_sounds"));
            _watermarkAimHolder = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(animHolderName));
        }

        public AbstractIntervalAction GetFlyAction(List<Slot270StickyWatermarkUiControl> nodeList)
        {
            // The zero-length action keeps the parallel group non-empty. The group lasts as long
            // as its longest move.
            var actions = new List<AbstractIntervalAction>() { new EmptyIntervalAction(0f) };

            // Only the first node's animation sets the duration, so every node in the batch
            // arrives at the same time. nodeList must hold at least one node.
            var duration = nodeList.First().GetAnimationByName("fly").DurationInMilliseconds;
            var targetPosition = _watermarkAimHolder.Value.TransformModel.WorldTransform.Position;

            // The sound event and the state change are instant actions inside the parallel group,
            // so they start together with the moves.
            actions.Add(new FuncIntervalAction(() => _soundObject.Value.PostStateMachineEvent("fly"), selfishCompletion: true));

            foreach (var watermarkObject in nodeList)
            {
                // The target is a world position. Converting it into each node's parent space
                // gives the local point the node moves to, so nodes under different parents still
                // meet at the same spot.
                var localPosition = watermarkObject.Parent.CalculateWorldToLocal(targetPosition);
                actions.Add(new FuncIntervalAction(() => watermarkObject.SetState("fly"), selfishCompletion: true));
                actions.Add(new MoveToPosition(watermarkObject, localPosition, (int)duration).WithInterpolateFunction(Monosyne.Vector2D.LinearInterpolationDelegate));
            }

            return new ParallelInterval(actions);
        }

        public AbstractIntervalAction GetSingleFlyAction(Slot270StickyWatermarkUiControl node)
        {
            var actions = new List<AbstractIntervalAction>() { new EmptyIntervalAction(0f) };

            var duration = node.GetAnimationByName("fly").DurationInMilliseconds;
            var targetPosition = _watermarkAimHolder.Value.TransformModel.WorldTransform.Position;

            actions.Add(new FuncIntervalAction(() => _soundObject.Value.PostStateMachineEvent("fly"), selfishCompletion: true));

            var localPosition = node.Parent.CalculateWorldToLocal(targetPosition);
            actions.Add(new FuncIntervalAction(() => node.SetState("fly"), selfishCompletion: true));
            actions.Add(new MoveToPosition(node, localPosition, (int)duration).WithInterpolateFunction(Monosyne.Vector2D.LinearInterpolationDelegate));

            return new ParallelInterval(actions);
        }
    }
}
