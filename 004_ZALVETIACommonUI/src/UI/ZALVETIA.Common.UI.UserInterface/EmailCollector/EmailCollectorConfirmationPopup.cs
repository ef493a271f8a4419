/*
 * Runs the confirmation step of an email collection flow. Component initialization finds the
 * states control, and under it the background holder and the okay button. Callers then subscribe
 * to OkButtonClicked, switch the states control with the event methods, and await
 * PlayClosePopupAnimationAsync to run its outro.
 */
using System;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene;

namespace ZALVETIA.Common.UI.UserInterface.EmailCollector
{
    [NotUniquePerMoment(2)]
    [SceneResource("EmailCollector/ConfirmationPopup/scene.object")]
    public class EmailCollectorConfirmationPopup : PopupV3Layout<Unit>
    {
        #region Constructor

        public EmailCollectorConfirmationPopup([NotNull] ContainerNode node) : base(node)
        {
        }
        #endregion
        #region Nodes

        protected ControlNode _confirmationStates;
        protected ContainerNode _confirmBgHolder;
        protected ButtonNode _okayBtn;

        #endregion

        /// <summary>
        /// The accessors forward straight to the okay button, so subscribing needs
        /// InitializeComponents to have set _okayBtn. This class attaches no handler of its own.
        /// </summary>
        public event Action OkButtonClicked
        {
            add { _okayBtn.Clicked += value; }
            remove { _okayBtn.Clicked -= value; }
        }

        #region State Names

        public static class States
        {
            public const string Empty = "empty";
            public const string Confirmation = "confirmation";
            public const string ConfirmationOutro = "confirmationOutro";
            public const string Up = "up";
        }

        #endregion

        #region Public Properties

        public ContainerNode EmailCollectorConfirmationPopupBgHolder { get { return _confirmBgHolder; } } 
	
        #endregion
	

        /// <summary>
        /// Posts the confirmationOutro event to the states control. The same token is passed both
        /// to the post and to WithCancellation.
        /// </summary>
        public Task PlayClosePopupAnimationAsync(CancellationToken token)
        {
            return _confirmationStates.PostStateMachineEventAsync("confirmationOutro", token).WithCancellation(token);
        }


        #region Public Methods

		public void ConfirmationStates_Empty()
        {
            _confirmationStates.StateMachine.SendEvent("empty");
        }
        public void ConfirmationStates_Confirmation()
        {
            _confirmationStates.StateMachine.SendEvent("confirmation");
        }
        public void ConfirmationStates_ConfirmationOutro()
        {
            _confirmationStates.StateMachine.SendEvent("confirmationOutro");
        }
        public void OkayBtn_Up()
        {
            _okayBtn.StateMachine.SendEvent("up");
        }
        
        #endregion

        #region Initialize

        protected override void InitializeComponents()
        {
            _confirmationStates = _sceneObject.FindById<ControlNode>("confirmationStates");
            // The holder and the button are searched under confirmationStates, so that lookup must
            // come first.
            _confirmBgHolder = _confirmationStates.FindById<ContainerNode>("confirmBgHolder");
            _okayBtn = _confirmationStates.FindById<ButtonNode>("okayBtn");

            base.InitializeComponents();
        }
        #endregion
    }
}
