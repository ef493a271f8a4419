/*
 * Plays one slot side's win, multiplier and coin animations, finding scene nodes by ids built from
 * the side name. The general win animation is created on each call and placed in a per-side
 * holder. Multiplier and coin animations are actions on scene nodes, run through the frame pulse.
 * The coins node is moved into the footer's win holder on first use, so later coin animations play
 * there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.ReSpins.Ui;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win
{
    public class Slot356ReSpinsWinAnimationController : ISlot356ReSpinsWinAnimationController
    {
        private readonly string _slotSide;
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlotUiControlFactory _uiControlFactory;

        private readonly Lazy<ContainerNode> _holder;
        private readonly Lazy<AbstractNode> _multiplierWinAnimation;
        private readonly Lazy<AbstractNode> _coinsMultiplierAnimation;

        private const string WinAnimationHolderPattern = "good_fortune_holder_{0}";
        private const string MultiplierWinAnimationNamePattern = "bonus_multi_{0}";
        private const string CoinsMultiplierAnimationNamePattern = "coins_win_{0}";

        public string SlotSide => _slotSide;

        /// <summary>
        /// With side "left" these give "good_fortune_holder_left", "bonus_multi_left" and
        /// "coins_win_left".
        /// </summary>
        private string _winAnimationHolder => string.Format(WinAnimationHolderPattern, _slotSide);
        private string _multiplierWinAnimationName => string.Format(MultiplierWinAnimationNamePattern, _slotSide);
        private string _coinsMultiplierAnimationNamePattern => string.Format(CoinsMultiplierAnimationNamePattern, _slotSide);
        
        
        public Slot356ReSpinsWinAnimationController(string slotSide, 
                                                 IFramePulse framePulse, 
                                                 ISpinStopFooter footer,
                                                 ISlotSceneProvider sceneProvider, 
                                                 ISlotUiControlFactory uiControlFactory)
        {
            _slotSide = slotSide;
            _framePulse = framePulse;
            _footer = footer;
            _sceneProvider = sceneProvider;
            _uiControlFactory = uiControlFactory;

            _holder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(_winAnimationHolder));
            _multiplierWinAnimation = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>(_multiplierWinAnimationName));
            // Resolving this Lazy runs the move into the footer once; direct calls to the public
            // method run it again.
            _coinsMultiplierAnimation = new Lazy<AbstractNode>(GetCoinsAnimationAndMoveToFooter);
        }

        public AbstractNode GetCoinsAnimationAndMoveToFooter()
        {
            var node = _sceneProvider.SlotScene.FindById<AbstractNode>(_coinsMultiplierAnimationNamePattern);
            // The world position is read before detaching so the node can be placed at the same
            // screen spot under its new parent.
            Vector2D pos = node.TransformModel.WorldTransform.Position;
            (node.Parent as ContainerNode)?.RemoveChild(node);
            _footer.SlotFooter.WinHolder.AddChild(node);
            // The conversion comes after adding to the win holder so that the local position is
            // relative to that holder.
            node.TransformModel.Position = _footer.SlotFooter.WinHolder.CalculateWorldToLocal(pos);
            return node;
        }
        
        public async Task ShowWinAnimationAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var winAnimation = await _uiControlFactory.CreateAndInitializeAsync<Slot317WinAnimationUiControl>(token).WithCancellation(token);
            // Added before the try so the finally clears the holder even if showing the animation
            // is cancelled or fails.
            _holder.Value.AddChild(winAnimation);
            try
            {
                token.ThrowIfCancellationRequested();

                await winAnimation.ShowAsync(token).WithCancellation(token);
            }
            finally
            {
                // Clears every child of the holder, not just this animation.
                _holder.Value.RemoveAllChildren();
            }
        }

        public Task ShowMultiplierWinAnimationAsync(int multiplier, CancellationToken token)
        {
            // Multiplier 3 selects "anim_x3" here; the coin-multiplier and plain multiplier
            // methods below would use "x3_coins" and "x3".
            var action = _multiplierWinAnimation.Value.GetAnimation($"anim_x{multiplier}");
            return _framePulse.StartActionAsync(action, token).WithCancellation(token);
        }

        public Task ShowCoinsMultiplierAnimationAsync(int multiplier, CancellationToken token)
        {
            var action = _coinsMultiplierAnimation.Value.GetAnimation($"x{multiplier}_coins");
            return _framePulse.StartActionAsync(action, token).WithCancellation(token);
        }

        public Task ShowMultiplierAnimationAsync(int multiplier, CancellationToken token)
        {
            var action = _multiplierWinAnimation.Value.GetAnimation($"x{multiplier}");
            return _framePulse.StartActionAsync(action, token);
        }

        public Task ShowCoinsAnimationAsync(CancellationToken token)
        {
            // The plain coin animation has a fixed name with no multiplier in it.
            var action = _coinsMultiplierAnimation.Value.GetAnimation("coins");
            return _framePulse.StartActionAsync(action, token).WithCancellation(token);
        }
    }
}
