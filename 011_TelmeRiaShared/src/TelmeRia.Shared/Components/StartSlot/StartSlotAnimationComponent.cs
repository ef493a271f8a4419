/*
 * Plays an opening animation once the slot starts, unless the game resumes into a bonus, scatter,
 * free spins or re-spins. StartSlotAnimationV3 wraps the resource scene and posts a state event to
 * it. The component subscribes to SlotStarted in Load. On start it creates the control through the
 * UI factory, adds it to the game scene and then shows it. Showing brackets the animation with
 * popup-opened and popup-closed messages and turns the touch area off while it runs. Subclasses
 * can override creation, showing, playing and the enable check.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Serializers;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.StartSlot
{
    [SlotResource("slot/popups/start-slot/scene.object")]
    public class StartSlotAnimationV3 : UiControl
    {
        public StartSlotAnimationV3(AbstractNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// The returned task comes from posting the state event, by default "anim".
        /// </summary>
        public Task PlayAsync(string state = "anim",CancellationToken token = default(CancellationToken))
        {
            return _sceneObject.PostStateMachineEventAsync(state, token);
        }
    }

    public class StartSlotAnimationV3Component : SlotComponent
    {
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly string _animStateName;
        private ISlotGame _graphicsSlotGame;

        protected ContainerNode GameScene;
        protected StartSlotAnimationV3 Animation;

        public StartSlotAnimationV3Component(ITouchAreaProvider touchAreaProvider,string animStateName = "anim")
        {
            _touchAreaProvider = touchAreaProvider;
            _animStateName = animStateName;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            GameScene = context.GameScene;
            _graphicsSlotGame = context.GraphicsSlotGame;
            // Attached in Load and detached in Unsubscribe.
            _graphicsSlotGame.SlotStarted += OnSlotStarted;

        }

        /// <summary>
        /// As an async void handler, only OperationCanceledException is swallowed here. Any other
        /// failure in creating or showing is not caught.
        /// </summary>
        public async void OnSlotStarted()
        {
            if (IsEnable())
            {
                try
                {
                    await CreateAnimationAsync();

                    await ShowAnimationAsync();
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public override void Unsubscribe()
        {
            _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            base.Unsubscribe();
        }

        protected virtual async Task CreateAnimationAsync()
        {
            Animation = (StartSlotAnimationV3)await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<StartSlotAnimationV3>();
            GameScene.AddChild(Animation);
        }

        protected virtual async Task ShowAnimationAsync()
        {
            // Neither message is awaited. The touch area stays inactive until the animation task
            // completes.
            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>();
            _touchAreaProvider.TouchArea.Active = false;
            // No token is passed in, so cancellation can only come from inside the animation.
            await PlayAnimationAsync(CancellationToken.None);
            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>();
            _touchAreaProvider.TouchArea.Active = true;
        }

        protected virtual Task PlayAnimationAsync(CancellationToken token)
        {
            return Animation.PlayAsync(_animStateName, token);
        }

        public override void Dispose()
        {
            // Animation is null if the slot never started or the check failed, and the
            // null-conditional skips it.
            Animation?.RemoveFromParentAndDispose();
            base.Dispose();
        }

        protected virtual bool IsEnable()
        {
            // If FreeSpins is null, the lifted comparison with 0 is false, so the animation does
            // not play.
            return !StartGameResponse.IsBonus && !StartGameResponse.IsScatter && StartGameResponse.FreeSpins?.Count == 0 && StartGameResponse.ReSpinCount == 0;
        }
    }
}
