/*
 * Adds a praise animation to the game scene and plays it each time a show-praise event arrives.
 * The scene is taken in Load and the animation is created from it in Initialize, so Load must run
 * first. The event is released only after the animation has played.
 */
using System;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.Praise
{
    /// <summary>
    /// Лайк
    /// </summary>
    public class PraiseComponent : ListenerSlotComponent,
        IListener<PraiseEvents.ShowPraiseEvent>
    {
        private ContainerNode _gameScene;

        /// <summary>
        /// Анимация лайка
        /// </summary>
        protected PraiseAnimation Animation;

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _gameScene = context.GameScene;
        }

        public override void Initialize()
        {
            base.Initialize();
            CreateAnimation();
        }

        protected virtual void CreateAnimation()
        {
            Animation = MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<PraiseAnimation>();
            _gameScene.AddChild(Animation);
        }

        /// <summary>
        /// Because the method is async void, the sender gets no task back; the message is released
        /// once playing completes.
        /// </summary>
        public async void Handle(PraiseEvents.ShowPraiseEvent message)
        {
            await Animation.PlayAsync();
            message.Release();
        }

        public override void Dispose()
        {
            // The null-conditional covers Dispose running before Initialize has created the
            // animation.
            Animation?.RemoveFromParentAndDispose();
            base.Dispose();
        }

    }

    public class PraiseEvents
    {
        /// <summary>
        /// Показ лайка
        /// </summary>
        public class ShowPraiseEvent : AwaitEvent
        {
        }
    }
}
