/*
 * Min-bet popup that returns a MinBetPopupResult: BackToLobby from the lobby button and Close for
 * any plain close. InitializeComponents finds both buttons before calling the base, OnInitialize
 * wires the lobby button, and the Up helpers send the up state to each button.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Popups.MinBet
{
    [SceneResource("MinBet/PersonalMinBetPopup/personalMinBetPopup.object")]
    public class PersonalMinBetPopup : PopupV3Layout<MinBetPopupResult>
    {
        protected ButtonNode _goLobbyButton;
        protected ButtonNode _closeBtn;
        
        public PersonalMinBetPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _goLobbyButton.Clicked += () =>
            {
                Close(MinBetPopupResult.BackToLobby);
            };
        }

        /// <summary>
        /// Overriding the parameterless Close makes every generic close report
        /// MinBetPopupResult.Close.
        /// </summary>
        public override void Close()
        {
            Close(MinBetPopupResult.Close);
        }

        /// <summary>
        /// Event name sent to the button state machines by the helpers below.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
        }
        public void GoLobbyButton_Up()
        {
			_goLobbyButton.StateMachine.SendEvent(States.Up);
        }
        public void CloseBtn_Up()
        {
			_closeBtn.StateMachine.SendEvent(States.Up);
        }
        protected override void InitializeComponents()
        {
            _goLobbyButton = _sceneObject.FindById<ButtonNode>("goLobbyButton");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
