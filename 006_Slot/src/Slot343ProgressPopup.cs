/*
 * Shows the progressive prize ladder and closes by itself after 30 seconds. SetItems fills one
 * item_{i} node per prize, writing its prize text and posting an icon state event. Only the last
 * prize can get the show state; all earlier ones stay static.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Facebook.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot343.Popups
{
    [SlotResource("slot/popups/progress/scene.object")]
    public class Slot343ProgressPopup : AutoClosePopupV3Layout<Unit>
    {
        protected override TimeSpan AutoCloseTime { get; } = TimeSpan.FromMilliseconds(30000.0);

        private const string CloseButtonId = "close_button";

        private const string ItemId = "item_{0}";
        private const string CoinsType = "COINS";
        private const string JpType = "WIN_BONUS_WITH_AMOUNT";
        private const string CoinText = "coins_text";
        private const string JpText = "jp_text";

        private ButtonNode _closeButton;

        private AbstractTextRendererNode _text;

        private ControlNode GetItemObjectById(int id)
        {
            return _sceneObject.FindById<ControlNode>(string.Format(ItemId, id));
        }
        
        public Slot343ProgressPopup(ContainerNode node) : base(node)
        {
        }

        public void SetItems(IList<ProgressivePrize> items, bool show)
        {
            // Only the last item uses this prefix, and every earlier item is forced to a static
            // state.
            string state = string.Empty;
            if (show)
            {
                state = "show";
            }
            else
            {
                state = "static";
            }
            
            // Expects the scene to contain an item node for each index from 0 to items.Count - 1.
            for (int i = 0; i < items.Count; i++)
            {
                var item = GetItemObjectById(i);
                string iconName = string.Empty;
                string text = string.Empty;
                switch (items[i].Type)
                {
                    case CoinsType:
                        _text = item.FindById<AbstractTextRendererNode>(CoinText);
                        // With three prizes and show true, item 0 of coins type gets
                        // static_coins_0, and item 2 of coins type gets show_coins_2.
                        if(i != items.Count-1)
                            iconName = string.Format("static_coins_{0}", i);
                        else
                            iconName = string.Format("{0}_coins_{1}", state, i);
                        text = items[i].CoinsPrize.ToShortenedString();
                        break;
                    
                    case JpType:
                        _text = item.FindById<AbstractTextRendererNode>(JpText);
                        if(i != items.Count-1)
                            iconName = string.Format("static_jp_{0}", i);
                        else
                            iconName = string.Format("{0}_jp_{1}", state, i);
                        // Jackpot prizes show Amount with an @ prefix, while coin prizes show
                        // CoinsPrize; both use the shortened form.
                        text = "@"+items[i].Amount.ToShortenedString();
                        break;
                }

                // _text holds the node chosen in the switch, so the text goes into the coin or
                // jackpot text node that matches the prize type.
                _text.TextRenderer.Text = text;
                item.PostStateMachineEvent(iconName);
            }
        }
    }
}
