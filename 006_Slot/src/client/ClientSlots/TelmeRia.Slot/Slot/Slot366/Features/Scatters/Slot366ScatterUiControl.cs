/*
 * Scene control for one sticky cash icon. It shows a price label, a color, a state label and an
 * optional multiplier badge by posting state-machine events to nodes found in its scene object.
 * InitializeComponents must locate those nodes, and Configure must assign Model, before any setter
 * or action is used, because every setter writes into Model. The action builders pair a scene
 * animation with a callback that updates the price, color or multiplier, so the label changes
 * while the animation plays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.Animations;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    [DynamicSlotResource("slot/sticky_icons/scene.object"), NotUniquePerMoment(50)]
    public class Slot366ScatterUiControl : UiControl, IMovableIcon
    {
        private ControlNode _sceneNode;
        private ControlNode _labelNode;
        private ControlNode _multipliedNode;
        private BitmapTextNode _multipliedTextNode;
        
        IReadOnlyList<ControlNode> _colorNodes;
        IReadOnlyList<BitmapTextNode> _priceTextNodes;

        const string ValueTextId = "coin_txt";
        const string LabelStateMachineId = "label";
        const string MultipliedStateMachineId = "multiplied";

        public int IconPosition { get; set; }

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }
        
        public Slot366ScatterValueDataModel Model { get; private set; }

        public Slot366ScatterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _sceneNode = _sceneObject as ControlNode;
            _labelNode = _sceneObject.FindById<ControlNode>(LabelStateMachineId);
            _multipliedNode = _sceneObject.FindById<ControlNode>(MultipliedStateMachineId);
            _multipliedTextNode = _multipliedNode.FindByType<BitmapTextNode>().First();
            _priceTextNodes = _sceneObject.FindAllById<BitmapTextNode>(ValueTextId);
            // Every ControlNode found by type receives the color event, not only a dedicated color
            // node.
            _colorNodes = _sceneObject.FindByType<ControlNode>();
        }

        public void Configure(Slot366ScatterValueDataModel model)
        {
            Model = model;

            // The state string, such as "coin" or a jackpot key, is passed straight through as the
            // label's state-machine event.
            _labelNode.PostStateMachineEvent(model.State);
            SetPrice(model.Price);
            SetColor(model.Color);
            // Passes false so a configured multiplier shows its static badge immediately, without
            // the show animation.
            SetMultiplier(model.Multiplier, false);
        }

        public void SetPrice(long price)
        {
            Model.Price = price;

            _priceTextNodes.ForEach(node =>
            {
                // Every node with the coin_txt id gets the same shortened text.
                node.TextRenderer.Text = price.ToShortenedStringDefaultSlotValues();
            });
        }

        public void SetColor(string color)
        {
            Model.Color = color;

            _colorNodes.ForEach(node =>
            {
                node.PostStateMachineEvent(color);
            });
        }

        public void SetMultiplier(int multiplier, bool isAnimated)
        {
            Model.Multiplier = multiplier;

            // A multiplier of 1 updates Model only and leaves the badge text and state exactly as
            // they were.
            if (multiplier == 1)
            {
                return;
                
            }
			
            // A multiplier of 3 renders as "X3".
            _multipliedTextNode.TextRenderer.Text = string.Format($"X{multiplier}");
            
            // The animated path leaves the badge state to GetMultiplierAnimation.
            if (!isAnimated)
            {
                _multipliedNode.PostStateMachineEvent("static");
            }
        }
        
        public AbstractIntervalAction GetMultiplierAnimation()
        {
            var isMultiplied = Model.Multiplier > 1;
            // The event is "show_1" when the multiplier is above 1, otherwise "show_0".
            var animation = $"{"show"}_{(isMultiplied ? 1 : 0)}";
            return _multipliedNode.PostStateMachineEventAndWait(animation);
        }

        public void Idle()
        {
            _sceneNode.PostStateMachineEvent("idle");
        }
        
        public void Win()
        {
            _sceneNode.PostStateMachineEvent("win");
        }

        public void Hide()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
        
        public Task CollectAsync(System.Threading.CancellationToken token)
        {
            // Cancelling the token ends the returned task, whether or not the collect pulse has
            // finished.
            return _sceneNode.PostStateMachineEventAsync("pulse_collect", token).WithCancellation(token);
        }
        
        public Task CollectEndAsync(System.Threading.CancellationToken token)
        {
            // The event is posted and the task completes at once, without waiting for the
            // animation.
            _sceneNode.PostStateMachineEvent("pulse_rs");
            return Task.CompletedTask;
        }

        public AbstractIntervalAction GetAnimation(string animation) => _sceneNode.GetAnimation(animation);

        public AbstractIntervalAction SetAddPriceAction(long price)
        {
            // The new price is read from Model when the callback runs, so several queued additions
            // accumulate.
            return new ParallelInterval(
                _sceneNode.GetAnimation("collect"),
                new FuncIntervalAction(() => SetPrice(Model.Price + price), true)
            );
        }

        public AbstractIntervalAction SetTransformAction()
        {
            // Yellow matches the collected color that the data provider assigns on start or
            // recovery.
            return new ParallelInterval(
                _sceneNode.GetAnimation("transform"),
                new FuncIntervalAction(() => SetColor("yellow"), true)
            );
        }

        public AbstractIntervalAction SetMultiplierAction(int multiplier)
        {
            // GetMultiplierAnimation is evaluated here, so it reflects the multiplier from before
            // this change. Going from 1 to 2 plays "show_0", and only afterwards does the new
            // value get set with animation.
            return new ParallelInterval(
                _sceneNode.GetAnimation("split"),
                new SeriesAction(GetMultiplierAnimation(), new FuncIntervalAction(() => SetMultiplier(multiplier, true), true))
            );
        }
    }
}
