/*
 * Wraps one pickable item of the scatter pick game. It shows an amount in its "Value" text,
 * forwards its button's clicks through Clicked, and plays named states on its "states" node.
 */
using System;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot270.ScatterGame
{
    [NotUniquePerMoment(5)]
    [DynamicSlotResource("slot/scatter_pick/{scatter_pick}.object")]
    public class Slot270ScatterGameItemUiControl : UiControl
    {
        private AbstractTextRendererNode _valueTxt;
        private ControlNode _states;
        private AbstractButtonNode _button;

        /// <summary>
        /// Set by the controller to the reel the item sits on, and reported back when it is
        /// clicked.
        /// </summary>
        public int Index { get; set; }

        public Slot270ScatterGameItemUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _valueTxt = FindById<AbstractTextRendererNode>("Value");
            _states = _sceneObject.FindById<ControlNode>("states");
            _button = _sceneObject.FindById<AbstractButtonNode>("Button");
        }

        public void SetValue(int amount)
        {
            _valueTxt.TextRenderer.Text = amount.ToString();
        }

        /// <summary>
        /// Handlers attach straight to the inner button, so they only work after
        /// InitializeComponents has found "Button".
        /// </summary>
        public event Action Clicked
        {
            add => _button.Clicked += value;
            remove => _button.Clicked -= value;
        }

        /// <summary>
        /// The token goes both to the state event and to WithCancellation on the returned task.
        /// </summary>
        public Task SetStateAsync(string state, CancellationToken token)
        {
            return _states.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
    }
}
