/*
 * Connects the jackpot tooltip buttons in the slot scene to the base tooltip component. Each
 * button id gets a lazy scene lookup. Enabling the tooltip makes the visible buttons touchable,
 * and disabling it makes them untouchable. A click shows the tooltip and also makes the buttons
 * untouchable, so they stay blocked until the next enable.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Scene.V3.Widgets;
using System;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Tooltips
{
    internal class Slot340JackpotTooltipComponent : JackpotTooltipComponent
    {
        protected string[] TooltipButtonIds = new string[] { "tooltip_btn", "tooltip_FZbtn" };
        private readonly IEnumerable<Lazy<ButtonNode>> _tooltipNodes;
        public Slot340JackpotTooltipComponent(
            ISlotSceneProvider slotSceneProvider,
            ITouchAreaProvider touchAreaProvider) : base(touchAreaProvider)
        {
            // The Select result is stored without being materialised, so each enumeration of
            // _tooltipNodes creates new Lazy wrappers and searches the scene again by id.
            _tooltipNodes = TooltipButtonIds.Select(tooltipIds => new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene
                .FindById<ButtonNode>(tooltipIds)));
        }
        private void OnButtonClicked()
        {
            _tooltip.ShowTooltip();
            // Blocks further clicks while the tooltip is shown; only EnableTooltip makes the
            // buttons touchable again.
            SetButtonTouchable(false);
        }
        protected override void EnableTooltip()
        {
            base.EnableTooltip();

            SetButtonTouchable(true);
        }
        protected override void DisableTooltip()
        {
            base.DisableTooltip();

            SetButtonTouchable(false);
        }
        protected void SetButtonTouchable(bool value)
        {
            // Only visible buttons change; hidden ones keep their current Disabled flag. Passing
            // true clears Disabled and passing false sets it.
            _tooltipNodes
                .Where(node => node.Value.Visible)
                .ForEach(node => node.Value.Disabled = !value);
        }

        private void SubscribeToButton(Lazy<ButtonNode> node)
        {
            node.Value.Clicked += OnButtonClicked;
        }

        private void UnsubscribeFromButton(Lazy<ButtonNode> node)
        {
            node.Value.Clicked -= OnButtonClicked;
        }
    }
}
