/*
 * Wraps one book item node. A click on its child "Button" raises Selected with this control's Id,
 * and each state change is a state-machine event posted to the node or to its "prize" and
 * "tooltip" children. IsEnabled is a plain flag that no member here reads.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot270.Book.Popups
{
    public class Slot270ButtonUiControl
    {
        private readonly AbstractNode _node;
        public int Id { get; }
        public event Action<int>? Selected;
        public bool IsEnabled { get; set; }
        
        public Slot270ButtonUiControl(AbstractNode node, int id)
        {
            _node = node;
            Id = id;
            SubscribeOnClicked();
        }

        private void OnItemClicked() => Selected?.Invoke(Id);

        private void SubscribeOnClicked()
        {
            _node.FindById<AbstractButtonNode>("Button").Clicked += OnItemClicked;
        }

        public void SetItemState(string state)
        {
            _node.PostStateMachineEvent(state);
        }
        
        public Task SetItemStateAsync(string state, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(state, token);
        }

        /// <summary>
        /// Writes to the "Value" text under "prize", shortened with ToShortenedStringEx.
        /// SetItemPrice instead writes to the first active "Value" that FindAllById finds on the
        /// item.
        /// </summary>
        public void SetItemCoinsAmount(double amount)
        {
            _node.FindById<AbstractNode>("prize").FindById<AbstractTextRendererNode>("Value")
                .TextRenderer.Text = amount.ToShortenedStringEx();
        }

        public void SetWinItemState(int prizeTypeId)
        {
            _node.FindById<AbstractNode>("prize").PostStateMachineEvent($"prize_{prizeTypeId}");
        }

        public void ShowNotEnoughWatermarksTooltip()
        {
            _node.FindById<AbstractNode>("tooltip").PostStateMachineEvent("anim");
        }

        public void SetItemPrice(int price)
        {
            _node.FindAllById<AbstractTextRendererNode>("Value").FirstOrDefault(el => el.Active).TextRenderer.Text = price.ToString();
        }

        /// <summary>
        /// Posts "selected" to the item, then "prize_{id}" to its prize child, so 2 gives
        /// "prize_2".
        /// </summary>
        public void SetSelectedItemState(int prizeTypeId)
        {
            _node.PostStateMachineEvent("selected");
            SetWinItemState(prizeTypeId);
        }
    }
}
