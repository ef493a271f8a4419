/*
 * Shows a pick popup with up to three buttons. Buttons matched by item_{0} are keyed by list
 * position, start disabled, and raise Selected with their key when clicked. The caller enables
 * them with DisableButtons(false), handles Selected, and then awaits HighlightSelectedItemAsync.
 * That method dims the other buttons and plays the given state on the chosen one for two seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.IoC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Types;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot343.Popups
{
    [SlotResource("slot/popups/hive/scene.object")]
    public class Slot343HivePopup : PopupV3Layout<Unit>
    {
        private const int ButtonAnimationDelay = 2000;

        private Dictionary<int, AbstractButtonNode> _buttonNodeDictionary =
            new Dictionary<int, AbstractButtonNode>(3);

        public event Action<int> Selected;

        public Slot343HivePopup(ContainerNode node) : base(node)
        {
            
        }

        public Task HighlightSelectedItemAsync(int selectedIndex, string stateName, CancellationToken token)
        {
            // Dimming runs before the dictionary lookup below, so an index that is not a key dims
            // every button and then throws KeyNotFoundException.
            foreach (KeyValuePair<int, AbstractButtonNode> keyValuePair in _buttonNodeDictionary
                .Where(item => item.Key != selectedIndex))
            {
                keyValuePair.Value.PostStateMachineEvent("dimmed");
            }

            return AnimAsync(_buttonNodeDictionary[selectedIndex], stateName, token);
        }

        public void DisableButtons(bool state)
        {
            _buttonNodeDictionary.ForEach(i => i.Value.Disabled = state);
        }

        public override bool OnNavigateBack()
        {
            return true;
        }

        protected override void InitializeComponents()
        {
            List<AbstractButtonNode> items = _sceneObject.FindAllByPattern<AbstractButtonNode>("item_{0}");
            for (int i = 0; i < items.Count; i++)
            {
                // Keys are positions in the list, so each key follows the order FindAllByPattern
                // returns.
                _buttonNodeDictionary.Add(i, items[i]);
            }

            DisableButtons(true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Only buttons already added by InitializeComponents get a handler. The foreach
            // variable is fresh on each iteration, so each lambda keeps its own key.
            foreach (KeyValuePair<int, AbstractButtonNode> keyValuePair in _buttonNodeDictionary)
            {
                keyValuePair.Value.Clicked += () => { OnButtonSelected(keyValuePair.Key); };
            }
        }

        private void OnButtonSelected(int i)
        {
            // Disabling first stops a second click from raising Selected again before the caller
            // reacts.
            DisableButtons(true);
            Selected?.Invoke(i);
        }

        private Task AnimAsync(AbstractButtonNode item, string stateName, CancellationToken token)
        {
            item.PostStateMachineEvent(stateName);
            // The returned task completes after 2000 ms, or earlier if the token is cancelled.
            return GameTimer.Wait(ButtonAnimationDelay, token: token);
        }
    }
}
