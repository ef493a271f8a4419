/*
 * Animation system variant that starts one icon animation on every entity in the process-animation
 * set and reports each start. The icon's scene node comes from the entity's drawable and reel
 * indexes. Its named action is queued and begun on those entities, then set as the entity's draw
 * animation before OnAnimationStarted fires.
 */
using System;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.EntityTools;
using ReelsEngine.Systems;
using ReelsEngine.Utils;
namespace TelmeRia.Slot.Slot.Slot355.Features.ReelEngine
{
    public class Slot355AnimationSystem : AnimationSystem
    {
        private readonly IIconModel _iconModel;

        public event Action<Entity> OnAnimationStarted;

        public Slot355AnimationSystem(Engine engine, IIconModel iconModel, EntityComponentCollection components) : base(
            engine, iconModel, components)
        {
            _iconModel = iconModel;
        }

        public override void StartAnimation(Entity entity, string animation, Action onAnimEnded)
        {
            var drawableIndex = entity.Get(Components.DrawableIndex);
            var reelIndex = entity.Get(Components.ReelIndex);
            var node = _iconModel.Icon(drawableIndex, true, reelIndex);
            // If the node is not a control node holding this action, the call stops here: no draw
            // animation is set and no event fires.
            if (!(node is ControlNode changeableNode) || !changeableNode.Actions.ContainsKey(animation))
                return;

            var action = ((ControlNode)node).Actions[animation] as AbstractIntervalAction;
            var entities = ProcessAnimationEntities.Array;
            for (var index = 0; index < entities.Length; ++index)
            {
                if (onAnimEnded != null)
                {
                    // The handler is declared before it is assigned so the lambda can unsubscribe
                    // itself, which makes the callback run once.
                    Action onDone = null;
                    onDone = () =>
                    {
                        onAnimEnded();
                        action.Done -= onDone;
                    };
                    action.Done += onDone;
                }

                // A reference node whose animation has elapsed time above zero and is not done is
                // left alone, so a shared animation already playing is not restarted. Begin also
                // waits on the entity's queue accepting the action.
                if (!(node is ReferenceNode refNode) ||
                    !(refNode.ActionsCollection[animation].ElapsedTime > 0.0) ||
                    refNode.ActionsCollection[animation].IsDone)
                {
                    if (entities[index].Get(Components.ProcessAnimation).Add(action))
                        action.Begin();
                }
            }

            entity.Add(Components.DrawAnimation, action);
            OnAnimationStarted?.Invoke(entity);
        }
    }
}
