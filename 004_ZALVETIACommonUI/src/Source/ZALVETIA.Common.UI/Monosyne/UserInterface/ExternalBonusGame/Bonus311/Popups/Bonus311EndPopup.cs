/*
 * The end popup of bonus 311 shows the total win and a single button, and closes with no result
 * value. Subscribing to Closed subscribes to the button's click. Its handlers therefore run when
 * the button is clicked, not when the popup closes in some other way, and _btn has to be set by
 * InitializeComponents first.
 */
using System;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus311.Popups
{
    [DynamicSceneResource("SlotBonuses/Bonus{311}/winPopup.object")]
    public class Bonus311EndPopup : PopupV3Layout<Unit>
    {
       

        public event Action Closed
        {
            add { this._btn.Clicked += value; }
            remove { this._btn.Clicked -= value; }
        }

        protected BitmapTextNode _totalwin_text;
        protected ButtonNode _btn;

        public Bonus311EndPopup(ContainerNode node) : base(node)
        {
            
        }

        /// <summary>
        /// Formats the amount with ToCommaSeparatedString and writes it to the text line renderer
        /// of the totalwin_text node.
        /// </summary>
        public void SetWinAmount(long winAmount)
        {
            this._totalwin_text.TextLineRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Sends the button's up event as a literal that matches States.Up.
        /// </summary>
        public void Btn_Up() { this._btn.StateMachine.SendEvent("up"); }

        public static class States
        {
            public const string Up = "up";
        }

        protected override void InitializeComponents()
        {
            this._totalwin_text = this._sceneObject.FindById<BitmapTextNode>("totalwin_text");
            this._btn = this._sceneObject.FindById<ButtonNode>("btn");
            base.InitializeComponents();
        }
    }
}
