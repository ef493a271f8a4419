/*
 * Wraps the banana-fall scene nodes. The "monkeys" node is driven through state machine events
 * such as show, move, collect and hide, and SetPositionOnReel moves it over a reel. Inside it, a
 * basket text shows a value that is animated upward. Nodes are found lazily on first use. The
 * basket total lives in _currentBasketValue: ResetBasket sets it to zero and each basket animation
 * advances it, so successive animations build on one another.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.BananaFalls
{
    public class Slot321BananaFallsUiControl
    {
        private const string ContainerId = "banana_fall";
        private const string MonkeysId = "monkeys";
        private const string BasketId = "basket";
        private const string LocationsId = "locations";
        private const string LocationsPattern = "reel_{0}";

        private readonly Lazy<ControlNode> _container;
        private readonly Lazy<ControlNode> _monkeysNode;
        /// <summary>
        /// Running basket total; it is set to the target value as soon as an animation is queued,
        /// not when the animation finishes.
        /// </summary>
        private long _currentBasketValue;

        public Slot321BananaFallsUiControl(ISlotSceneProvider sceneProvider)
        {
            _container = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(ContainerId));
            _monkeysNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(MonkeysId));
        }

        public Task DefaultAsync(CancellationToken token)
        {
            return _monkeysNode.Value.PostStateMachineEventAsync("default", token).WithCancellation(token);
        }

        public Task StaticAsync(CancellationToken token)
        {
            return _monkeysNode.Value.PostStateMachineEventAsync("static", token).WithCancellation(token);
        }

        public Task MoveNextReelAsync(CancellationToken token)
        {
            return _monkeysNode.Value.PostStateMachineEventAsync("move", token).WithCancellation(token);
        }

        /// <summary>
        /// Unlike the other events, "collect" is posted without waiting for it and the token is
        /// unused, so the returned task is already completed.
        /// </summary>
        public Task CollectAsync(CancellationToken token)
        {
            _monkeysNode.Value.PostStateMachineEvent("collect");
            return Task.CompletedTask;
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _monkeysNode.Value.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }

        public Task HideAsync(CancellationToken token)
        {
            return _monkeysNode.Value.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        public void SetPositionOnReel(int index)
        {
            var locationsPath = string.Format(LocationsPattern, index);
            // The reel position is relative to the locations node, so the two are added; with
            // locations at (100, 0) and reel_2 at (50, 20), the monkeys move to (150, 20).
            var position = _container.Value.FindById<AbstractNode>(LocationsId).TransformModel.Position +
                           _container.Value.FindById<AbstractNode>(locationsPath).TransformModel.Position;

            _monkeysNode.Value.TransformModel.Position = position;
        }

        public void ResetBasket()
        {
            _currentBasketValue = 0;
            // Shows "0" in the basket text at once, with no animation.
            _monkeysNode.Value.FindById<AbstractTextRendererNode>(BasketId).TextRenderer.Text = _currentBasketValue.ToString();
        }

        public AbstractNode GetMonkeys()
        {
            return _monkeysNode.Value;
        }
        public Task StartBasketUpdateAnimationAsync(
            long addedValue,
            int initialDelay,
            int totalDelay,
            CancellationToken token)
        {
            var basket = _monkeysNode.Value.FindById<AbstractTextRendererNode>(BasketId);
            // For a current total of 100 and an addedValue of 50, the text waits initialDelay,
            // then counts from 100 to 150 over totalDelay, formatted by ToShortenedString.
            var endValue = _currentBasketValue + addedValue;
            var animation = new SeriesAction(
                new DelayAction(initialDelay),
                basket.GetFormattedAnimateTextAction(_currentBasketValue, endValue, totalDelay,
                    GetStringFormatAction));

            // Updated before the animation runs, so a following call starts from 150 even if this
            // one is still counting or gets cancelled.
            _currentBasketValue = endValue;
            return basket.StartActionAsync(animation, token);
        }

        private string GetStringFormatAction(long value)
        {
            return value.ToShortenedString();
        }
    }
}
