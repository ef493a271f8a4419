/*
 * A scene control for one sticky icon, used both as a sticky icon and as a movable flying icon. It
 * looks up its value nodes and price texts once during initialisation. Setters then drive those
 * nodes through state-machine events or write text directly.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot264.StickyIcons
{
    [NotUniquePerMoment(46)]
    [DynamicSlotResource("slot/sticky_icons/{sticky_icons}.object")]
    internal class Slot264StickyIconUiControl : UiControl, IMovableIcon
    {
        private AbstractNode _iconValueObject;

        private AbstractNode _iconUpperValueObject;

        private AbstractNode _iconLowerValueObject;

        private IReadOnlyList<AbstractTextRendererNode> _priceTextList;

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        /// <summary>
        /// Fetches the "default" animation from the scene object on every read.
        /// </summary>
        [NotNull] public AbstractIntervalAction IdleAnimation => _sceneObject.GetAnimation("default");

        public Slot264StickyIconUiControl([NotNull] AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // These lookups must run before any setter, since the setters use the fields they
            // fill.
            _iconValueObject = _sceneObject.FindById<AbstractNode>("value");
            _iconUpperValueObject = _sceneObject.FindById<AbstractNode>("value_0");
            _iconLowerValueObject = _sceneObject.FindById<AbstractNode>("value_1");
            // Every node with the id "text" is collected, so one price call updates all of them.
            _priceTextList = FindAllById<AbstractTextRendererNode>("text");
        }

        public void SetState(string state) => _sceneObject.PostStateMachineEvent(state);
        
        public void SetIconValue(string value) => _iconValueObject.PostStateMachineEvent(value);

        public void SetIconUpperValue(string value) => _iconUpperValueObject.PostStateMachineEvent(value);

        public void SetIconLowerValue(string value) => _iconLowerValueObject.PostStateMachineEvent(value);

        public void SetPrice(double price)
        {
            // Each price text gets the same shortened form of the price.
            _priceTextList.ForEach(i => i.TextRenderer.Text = price.ToShortenedStringEx());
        }
    }
}
