/*
 * Plays the re-spin win animations, which are scene nodes found by id and the good-fortune UI
 * control. Node lookups are deferred with Lazy, so the slot scene must be loaded before the first
 * call and not before. The coins node is taken out of its scene parent on first use and placed
 * under the footer's win holder at the same on-screen position. Each Show method picks a named
 * animation from its node, with the multiplier built into the name, and runs it on the frame
 * pulse.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.ReSpins.Ui;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    internal class Slot317ReSpinsWinAnimationController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlotUiControlFactory _uiControlFactory;
        /// <summary>
        /// The holder is looked up once, on first use, and reused by every later call.
        /// </summary>
        private readonly Lazy<ContainerNode> _holder;
        private readonly Lazy<AbstractNode> _multiplierWinAnimation;
        private readonly Lazy<AbstractNode> _coinsMultiplierAnimation;
        private const string WinAnimationHolder = "good_fortune_holder";
        private const string MultiplierWinAnimationName = "bonus_multi";
        private const string CoinsMultiplierAnimationName = "coins_win";

        public Slot317ReSpinsWinAnimationController(IFramePulse framePulse, ISpinStopFooter footer,
            ISlotSceneProvider sceneProvider, ISlotUiControlFactory uiControlFactory)
        {
            _framePulse = framePulse;
            _footer = footer;
            _sceneProvider = sceneProvider;
            _uiControlFactory = uiControlFactory;
            _holder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(WinAnimationHolder));
            _multiplierWinAnimation = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>(MultiplierWinAnimationName));
            // Because this is Lazy, the coins node is moved to the footer only once, on first
            // access.
            _coinsMultiplierAnimation = new Lazy<AbstractNode>(GetCoinsAnimationAndMoveToFooter);
        }

        private AbstractNode GetCoinsAnimationAndMoveToFooter()
        {
            var coinsAnimation = _sceneProvider.SlotScene.FindById<AbstractNode>(CoinsMultiplierAnimationName);
            // The world position is read before the node is detached, because after moving it the
            // local position would refer to the old parent.
            var position = coinsAnimation.TransformModel.WorldTransform.Position;
            (coinsAnimation.Parent as ContainerNode)?.RemoveChild(coinsAnimation);
            _footer.SlotFooter.WinHolder.AddChild(coinsAnimation);
            coinsAnimation.TransformModel.Position = _footer.SlotFooter.WinHolder.CalculateWorldToLocal(position);
            return coinsAnimation;
        }

        public async Task ShowWinAnimationAsync(CancellationToken token)
        {
            var ui = await _uiControlFactory.CreateAndInitializeAsync<Slot317WinAnimationUiControl>(token);
            _holder.Value.AddChild(ui);
            try
            {
                await ui.ShowAsync(token);
            }
            finally
            {
                // Runs even if showing fails or is cancelled. It removes every child of the
                // holder, not only the control added above.
                _holder.Value.RemoveAllChildren();
            }
        }

        public Task ShowMultiplierWinAnimationAsync(int multiplier, CancellationToken token)
        {
            // The animation name is built from the multiplier; for example, a multiplier of 3
            // selects "anim_x3" on the bonus_multi node.
            var action = _multiplierWinAnimation.Value.GetAnimation($"anim_x{multiplier}");
            return _framePulse.StartActionAsync(action, token);
        }

        public Task ShowCoinsMultiplierAnimationAsync(int multiplier, CancellationToken token)
        {
            // For example, a multiplier of 2 selects "x2_coins" on the coins node that was moved
            // to the footer.
            var action = _coinsMultiplierAnimation.Value.GetAnimation($"x{multiplier}_coins");
            return _framePulse.StartActionAsync(action, token);
        }

        public Task ShowMultiplierAnimationAsync(int multiplier, CancellationToken token)
        {
            // Uses the same bonus_multi node as ShowMultiplierWinAnimationAsync, but a different
            // name; for example, 3 selects "x3".
            var action = _multiplierWinAnimation.Value.GetAnimation($"x{multiplier}");
            return _framePulse.StartActionAsync(action, token);
        }

        public Task ShowCoinsAnimationAsync(CancellationToken token)
        {
            var action = _coinsMultiplierAnimation.Value.GetAnimation("coins");
            return _framePulse.StartActionAsync(action, token);
        }
    }
}
