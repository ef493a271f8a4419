/*
 * Scene-backed view for buying a bonus. It exposes the play, plus and minus buttons as events,
 * shows the bet and the cost text, and holds the bonus-item and text nodes that the builder adds.
 */
using System;
using ZALVETIA.Common.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    [SceneResource("PlayBonus/playBonusPopup/scene.object")]
    public partial class BuyBonusPurchasePopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Fallback format. OnInitialize replaces it with the scene's txt_coins text, which must
        /// contain a {0} placeholder for SetCoinsValue to fill.
        /// </summary>
        private string _textPattern = "COST: {0} COINS";
        
        public BuyBonusPurchasePopup(Monosyne.Scene.V3.ContainerNode node) : base(node) { }

        /// <summary>
        /// Add and remove forward straight to the button's Clicked event, so handlers are attached
        /// to the button itself.
        /// </summary>
        public event Action PlayButtonClick
        {
            add => _btn_play.Clicked += value;
            remove => _btn_play.Clicked -= value;
        }
        
        public event Action IncreaseButtonPressed
        {
            add => _btn_plus.Clicked += value;
            remove => _btn_plus.Clicked -= value;
        }
        
        public event Action DecreaseButtonPressed
        {
            add => _btn_minus.Clicked += value;
            remove => _btn_minus.Clicked -= value;
        }

        public void BtnPlayDim()
        {
            _btn_play.PostStateMachineEvent("dim");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            SubscribeCloseButtonClicked();
            
            // The pattern is read here, before SetCoinsValue first overwrites that same text node.
            _textPattern = _txt_coins.TextRenderer.Text;
        }

        public void SetBetValue(long value)
        {
            _txt_totalBel.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        public void SetCoinsValue(long value)
        {
            // The caller passes the already multiplied cost, so this method only formats it.
            _txt_coins.TextRenderer.Text = string.Format(_textPattern, value.ToCommaSeparatedString());
        }

        public void AddBonusItems(ContainerNode node)
        {
            _content_holder.AddChild(node);
        }

        public void AddText(ContainerNode node)
        {
            _text_holder.AddChild(node);
        }

        public override bool OnNavigateBack()
        {
            return true;
        }
    }
}
