/*
 * Shows a popup with a multiplier text, a picks-count text and one button. The popup binds these
 * three scene nodes by id when it initializes, and the setters and the Closed event then act on
 * them directly.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus311.Popups
{
    [DynamicSceneResource("SlotBonuses/Bonus{311}/startPopup.object")]
    public class Bonus311StartPopup : PopupV3Layout<Unit>
    {
        

        /// <summary>
        /// Closed forwards subscriptions straight to the button's Clicked event, so a handler runs
        /// on each click. Subscribing before InitializeComponents has set _btn throws a
        /// NullReferenceException.
        /// </summary>
        public event Action Closed
        {
            add { this._btn.Clicked += value; }
            remove { this._btn.Clicked -= value; }
        }

        protected BitmapTextNode _txt_multiplied;
        protected BitmapTextNode _txt_pick;
        protected ButtonNode _btn;
        public Bonus311StartPopup(ContainerNode node) : base(node)
        {

        }

        #region Methods

        public void SetMultiplier(int multiplier)
        {
            // The multiplier is shown with an X suffix, so 3 is displayed as "3X".
            _txt_multiplied.TextLineRenderer.Text = string.Format("{0}X", multiplier);
        }
        public void SetPicks(int picks)
        {
            this._txt_pick.TextLineRenderer.Text = picks.ToString();
        }

        #endregion

        /// <summary>
        /// Sends the same "up" string that States.Up holds. The literal is repeated here, so
        /// changing one does not change the other.
        /// </summary>
        public void Btn_Up() { this._btn.StateMachine.SendEvent("up"); }

        public static class States
        {
            public const string Up = "up";
        }

        protected override void InitializeComponents()
        {
            this._txt_multiplied = this._sceneObject.FindById<BitmapTextNode>("txt_multiplied");
            this._txt_pick = this._sceneObject.FindById<BitmapTextNode>("txt_pick");
            this._btn = this._sceneObject.FindById<ButtonNode>("btn");
            // The child nodes are looked up before the base initialization runs.
            base.InitializeComponents();
        }
    }
}
