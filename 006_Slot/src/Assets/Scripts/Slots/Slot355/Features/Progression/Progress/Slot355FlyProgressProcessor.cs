/*
 * Animates one icon's progress flight. It creates a glow and a fly effect through the factory and
 * parents both under the scene's fly_holder node. It sets both to the icon's coil colour state and
 * moves the fly effect onto the target over FlyDuration. Nested finally blocks destroy the fly
 * effect and then the glow however the animation ends.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot355.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Progress
{
    public class Slot355FlyProgressProcessor : ISlot237FlyProgressProcessor
    {
        private readonly ISlot355FlyProgressFactory _flyControlFactory;
        private readonly Slot355StickyIconsConfig _stickyConfig;
        private readonly Slot355IconsConfig _iconsConfig;
        private readonly Slot355ProgressiveConfig _progressiveConfig;
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly IFramePulse _pulse;

        public Slot355FlyProgressProcessor(
            ISlot355FlyProgressFactory flyControlFactory, 
            ISlotSceneProvider slotSceneProvider,
            IFramePulse pulse, 
            Slot355StickyIconsConfig stickyConfig, 
            Slot355ProgressiveConfig progressiveConfig, 
            Slot355IconsConfig iconsConfig
        )
        {
            _flyControlFactory = flyControlFactory;
            _pulse = pulse;
            _stickyConfig = stickyConfig;
            _progressiveConfig = progressiveConfig;
            _iconsConfig = iconsConfig;
            _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }
        
        public async Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token)
        {
            // The state comes from the icon's own DrawableIndex and is chosen before any effect is
            // created.
            string state = GetStateForIcon(icon);
            var glowObject = await _flyControlFactory.CreateGlowAsync(icon, token).WithCancellation(token);
            // This check sits after creation and before parenting, so a cancellation at that point
            // leaves nothing under fly_holder to remove.
            token.ThrowIfCancellationRequested();
            _flyHolder.Value.AddChild(glowObject.Node);
            // The glow's try opens only after the glow is parented, and the fly effect has its own
            // inner try, so each removal targets a node that was actually added.
            try
            {
                var flyObject = await _flyControlFactory.CreateFlyAsync(icon, token).WithCancellation(token);
                _flyHolder.Value.AddChild(flyObject.Node);
                try
                {
                    // The two state changes are instant actions started together with the flight,
                    // so both effects take their colour as the move begins.
                    AbstractIntervalAction parallelAction = new ParallelInterval(
                        new FuncIntervalAction(() => flyObject.SetState(state), true),
                        new FuncIntervalAction(() => glowObject.SetState(state), true),
                        flyObject.GetFlyAction(target, _progressiveConfig.FlyDuration)
                    );

                    await _pulse.StartActionSafeAsync(parallelAction, token).WithCancellation(token);
                }
                finally
                {
                    _flyHolder.Value.RemoveChild(flyObject.Node, ComponentRemoveMode.Destroy);
                }
            }
            finally
            {
                _flyHolder.Value.RemoveChild(glowObject.Node, ComponentRemoveMode.Destroy);
            }
        }

        /// <summary>
        /// Either blue icon id maps to BlueCoilState; any other drawable index gets
        /// YellowCoilState.
        /// </summary>
        private string GetStateForIcon(IconIndex icon)
        {
            bool isBlue = icon.DrawableIndex == _iconsConfig.BlueIcon || icon.DrawableIndex == _iconsConfig.BlueIconWithoutLanding;

            return isBlue ? _stickyConfig.BlueCoilState : _stickyConfig.YellowCoilState;
        }
    }
}
