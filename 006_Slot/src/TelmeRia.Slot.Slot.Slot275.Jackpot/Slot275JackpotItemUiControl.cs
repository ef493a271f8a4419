/*
 * UI control for one jackpot win popup, loaded from a resource path that takes the jackpot id.
 * InitializeComponents looks up the win text and the back button. Callers then set the amount,
 * show the popup and hide it asynchronously. BackButtonClicked passes subscriptions through to the
 * button's Clicked event.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    [DynamicSlotResource("slot/popups/jackpot/jackpot{id}.object")]
    public class Slot275JackpotItemUiControl : UiControl
    {
        AbstractTextRendererNode _value;
        AbstractButtonNode _button;

        /// <summary>
        /// Subscribing before InitializeComponents has run fails, because _button is still null.
        /// </summary>
        public event Action BackButtonClicked
        {
            add { _button.Clicked += value; }
            remove { _button.Clicked -= value; }
        }

        public Slot275JackpotItemUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _value = _sceneObject.FindById<AbstractTextRendererNode>("totalwin_text");
            _button = _sceneObject.FindById<AbstractButtonNode>("back_button");
        }

        public void SetValue(long amount)
        {
            _value.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void Show()
        {
            _sceneObject.PostStateMachineEvent("show");
        }

        public Task HideAsync()
        {
            return _sceneObject.PostStateMachineEventAsync("hide");
        }

        /// <summary>
        /// Returns the interval action for a named state, so callers can sequence it with other
        /// actions.
        /// </summary>
        public AbstractIntervalAction GetState(string state)
        {
            return _sceneObject.GetStateMachineAction(state);
        }
    }
}
