/*
 * Chooses the win sound for lock-it-link stack animations. A stack exactly one cell wide and one
 * cell high plays a separate small sound. Any larger stack keeps the base sound. Initialize looks
 * up the small sound node by id in the sounds scene, so it must run before GetWinSound is used.
 */
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Components.ReelsEffects;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Rectangles;
namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190AnimationStateControllerDecoratorComponent : RectAnimationStateControllerDecoratorComponent
    {
        private readonly string _winSoundSmallName;

        private SoundPlayerNode _winSoundSmall;

        public Slot190AnimationStateControllerDecoratorComponent(RectBoundleResourceManager resourceManager,
            IRectStackItemAnimationControllerFactory controllerFactory,
            IStateController<RectLockItLinkStackItem> stateController,
            IEqualityComparer<RectLockItLinkStackItem> comparer, IReelsEffect winEffect, IRectLockItLinkConfig config,
            string winSoundSmallName = "lockitlink_win_small")
            : base(resourceManager, controllerFactory, stateController, comparer, winEffect, config)
        {
            _winSoundSmallName = winSoundSmallName;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base initialization, so the sounds scene lookup happens once the base
            // component is set up.
            _winSoundSmall = MachineEnvironment.SoundsScene.FindById<AbstractNode>(_winSoundSmallName).ExtractSound();
        }

        protected override AbstractIntervalAction GetWinSound(IRectStackItemAnimationController controller)
        {
            var stack = controller.Stack.Bounds;
            // Example: a stack 2 wide and 1 high takes the base sound, and only a 1 by 1 stack
            // gets the small one.
            return stack.Height != 1 || stack.Width != 1
                ? base.GetWinSound(controller)
                : new PlaySoundAction(_winSoundSmall);
        }
    }
}
