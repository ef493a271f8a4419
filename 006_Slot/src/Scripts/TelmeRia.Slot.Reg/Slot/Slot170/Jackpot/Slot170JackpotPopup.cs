/*
 * Extends the jackpot popup so that it shows the total win once, the jackpot and fast cash wins
 * each in two text nodes, and a rapid fire count. A page node switches the popup's visual state.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Tools.ExternalEvent;
using Slots.Common.Utils;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot170.Jackpot
{
    internal class Slot170JackpotPopup : InnerJackpotPopupV3
    {
        private Monosyne.Scene.V3.BitmapTextNode _rapidFiresAmountText;
        private ControlNode _page;

        private readonly List<Monosyne.Scene.V3.BitmapTextNode> _rapidFireTexts =
            new List<Monosyne.Scene.V3.BitmapTextNode>();

        private readonly List<Monosyne.Scene.V3.BitmapTextNode> _fastCashTexts =
            new List<Monosyne.Scene.V3.BitmapTextNode>();

        public Slot170JackpotPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// The base runs first because the scene object and the total win text used here come from
        /// it.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            HideExtraWinText();

            _rapidFireTexts.Add(_sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("rf_win_top"));
            _rapidFireTexts.Add(_sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("rf_win_bot"));

            // Both fast cash text nodes get the same value, so the order they are added in does
            // not affect what is shown.
            _fastCashTexts.Add(_sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("coin_win_bot"));
            _fastCashTexts.Add(_sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("coin_win_top"));

            _rapidFiresAmountText = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("rf_stage");

            _page = _sceneObject.BfSearch<ControlNode>("page");
        }

        /// <summary>
        /// Only works after InitializeComponents has filled the text lists. Both win amounts are
        /// written with comma separators.
        /// </summary>
        public void PreInit(long jackpotWin, long fastCacheWin, long totalWin, int rapidFireAmount)
        {
            SetWin(totalWin);
            _rapidFireTexts.ForEach(x => { (x).TextRenderer.Text = (jackpotWin).ToCommaSeparatedString(); });
            _fastCashTexts.ForEach(x => { (x).TextRenderer.Text = (fastCacheWin).ToCommaSeparatedString(); });
            _rapidFiresAmountText.TextRenderer.Text = rapidFireAmount.ToString();
        }

        public void SetState(string popupStateId)
        {
            // The page node is found by a breadth-first search for "page"; the state id is posted
            // to it unchanged.
            _page.PostStateMachineEvent(popupStateId);
        }

        /// <summary>
        /// The scene can hold several "totalWin_text" nodes; all but the base's total win text are
        /// hidden so only one shows.
        /// </summary>
        private void HideExtraWinText()
        {
            _sceneObject.FindAllById<Monosyne.Scene.V3.BitmapTextNode>("totalWin_text").ForEach(textField =>
            {
                if (textField != TotalWinTxt)
                {
                    textField.Hidden = true;
                }
            });
        }
    }
}
