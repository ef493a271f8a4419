/*
 * Flies a particle from a reel icon into the footer's win holder during free spins. The particle
 * is created through the UI factory, parented to the win holder and placed over the icon's middle.
 * It is then shown, moved, shown as a win and hidden, in that order. It is removed from the win
 * holder whether the animations finish, fail or are cancelled. Icon positions come from the first
 * reel engine configured for the free-spin slot mode.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot336.Configs;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly
{
    public class Slot336FlyObjectIconProcessor
    {
        private const int FlyDuration = 150;

        private readonly IFramePulse _framePulse;

        private readonly FooterComponent _footerComponent;

        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly Lazy<ContainerNode> _flyHolderLazy;

        private readonly IMultiReelEngine _reelEngines;

        public Slot336FlyObjectIconProcessor(IFramePulse framePulse, ISlotSceneProvider sceneProvider,
            FooterComponent footerComponent,
            Slot336SwitcherConfig switcherConfig, IMultiReelEngine reelEngines,
            ISlotUiControlFactory slotUiControlFactory)
        {
            _framePulse = framePulse;
            _footerComponent = footerComponent;
            _switcherConfig = switcherConfig;
            _reelEngines = reelEngines;
            _slotUiControlFactory = slotUiControlFactory;
            _flyHolderLazy = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task FlyFromIconAsync(Point position, CancellationToken token)
        {
            ControlNode targetHolder = _footerComponent.Footer.SlotFooter.WinHolder;
            var particle =
                await _slotUiControlFactory.CreateAndInitializeAsync<Slot326FlyUiControl>(token);
            targetHolder.AddChild(particle);
            try
            {
                // The icon position is relative to fly_holder, so it is added to that node's world
                // position and then turned into a position local to the particle's parent.
                Vector2D pos = GetReelEngine().GetIconMiddlePosition(position);
                Vector2D a = _flyHolderLazy.Value.TransformModel.WorldTransform.Position;
                particle.TransformModel.Position = particle.GetPositionRelativeToWorldPosition(a + pos);
                await PerformAnimations(particle, token);
            }
            finally
            {
                targetHolder.RemoveChild(particle, ComponentRemoveMode.CallOnRemoved);
            }
        }

        public async Task PerformAnimations(Slot326FlyUiControl control, CancellationToken token)
        {
            await control.ShowAsync(token);
            await FlyParticleAsync(control, token);
            await control.ShowWinAsync(token);
            control.Hide();
        }

        private async Task FlyParticleAsync(Slot326FlyUiControl control, CancellationToken token)
        {
            // Yielding first makes the rest run as a continuation. A cancellation requested
            // meanwhile then stops the flight before anything moves.
            await Task.Yield();
            token.ThrowIfCancellationRequested();

            var destination = _footerComponent.Footer.SlotFooter?.WinHolder;

            if (destination == null || control == null)
            {
                // A missing win holder or control is reported as cancellation, so callers handle
                // it the same way as a cancelled token.
                throw new System.OperationCanceledException();
            }

            var moveAction = control.GetMoveAction(destination, FlyDuration);
            await _framePulse.StartActionAsync(moveAction, token).WithCancellation(token);
        }

        private IReelEngine GetReelEngine()
        {
            var freeSpinsIndex = _switcherConfig.FreeSpinSlotMode;
            // Maps the free-spin mode to its list of engine indexes and uses the first; an empty
            // list makes First throw.
            var engineIndex = _switcherConfig.SlotModeEngineIndexes[freeSpinsIndex].First();
            return _reelEngines.ReelEngines[engineIndex];
        }
    }
}
