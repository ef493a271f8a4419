/*
 * The shared base for vault purchase tooltips. It finds the coin, price, coin amount and unlock
 * button nodes, and records the start positions of the coin and its text. Subclasses pass their
 * own show and hide state names. Each show posts the show state and waits 5000 units of
 * GameTimer.Wait. It then hides only if the tooltip was not disposed and no newer show has run
 * since.
 */
using System.Diagnostics.CodeAnalysis;
using ZALVETIA.Common.UserInterface.Tooltips.Abstract;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Events.Vault2;
using Slots.Common.Payments;

#pragma warning disable 4014

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.Vault2
{
    public class Vault2PurchaseTooltip : PromotionTooltipBase
    {
        protected readonly AbstractNode _coin;
        protected readonly AbstractTextRendererNode _coinsText;
        protected AbstractTextRendererNode _price;
        /// <summary>
        /// Positions are copied as new vectors at construction, before any animation moves the
        /// nodes.
        /// </summary>
        protected readonly Vector2D _coinInitialPos;
        protected readonly Vector2D _textInitialPos;
        protected readonly string _showStateName;
        protected readonly string _hideStateName;
        protected readonly AbstractButtonNode _button;
        /// <summary>
        /// Subclasses set this when the button is pressed. OnHide clears it, so it covers one
        /// showing at a time.
        /// </summary>
        protected bool _pressed;
        /// <summary>
        /// Each show takes the next number. A delayed hide compares against it, so only the latest
        /// show's timer can close the tooltip.
        /// </summary>
        private int _showVersion;

        public Vault2PurchaseTooltip(ZALVETIA.Common.Model.Tooltip.PromotionTooltipType tooltipType, IEventAggregator eventAggregator, ControlNode sceneObject, ContainerNode parentScene, string showStateName, string hideStateName)
            : base(tooltipType, eventAggregator, sceneObject, parentScene)
        {
            _showStateName = showStateName;
            _hideStateName = hideStateName;

            _coin = ControlNode.FindById<AbstractNode>("Coin");
            _price = ControlNode.FindById<AbstractTextRendererNode>("UnlockTxt");
            _coinsText = ControlNode.FindById<AbstractTextRendererNode>("CoinsAmountTxt");
            _button = ControlNode.FindById<AbstractButtonNode>("UnlockBtn");
            _coinInitialPos = new Vector2D(_coin.TransformModel.Position.X, _coin.TransformModel.Position.Y);
            _textInitialPos = new Vector2D(_coinsText.TransformModel.Position.X, _coinsText.TransformModel.Position.Y);
        }

        public override async void Show()
        {
            // The base show runs first, then the counter moves. A quick second show therefore
            // makes the first show's wait end without hiding.
            base.Show();
            var showVersion = ++_showVersion;

            ControlNode.PostStateMachineEvent(_showStateName);

            await GameTimer.Wait(5000);

            // A disposed tooltip or a newer show ends this wait silently.
            if (IsDisposed || showVersion != _showVersion)
            {
                return;
            }

            Hide();
        }

        protected override void OnHide()
        {
            // Resetting _pressed here lets the next showing start unpressed. This override does
            // not call the base OnHide.
            _pressed = false;
            ControlNode.PostStateMachineEvent(_hideStateName);
        }
    }
}
