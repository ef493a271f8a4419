/*
 * Base for slot 80 animation code that plays a video clip in the game scene and runs actions as
 * awaitable tasks. The constructor keeps the load context and its game scene. Initialize then
 * takes the reel engine, icon model and drawable index from the machine environment, so it must
 * run before derived code uses them. ShowVideoActions loads the video scene on first use and
 * builds a play, wait, reset sequence. StartActionAsync runs an action on the scene's frame pulse
 * until its Done event, and Dispose stops the running activator and removes the video scene.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using ReelsEngine;
using ReelsEngine.Components;
using TelmeRia.Core;
using TelmeRia.Shared;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot80
{
    internal class Slot80AnimationBase
    {
        protected readonly LoadContext Context;
        protected readonly ContainerNode GameScene;
        protected ReelEngine ReelEngine;
        protected IIconModel IconModel;
        protected Index DrawableIndex;
        /// <summary>
        /// The activator of the action StartActionAsync started last; it is set to null when that
        /// action is done.
        /// </summary>
        private ActionActivator _actionActivator;
        /// <summary>
        /// Null until the first ShowVideoActions and after UnLoadVideoScene; while it is set, later
        /// loads are skipped.
        /// </summary>
        private AbstractNode _videoScene;

        protected Slot80AnimationBase(LoadContext context)
        {
            Context = context;
            GameScene = context.GameScene;
        }

        public virtual void Initialize(MachineEnvironment machineEnvironment)
        {
            ReelEngine = machineEnvironment.ReelEngine;
            IconModel = machineEnvironment.IconModel;
            DrawableIndex = ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
        }
        
        /// <summary>
        /// The wait between the two events is the duration of the play state's enter action, read
        /// when the plan is built, so default is posted after the clip has played.
        /// </summary>
        protected AbstractIntervalAction ShowVideoActions(string scenePath, string videoId)
        {
            LoadVideoScene(scenePath);
            var video = _videoScene.FindById<ControlNode>(videoId);
            
            // A missing video id gives a zero-length action, so callers can still put the result
            // in a sequence.
            if (video is null)
                return new EmptyIntervalAction(0);
            
            return new SequenceInterval( new FuncIntervalAction(() => video.PostStateMachineEvent("play"), true),
                new EmptyIntervalAction(video.StateMachine.FindStateById("play").EnterAction.DurationInMilliseconds),
                new FuncIntervalAction(() => video.PostStateMachineEvent("default"), true)
            );
        }
        
        private void LoadVideoScene(string scenePath)
        {
            // The scene loads once: a later call with another scenePath still reuses the first
            // scene.
            if (_videoScene is not null)
                return;
            
            _videoScene = Context.ResourceFactory.Load<AbstractNode>(scenePath);
            GameScene.AddChild(_videoScene);
            CorrectVideoSize(_videoScene);
            CorrectVideoPosition(_videoScene);
        }
        
        public void UnLoadVideoScene()
        {
            if (_videoScene is null)
                return;
            
            GameScene.RemoveChild(_videoScene, ComponentRemoveMode.RemoveAndDispose);
            _videoScene = null;
        }
        
        protected virtual void CorrectVideoSize(AbstractNode videoScene) 
        {
            // The game scene's scale is copied only on 4:3 screens; elsewhere the video keeps its
            // own scale.
            if (Utils.Is4X3)
                videoScene.TransformModel.Scale = Context.Scene.TransformModel.Scale;
        }

        protected virtual void CorrectVideoPosition(AbstractNode videoScene)
        {
            Utils.CenterSceneFullPosition(videoScene);
        }
        
        protected FuncIntervalAction GetHoldSpinButtonAction()
        {
            return new FuncIntervalAction(() => { Context.EventAggregator.SendMessageAsync<PopupIsOpened>(); }, true);
        }
        
        protected Task StartActionAsync(AbstractAction abstractAction)
        {
            // The task is only ever completed with a result, when Done fires; if the action never
            // ends, the task stays pending.
            var taskSource = new TaskCompletionSource<Unit>();
            _actionActivator = new ActionActivator(GameScene.GetFramePulse(), abstractAction);
            // Subscribed before Start, so the handler is in place however soon Done fires.
            abstractAction.Done += AbstractActionOnDone;
            _actionActivator.Start();
            
            return taskSource.Task;

            void AbstractActionOnDone()
            {
                _actionActivator.Stop();
                _actionActivator = null;
                // Unsubscribing keeps a later Done of the same action from running this handler
                // again.
                abstractAction.Done -= AbstractActionOnDone;
                taskSource.TrySetResult(Unit.Nothing);
            }
        }

        public void Dispose()
        {
            // Only the last started activator is stopped; its task is not completed here.
            _actionActivator?.Stop();
            UnLoadVideoScene();
        }
    }
}
