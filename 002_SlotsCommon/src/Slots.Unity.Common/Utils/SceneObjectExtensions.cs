/*
 * Helpers for scene objects that count components, post state machine events and wait on them,
 * refresh world transforms, trim label text, and find objects by id pattern or active state. Most
 * state helpers look the state up through StateMachine.FindStateById and use its EnterAction as
 * the animation and the source of its duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Scene;
using Monosyne.Scene.V2;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using XLog;

namespace BrivaRix.Common.Utils
{
    public static class SceneObjectExtensions
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(SceneObjectExtensions).Name);

        /// <summary>
        /// Counts cmp and its descendants that pass predicate, and a failing component hides its
        /// whole subtree. For example, a passing root with two passing children, one of which has a
        /// failing child, gives 3.
        /// </summary>
        public static int CountChildren(this GameComponent cmp, Func<GameComponent, bool> predicate)
        {
            if (!predicate(cmp))
            {
                return 0;
            }

            if (cmp is ComplexGameComponent complex)
            {
                int test = complex.Components.All.Sum((x) => x.CountChildren(predicate)) + 1;

                    return test;
            }

            return 1;
        }

        public static void PostStateMachineEvent(this SceneObject obj, FastString eventId)
        {
            // Objects without a state machine ignore the event.
            if (obj.StateMachine != null)
            {
                obj.StateMachine.PostEvent(new ParamEvent<FastString>(eventId));
            }
        }

        /// <summary>
        /// Completes when the target state's enter action raises Done, or right after posting when
        /// the state or its enter action is missing.
        /// </summary>
        public static Task PostStateMachineEventAsync(this SceneObject obj, FastString eventId)
        {
            TaskCompletionSource<Unit> taskSource = new TaskCompletionSource<Unit>();
            var state = obj.StateMachine.FindStateById(eventId.String);
            if (state != null)
            {
                var action = state.EnterAction;
                if (action != null)
                {
                    // The handler is attached before the event is posted, so it is in place
                    // however soon Done fires, and it detaches itself when it runs.
                    Action lambda = null;
                    lambda = () =>
                    {
                        action.Done -= lambda;
                        taskSource.SetResult(Unit.Nothing);
                    };
                    action.Done += lambda;
                }
            }
            
            obj.StateMachine.PostEvent(new ParamEvent<FastString>(eventId));
            if (state == null || state.EnterAction == null)
            {
                taskSource.SetResult(Unit.Nothing);
            }

            return taskSource.Task;
        }

        public static void PostStateMachineEvent(this SceneObject obj, Enum state)
        {
            PostStateMachineEvent(obj, state.ToFastString());
        }

        public static void PostStateMachineEvent(this SceneObject obj, string stateName)
        {
            PostStateMachineEvent(obj, FastString.Make(stateName));
        }

        /// <summary>
        /// The state and its enter action must both exist, or a NullReferenceException is thrown.
        /// </summary>
        public static float FindStateDuration(this SceneObject obj, FastString eventId)
        {
            return obj.StateMachine.FindStateById(eventId).EnterAction.Duration;
        }

        public static float FindStateDuration(this SceneObject obj, string eventId)
        {
            return obj.StateMachine.FindStateById(FastString.Make(eventId)).EnterAction.Duration;
        }

        public static Task PostStateMachineEventAsync(this SceneObject obj, Enum state)
        {
            return PostStateMachineEventAsync(obj, state.ToFastString());
        }

        public static Task PostStateMachineEventAsync(this SceneObject obj, string stateName)
        {
            return PostStateMachineEventAsync(obj, FastString.Make(stateName));
        }

        public static AbstractIntervalAction GetAction(this SceneObject obj, string actionName)
        {
            return obj.CollectParallelAction(actionName);
        }

        /// <summary>
        /// Builds a sequence that posts the event and then waits. The wait is duration when
        /// positive, otherwise the enter action's duration, otherwise 0; e.g. duration 0 with a 1.5
        /// s enter action gives a 1.5 s wait. Returns null when no state has that id.
        /// </summary>
        public static AbstractIntervalAction PostStateMachineEventAndWait(this SceneObject obj, FastString actionName, float duration = 0f)
        {
            var state = obj.StateMachine.FindStateById(actionName);
            if (state != null)
                return new SequenceAction
                (
                    new FuncAction(() => PostStateMachineEvent(obj, actionName), true),
                    new EmptyAction().WithDuration(duration > 0 ? duration : (state.EnterAction != null ? state.EnterAction.Duration : 0f))
                );
            return null;
        }

        /// <summary>
        /// Обновляет модель объекта относительно всех его родителей со статусом dirty > 0, игнорируя последний родительский объект
        /// </summary>
        public static void UpdateModelsForAllParents(this SceneObject so)
        {
            // Reverse puts the chain outermost first, so each node recomputes from a parent that
            // has already been updated, and Skip(1) drops the outermost entry.
            var parents = so.CreateFromNode(n => (n.Parent is SceneObject && n.Model.Dirty > 0) ? n.SceneParent : null).Reverse().Skip(1);
            foreach (var p in parents.ToArray())
                p.Model.CalculateWorldParams(p.SceneParent.Model);
        }

        public static async Task LoadAsync(this SpriteSceneObject obj)
        {
            await obj.Sprite.LoadAsync();
        }

        public static void UpdateSizeFromFrame(this BaseSpriteSceneObject obj)
        {
            var frame = obj.Sprite.SpriteFrameSheet.GetFrames()[obj.Sprite.Frame];
            obj.Model.Size = frame.Dimension;
        }

        public static void SetSingleChild(this SceneObject obj, SceneObject child, ComponentRemoveMode mode = default(ComponentRemoveMode), Vector2D pos = new Vector2D())
        {
            // The position is set before attaching and the world parameters are recomputed against
            // obj's model right after, so the child's world values reflect its new parent at once.
            child.Model.Position = pos;
            obj.RemoveAllChildren(mode);
            obj.AddChild(child);
            child.Model.CalculateWorldParams(obj.Model);
        }

        public static void SetTrimmedText(this BaseTextLabel scene, string text, string requiredPostfix = "", int margin = 25)
        {
            // Null or whitespace text leaves the label untouched.
            if (string.IsNullOrWhiteSpace(text))
                return;

            scene.Text = text + requiredPostfix;
            var maxWidth = scene.Model.Size.Width - margin;

            // Removes one character at a time and puts "..." before the postfix until the rendered
            // width fits within Size.Width minus margin. For example, a width of 200 and a margin
            // of 25 allow 175; if the text runs out first, the label shows "..." plus the postfix.
            while (maxWidth < scene.TextLineRenderer.TextBounds.Width && text.Length > 0)
            {
                text = text.Remove(text.Length - 1);
                scene.Text = text + "..." + requiredPostfix;
            }
        }

        public static List<SceneObject> FindAllByPattern(this SceneObject scene, string pattern)
        {
            List<SceneObject> found = new List<SceneObject>();

            int counter = 0;
            // Formats pattern with 0, 1, 2 and so on, so "Reel{0}" gives Reel0, Reel1 and onward.
            // The search stops at the first id not found, so objects after a gap are not
            // collected.
            while (true)
            {
                var sop = scene.FindById<SceneObject>(string.Format(pattern, counter));

                if (sop == null)
                    break;

                found.Add(sop);
                counter++;
            }
            return found;
        }

        public static bool IsInState(this SceneObject scene, string stateId)
        {
            // Only the currently active states are checked, and an object without a state machine
            // gives false.
            if (scene.StateMachine == null)
                return false;

            foreach (var state in scene.StateMachine.ActiveStates)
            {
                if (state.Id == stateId)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an EmptyAction when the object, its state machine or the state is missing; a
        /// found state's EnterAction is returned as is, even when it is null.
        /// </summary>
        public static AbstractIntervalAction GetAnimation(this SceneObject scene, string state)
        {
            if (scene == null || scene.StateMachine == null)
                return new EmptyAction();

            var s = scene.StateMachine.FindStateById(state);
            
            if (s == null)
                return new EmptyAction();

            return s.EnterAction;
        }
    }

}
