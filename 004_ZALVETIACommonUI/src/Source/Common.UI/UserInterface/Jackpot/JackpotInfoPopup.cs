/*
 * Info popup whose Let Play button closes it and whose back navigation also closes it. The *_Up
 * methods send the "up" event to the buttons' state machines.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Jackpot
{
    [SceneResource("Jackpot/Info/SceneJackpotInfoPopup.object")]
    public class JackpotInfoPopup : PopupV3Layout<Unit>
    {
        protected ButtonNode _letPlayBtn;
        protected ButtonNode _closeBtn;

        public JackpotInfoPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Only the Let Play button closes the popup here.
            _letPlayBtn.Clicked += Close;
        }

        /// <summary>
        /// Closes first, then returns false, unlike the other jackpot popups, which return true.
        /// </summary>
        public override bool OnNavigateBack()
        {
            Close();
            return false;
        }

        public void LetPlayBtn_Up()
        {
            _letPlayBtn.StateMachine.SendEvent("up");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _letPlayBtn = _sceneObject.FindById<ButtonNode>("LetPlayBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }

        #region FSM

        public static class States
        {
            public const string Up = "up";
        }

        #endregion
    }
}
