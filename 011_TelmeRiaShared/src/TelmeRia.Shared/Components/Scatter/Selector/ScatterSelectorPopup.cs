/*
 * Popup in which the player picks one of several buttons and then sees the result. On
 * initialization it gathers the buttons whose ids match "item_{0}". A click on any of them raises
 * ScatterSelected with the number parsed from that button's id. ShowResult plays a win state on
 * the chosen button and a dim state on each other button. When the last dim action started
 * finishes, the popup posts its own "win" state and then closes.
 */
using System;
using System.Linq;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using Monosyne.Components;
using Monosyne;

namespace TelmeRia.Slot.Components.Scatter.Selector
{
    [SlotResource("slot/popups/scatter_selector/scene.object")]
    public class ScatterSelectorPopup : PopupV3Layout<Unit>
    {
        protected ButtonNode[] _buttons;
        /// <summary>
        /// The empty default handler lets the event be raised without a null check.
        /// </summary>
        public event Action<int> ScatterSelected = a => {};

        public ScatterSelectorPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _buttons = ((ContainerNode)_sceneObject).FindAllByPattern<ButtonNode>("item_{0}").ToArray();
            _buttons.ForEach((button) => {
                button.Clicked += () =>
                {
                    // An id such as "item_2" gives index 2. The number must be the second part
                    // after splitting on underscores.
                    int index = Convert.ToInt32(button.Id.Split('_')[1]);
                    ScatterSelected(index);
                };
            });
        }

        /// <summary>
        /// scattersOrder is indexed by button position, and its value names the state. For example,
        /// scattersOrder[selectedId] = 3 posts "3_win". The win state is awaited before any dimming
        /// starts.
        /// </summary>
        public async void ShowResult(int[] scattersOrder, int selectedId)
        {
            await _buttons[selectedId].PostStateMachineEventAsync($"{scattersOrder[selectedId]}_win", CancellationToken.None);
            AbstractIntervalAction after = null;
            for (int i = 0; i < _buttons.Length; ++i)
            {
                var button = _buttons[i];
                var iconId = scattersOrder[i];
                if (i != selectedId)
                {
                    var action = button.PostStateMachineEventAndWait($"{iconId}_dim");
                    button.StartAction(action);
                    // Only the last dim action started is kept, so closing waits on that one
                    // action rather than on all of them.
                    after = action;
                }
            }
            after.Done += CloseWithAnimation;
       }

        /// <summary>
        /// Waits for the popup's "win" state to finish before closing.
        /// </summary>
        private async void CloseWithAnimation()
        {
            await _sceneObject.PostStateMachineEventAsync("win");
            Close();
        }
    }
}
