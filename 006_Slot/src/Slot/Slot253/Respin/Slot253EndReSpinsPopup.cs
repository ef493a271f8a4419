/*
 * Popup shown when the respins end, loaded from the scene resource named in its attribute.
 * InitializeComponents finds the back button and every text node with the total-win id, and it
 * must run before Init, which uses both fields. Init then writes the win amount, comma-separated,
 * into each of those texts and hooks the back button's click to Close.
 */
using System.Collections.Generic;

using ZALVETIA.Common.UI.UserInterface.Popups;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    [SlotResource("slot/popups/endrespins/scene.object")]
    partial class Slot253EndReSpinsPopup : PopupV3Layout<Unit>
    {
        private const string TotalWinTextId = "totalWin_text";
        private const string BackButtonId = "back_button";
        private ButtonNode _backButton;
        private IReadOnlyList<AbstractTextRendererNode> _totalWinTexts;

        public Slot253EndReSpinsPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            this._backButton = this._sceneObject.FindById<ButtonNode>(BackButtonId);
            // FindAllById returns every node with the id, so each of them gets the same total-win
            // text in Init.
            this._totalWinTexts = this._sceneObject.FindAllById<AbstractTextRendererNode>(TotalWinTextId);
        }

        /// <summary>Shows the respins' total win; the back button closes the popup (the game goes on to its free spins, if any, after it).</summary>
        public void Init(long winAmount, bool isFreeOnSpins)
        {
            foreach (var text in this._totalWinTexts)
            {
                text.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            }

            this._backButton.Clicked += this.Close;
        }
    }
}
