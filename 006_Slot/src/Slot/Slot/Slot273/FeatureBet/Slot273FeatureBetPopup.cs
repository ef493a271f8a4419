/*
 * Popup that shows feature bet values on buttons named item0, item1 and so on in its scene object.
 * Pressing a button raises Selected with that button's index, plays the button's "anim" state,
 * then hides and closes the popup. SetFeatureBetValues builds the button lists and must run before
 * SetSelectedValue or any press.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot273.FeatureBet
{
    [SlotResource("slot/popups/feature_bet/scene.object")]
    public class Slot273FeatureBetPopup : PopupV3Layout<Monosyne.Unit>
    {
        protected List<ButtonNode> _buttonNodes;
        protected List<FeatureBetButton> _buttons;

        public event Action<int> Selected;

        public Slot273FeatureBetPopup(ControlNode node) : base(node)
        {
        }

        public void SetFeatureBetValues(IList<long> betValues)
        {
            // Posts the show state before the buttons are filled in.
            _sceneObject.PostStateMachineEvent(ContentViewBase.StateEnum.show.ToString());

            _buttons = new List<FeatureBetButton>();
            _buttonNodes = new List<ButtonNode>();
            for (int i = 0; i < betValues.Count; ++i)
            {
                var buttonId = $"item{i}";
                var node = _sceneObject.FindById<ButtonNode>(buttonId);
                
                // Values with no matching item node are skipped, so the lists can be shorter than
                // betValues; a value keeps its position as the button id.
                if (node == null)
                    continue;

                var button = new FeatureBetButton(i, node, node.FindByType<AbstractTextRendererNode>());
                button.SetValue(betValues[i]);
                button.Selected += OnBetButtonPressed;
                _buttons.Add(button);
                _buttonNodes.Add(node);
            }
        }
        public virtual void SetSelectedValue(int id)
        {
            // Exactly the button whose index equals id gets "enable"; all others get "disable".
            for (int i = 0; i < _buttonNodes.Count; i++)
            {
                _buttonNodes[i].PostStateMachineEvent(i == id ? "enable" : "disable");
            }
        }
        protected async void OnBetButtonPressed(int id)
        {
            try
            {
                // Handlers are removed before anything else, so a second press during the
                // animation cannot raise Selected again.
                RemoveClickHandlers();
                // Listeners hear the choice before the animation, hide and close run.
                Selected?.Invoke(id);
                await SelectButtonAsync(id);
                await _sceneObject.PostStateMachineEventAsync(ContentViewBase.StateEnum.hide.ToString(), _cancelationToken);
                Close();
            }

            catch (OperationCanceledException) { }
        }

        protected virtual System.Threading.Tasks.Task SelectButtonAsync(int id)
        {
            return _buttonNodes[id].PostStateMachineEventAsync("anim", _cancelationToken);
        }

        private void RemoveClickHandlers()
        {
            // The null check covers a popup deinitialized before SetFeatureBetValues ever ran.
            if (_buttons != null)
            {
                foreach (FeatureBetButton button in _buttons)
                    button.Selected -= OnBetButtonPressed;
            }
        }

        protected override void OnDeinitialize()
        {
            RemoveClickHandlers();
            base.OnDeinitialize();
        }
    }
}
