/*
 * Flies cash icon coins for slot 377 into the bowl. FlyIconAsync makes a temporary coin control on
 * the sticky holder at the icon's reel place, moves it to the bowl, and removes it again.
 * FlyIconsAsync uses the index left in RevealIndexProgress to fly all the cash icons not revealed
 * yet at once, then plays the bowl's collect animation. The node lookups are deferred until the
 * first flight, so the slot scene must hold both nodes by then.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Features.BowlCollect;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons
{
    /// <summary>
    /// Flies the coin of a cash icon from its place on the reels into the bowl. When the reveal of the cash icons was
    /// cut short, <see cref="RevealIndexProgress"/> keeps the index of the first icon not flown yet, and
    /// <see cref="FlyIconsAsync"/> flies the rest of them.
    /// </summary>
    public class Slot377FlyingCashIconsController
    {
        private const string BowlNodeId = "bowl";
        private const int FlyDuration = 1000;
        private const int InvalidIndex = -1;

        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly Slot377IconsConfig _iconsConfig;
        private readonly Slot377BowlController _bowlController;
        private readonly Lazy<ContainerNode> _container;
        private readonly Lazy<AbstractNode> _bowl;

        /// <summary>
        /// A value of -1 means nothing is left to fly; FlyIconsAsync resets it to -1 before flying.
        /// </summary>
        public int RevealIndexProgress { get; set; } = InvalidIndex;

        public Slot377FlyingCashIconsController(
            ISlotUiControlFactory uiControlFactory,
            ISlotSceneProvider sceneProvider,
            IMultiReelEngine multiReelEngine,
            IFramePulse framePulse,
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            Slot377IconsConfig iconsConfig,
            Slot377BowlController bowlController)
        {
            _uiControlFactory = uiControlFactory;
            _multiReelEngine = multiReelEngine;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _bowlController = bowlController;
            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(Slot377Constants.StickyHolder));
            _bowl = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>(BowlNodeId));
        }

        public async Task FlyIconAsync(IconIndex cashIcon, CancellationToken token)
        {
            var coin = await _uiControlFactory.CreateAndInitializeAsync<Slot377CashIconRevelUiControl>(token).WithCancellation(token);
            // The first reel engine's symbol size is used for every icon.
            var symbolSize = _multiReelEngine.ReelEngines[0].ReelConfig.SymbolSize;

            _container.Value.AddChild(coin);
            coin.CurrentPosition = cashIcon.AsPoint();
            coin.TransformModel.Position = new Vector2D(symbolSize.X * cashIcon.Reel, symbolSize.Y * cashIcon.Line);

            try
            {
                // The bowl target is read only once, when the movement is built.
                var movement = new MoveToPosition(coin, coin.GetPositionRelativeTo(_bowl.Value))
                    .WithDuration(FlyDuration)
                    .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
                    .WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate);

                await _framePulse.StartActionAsync(movement, token).WithCancellation(token);
            }
            finally
            {
                // Removed in finally, so a cancelled or failed flight still takes the coin away.
                _container.Value.RemoveChild(coin);
            }
        }

        public async Task FlyIconsAsync(CancellationToken token)
        {
            if (RevealIndexProgress == InvalidIndex)
            {
                return;
            }

            var cashIcons = _responseProvider.Current?.ViewReels.Find(_iconsConfig.CashIconIds);
            // Example: five cash icons with RevealIndexProgress 2 leave the third, fourth and
            // fifth icons to fly.
            var leftIcons = cashIcons.IsNullOrEmpty() ? null : cashIcons.Skip(RevealIndexProgress).ToList();
            // Reset before any await, so a second call, even during these flights, flies nothing.
            RevealIndexProgress = InvalidIndex;
            if (leftIcons.IsNullOrEmpty())
            {
                return;
            }

            // All remaining coins fly in parallel; the collect animation starts only after every
            // one has landed.
            await Task.WhenAll(leftIcons.Select(icon => FlyIconAsync(icon, token)));
            await _bowlController.PlayCollectCoinAnimAsync(token, true);
        }
    }
}
